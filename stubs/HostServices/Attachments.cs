// Stand-in for the host's attachment service, which AttachmentsHandler (FusionServices/src) finds
// through HTGETDTAA2's VALUE (here http://127.0.0.1:81/) or the setting SPS:NaviLineServerName. It keeps
// the files it is given under .run/attachments of the folder it runs in, one folder per record:
// App/ScreenID/DataKeys.../SubFolders/FileName. It answers
//   POST AttachmentService/PutFile?App=&ScreenID=&SubFolders=&FileName=&Replace=&DataKeys=...  (the file
//        is the multipart body's first part) -> the stored path as a JSON string; 409 if the file is
//        there already and Replace is not true;
//   POST AttachmentService/AddFile  (XML AddFileRequest, the file as base64) -> XML AddFileResponse
//        {ErrorCode 0000, ErrorMessage, ToFile}; ErrorCode 0001 if the file is there already;
//   POST AttachmentService/GetFileList  (JSON GetFileListRequest[]) -> JSON AttachmentFileInfo[] of the
//        files kept for each record;
//   GET  AttachmentService/GetFile?App=&ScreenID=&SubFolders=&FileName=&DataKeys=...  -> the file's bytes, or 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Xml.Linq;

namespace HostServices
{
    public class Attachments : IHostService
    {
        private static readonly XNamespace Contract = "AttachmentService";

        private static readonly string Root = Path.Combine(Directory.GetCurrentDirectory(), ".run", "attachments");

        public bool Handles(HttpListenerRequest request)
        {
            string path = request.Url.AbsolutePath;
            return path.StartsWith("/AttachmentService/", StringComparison.OrdinalIgnoreCase);
        }

        public void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string operation = request.Url.AbsolutePath.Split('/').Last();
            var query = request.QueryString;
            if (operation.Equals("PutFile", StringComparison.OrdinalIgnoreCase))
            {
                string file = FilePath(query["App"], query["ScreenID"], query.GetValues("DataKeys"), query["SubFolders"], query["FileName"]);
                if (file == null || (File.Exists(file) && query["Replace"] != "true"))
                {
                    Program.Reply(context, file == null ? 400 : 409, "text/plain", file == null ? "Invalid folder or file name" : file + " exists already");
                    return;
                }
                File.WriteAllBytes(file, FirstPart(request));
                Program.Reply(context, 200, "application/json", JsonSerializer.Serialize(file));
            }
            else if (operation.Equals("AddFile", StringComparison.OrdinalIgnoreCase))
            {
                XElement add = XDocument.Parse(Program.ReadText(request)).Root;
                string file = FilePath((string)add.Element(Contract + "App"), (string)add.Element(Contract + "ScreenID"),
                    add.Element(Contract + "DataKeys")?.Elements().Select(k => k.Value).ToArray(),
                    (string)add.Element(Contract + "SubFolders"), (string)add.Element(Contract + "FileName"));
                string errorCode = "0000", errorMessage = "File added";
                if (file == null || (File.Exists(file) && (string)add.Element(Contract + "ReplaceFile") != "true"))
                {
                    errorCode = "0001";
                    errorMessage = file == null ? "Invalid folder or file name" : file + " exists already";
                }
                else
                {
                    File.WriteAllBytes(file, Convert.FromBase64String((string)add.Element(Contract + "File") ?? ""));
                }
                Program.Reply(context, 200, "application/xml", new XElement(Contract + "AddFileResponse",
                    new XElement(Contract + "ErrorCode", errorCode), new XElement(Contract + "ErrorMessage", errorMessage),
                    new XElement(Contract + "ToFile", file)).ToString());
            }
            else if (operation.Equals("GetFileList", StringComparison.OrdinalIgnoreCase))
            {
                List<object> files = new List<object>();
                foreach (JsonElement screen in JsonDocument.Parse(Program.ReadText(request)).RootElement.EnumerateArray())
                {
                    string app = Text(screen, "App"), screenId = Text(screen, "ScreenID"), virtualFolder = Text(screen, "VirtualFolder");
                    string[] dataKeys = screen.TryGetProperty("DataKeys", out JsonElement keys) && keys.ValueKind == JsonValueKind.Array
                        ? keys.EnumerateArray().Select(k => k.GetString()).ToArray() : null;
                    string record = Folder(app, screenId, dataKeys, null);
                    if (record == null || !Directory.Exists(record))
                    {
                        continue;
                    }
                    foreach (string file in Directory.GetFiles(record, "*", SearchOption.AllDirectories).OrderBy(f => f))
                    {
                        string subFolders = Path.GetRelativePath(record, Path.GetDirectoryName(file));
                        subFolders = subFolders == "." ? "" : subFolders;
                        string fileName = Path.GetFileName(file);
                        files.Add(new
                        {
                            GetFileRequest = new { App = app, ScreenID = screenId, VirtualFolder = virtualFolder, SubFolders = subFolders, DataKeys = dataKeys, FileName = fileName },
                            VirtualFolder = virtualFolder,
                            SubFolders = subFolders,
                            FileName = fileName,
                            LastChangedDate = File.GetLastWriteTimeUtc(file).ToString("o"),
                            CreatedDate = File.GetCreationTimeUtc(file).ToString("o")
                        });
                    }
                }
                Program.Reply(context, 200, "application/json", JsonSerializer.Serialize(files));
            }
            else
            {
                string file = FilePath(query["App"], query["ScreenID"], query.GetValues("DataKeys"), query["SubFolders"], query["FileName"]);
                if (file == null || !File.Exists(file))
                {
                    Program.Reply(context, 404, "text/plain", "File not found");
                    return;
                }
                byte[] bytes = File.ReadAllBytes(file);
                context.Response.StatusCode = 200;
                context.Response.ContentType = "application/octet-stream";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        // The record's folder, or null unless each name is a plain folder name.
        private static string Folder(string app, string screenId, string[] dataKeys, string subFolders)
        {
            List<string> names = new List<string> { app, screenId };
            names.AddRange(dataKeys ?? new string[0]);
            names.AddRange((subFolders ?? "").Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries));
            return names.All(IsName) ? Path.Combine(new[] { Root }.Concat(names).ToArray()) : null;
        }

        // Where a file is kept (its folder is made), or null for an invalid folder or file name.
        private static string FilePath(string app, string screenId, string[] dataKeys, string subFolders, string fileName)
        {
            string folder = Folder(app, screenId, dataKeys, subFolders);
            if (folder == null || !IsName(fileName))
            {
                return null;
            }
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, fileName);
        }

        private static bool IsName(string name)
        {
            return !string.IsNullOrEmpty(name) && name != "." && name != ".." && name.IndexOfAny(new[] { '/', '\\', '\0' }) < 0;
        }

        private static string Text(JsonElement element, string name)
        {
            return element.TryGetProperty(name, out JsonElement value) && value.ValueKind == JsonValueKind.String ? value.GetString() : null;
        }

        // The body of the first part of a multipart/form-data request.
        private static byte[] FirstPart(HttpListenerRequest request)
        {
            byte[] body;
            using (MemoryStream stream = new MemoryStream())
            {
                request.InputStream.CopyTo(stream);
                body = stream.ToArray();
            }
            string boundary = request.ContentType.Split(';').Select(p => p.Trim())
                .First(p => p.StartsWith("boundary=", StringComparison.OrdinalIgnoreCase)).Substring(9).Trim('"');
            ReadOnlySpan<byte> span = body;
            int start = span.IndexOf(Encoding.ASCII.GetBytes("\r\n\r\n")) + 4;
            int end = start + span.Slice(start).IndexOf(Encoding.ASCII.GetBytes("\r\n--" + boundary));
            return span.Slice(start, end - start).ToArray();
        }
    }
}
