/*
 * Forwards attachment uploads, listings and downloads over HTTP to a remote attachment service,
 * and packs each outcome into a Result with one status row and optional detail rows. GetUri looks
 * up the service address once and caches it in static fields. It caches with it the path prefix
 * that every request path starts with and the flag that picks the upload format. AddFile uploads
 * the files posted to the current ASP.NET request in parallel. It sends them either as multipart
 * content with metadata in the query string or, through AddFileOld, as an XML AddFileRequest.
 * GetFileList posts screens as JSON, and GetFile returns the downloaded body as a stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using System.Text;
using System.Net.Http;
using System.Runtime.Serialization;
using System.IO;
using System.Web;
using NLog;
using System.Configuration;
using System.Net.Http.Headers;
using System.Threading;

namespace FusionServices
{
    /// <summary>
    /// Request contract naming one file; in this code it appears only as the GetFileRequest member
    /// of AttachmentFileInfo.
    /// </summary>
    [DataContract(Namespace = "AttachmentService")]
    internal class GetFileRequest
    {
        [DataMember]
        public string App {get; set; }
        [DataMember]
        public string ScreenID { get; set; }
        [DataMember]
        public string VirtualFolder { get; set; }
        [DataMember]
        public string SubFolders { get; set; }

        [DataMember]
        public string[] DataKeys { get; set; }

        [DataMember]
        public string FileName { get; set; }
    }

    /// <summary>
    /// Posted as a JSON array by GetFileList, and public because that public method takes it as a
    /// parameter.
    /// </summary>
    [DataContract(Namespace = "AttachmentService")]
    public class GetFileListRequest
    {
        [DataMember]
        public string App { get; set; }
        [DataMember]
        public string ScreenID { get; set; }

         [DataMember]
        public string[] DataKeys { get; set; }

        [DataMember]
        public string VirtualFolder { get; set; }
    }

    /// <summary>
    /// One entry of the list that GetFileList receives; only VirtualFolder, SubFolders, FileName,
    /// CreatedDate and LastChangedDate are copied into result rows.
    /// </summary>
    [DataContract(Namespace = "AttachmentService")]
    internal class AttachmentFileInfo
    {
        [DataMember]
        public GetFileRequest GetFileRequest { get; set; }

        [DataMember]
        public string VirtualFolder { get; set; }

        [DataMember]
        public string SubFolders { get; set; }

        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public string LastChangedDate { get; set; }

        [DataMember]
        public string CreatedDate { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so serializers that honour the data contract neither read
        /// nor write it.
        /// </summary>
        public string FullPath { get; set; }
    }

    /// <summary>
    /// XML body sent by AddFileOld, which sets only App, ScreenID, DataKeys, FileName and File.
    /// SubFolders and ReplaceFile therefore go out null, and both dates go out as
    /// DateTime.MinValue.
    /// </summary>
    [DataContract(Namespace = "AttachmentService")]
    internal class AddFileRequest
    {
        [DataMember]
        public string App { get; set; }
        [DataMember]
        public string ScreenID { get; set; }

        [DataMember]
        public string[] DataKeys { get; set; }

        [DataMember]
        public string SubFolders { get; set; }

        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public string ReplaceFile { get; set; }

        [DataMember]
        public DateTime LastChangedDate { get; set; }

        [DataMember]
        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// Whole file content; AddFileOld fills it by copying the posted stream into memory, so
        /// each file is held as one array.
        /// </summary>
        [DataMember]
        public byte[] File { get; set; }
    }

    /// <summary>
    /// Reply body read by AddFileOld; an ErrorCode other than "0000" marks that file as failed even
    /// when the HTTP status is successful.
    /// </summary>
    [DataContract(Namespace = "AttachmentService")]
    internal class AddFileResponse
    {
        [DataMember]
        public string ToFile { get; set; }

        [DataMember]
        public string ErrorCode { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }
    }

    public static class AttachmentsHandler
    {

        private static readonly Logger classLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Cached service base address; null until GetUri gets through both the lookup and the Uri
        /// parse.
        /// </summary>
        private static Uri NaviLineServerUrl = null;

        /// <summary>
        /// Path and query of the cached base address, put in front of every relative request path.
        /// </summary>
        private static string UrlPathPrefix = null;

        /// <summary>
        /// Starts true, and only GetUri changes it; it becomes false only when the HTGETDTAA2
        /// lookup returned a usable URL.
        /// </summary>
        private static bool UseOldAddMethod = true;

        /// <summary>
        /// Uploads every file posted to the current request and reports one status row plus one row
        /// per file. subFolders is sent only on the multipart path; AddFileOld drops it.
        /// </summary>
        public static Result AddFile(string application, string screen, string subFolders, params string[] dataKeys)
        {
            // Read before GetUri runs below, so if the first attachment call in a process is an
            // upload, it goes through AddFileOld even when the service lookup would succeed.
            if (UseOldAddMethod)
            {
                return AddFileOld(application, screen, dataKeys);
            }
            System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
            timer.Start();

            DataTable resultTable = new DataTable();
            resultTable.Columns.Add("ErrorCode");
            resultTable.Columns.Add("ErrorMessage");

            DataTable fileResults = new DataTable();
            fileResults.Columns.Add("ToFile");
            fileResults.Columns.Add("ErrorCode");
            fileResults.Columns.Add("ErrorMessage");
            // Stays true when no files are posted, which gives status "0000" and no detail rows.
            bool allFilesUploaded = true;

            HttpRequest request = HttpContext.Current.Request;
            if (request.Files.Count > 0)
            {
                // Files upload concurrently, so rows land in fileResults in completion order, not
                // posted order. Every write to fileResults or allFilesUploaded happens under the
                // same lock.
                System.Threading.Tasks.Parallel.ForEach(request.Files.AllKeys, fileName =>
                {
                    try
                    {
                        var postedFile = request.Files[fileName];
                        using (var httpClient = new HttpClient())
                        {
                            httpClient.BaseAddress = GetUri();

                            StringBuilder requestString = new StringBuilder(UrlPathPrefix);
                            // Both timestamps use placeholder {4}, so they carry the same UTC
                            // time, formatted by the current culture's ToString and then escaped;
                            // Replace is always false.
                            requestString.AppendFormat("AttachmentService/PutFile?App={0}&ScreenID={1}&SubFolders={2}&FileName={3}&CreationDateTime={4}&LastChangedDateTime={4}&Replace=false", EncodeQueryValue(application), EncodeQueryValue(screen), EncodeQueryValue(subFolders), EncodeQueryValue(fileName), EncodeQueryValue(DateTime.UtcNow.ToString()));
                            // Each key becomes its own repeated parameter, e.g. keys 10 and 20
                            // append &DataKeys=10&DataKeys=20.
                            foreach (string dataKey in dataKeys)
                            {
                                requestString.AppendFormat("&DataKeys={0}", EncodeQueryValue(dataKey));
                            }

                            using (var content = new MultipartFormDataContent())
                            {
                                // The posted stream is sent as the single, unnamed part of the
                                // multipart body.
                                content.Add(new StreamContent(postedFile.InputStream));

                                // .Result blocks this worker until the response arrives; any
                                // exception thrown here or later ends in the catch below as a
                                // "0500" row for this file.
                                var response = httpClient.PostAsync(requestString.ToString(), content).Result;

                                lock (fileResults)
                                {
                                    if (response != null && response.Content != null)
                                    {
                                        bool success = response.IsSuccessStatusCode;
                                        if (success)
                                        {
                                            // Any double quotes in the body are stripped before
                                            // the text is stored as ToFile, e.g. a body of
                                            // "x/y.pdf" in quotes becomes x/y.pdf.
                                            string pathFilename = response.Content.ReadAsStringAsync().Result;
                                            pathFilename = pathFilename.Replace("\"", "");                                            
                                            // ErrorCode here is the numeric HTTP status, e.g.
                                            // "200", not a "0000"-style code.
                                            fileResults.Rows.Add(pathFilename, ((int)response.StatusCode).ToString(), response.ReasonPhrase);
                                        }
                                        else
                                        {
                                            // Failed uploads keep the form key (used as the file
                                            // name) in ToFile, and put the request URI and reason
                                            // phrase in the message.
                                            fileResults.Rows.Add(fileName, ((int)response.StatusCode).ToString(), String.Format("{0} was {1}.", response.RequestMessage.RequestUri, response.ReasonPhrase));
                                        }
                                        if (!success)
                                        {
                                            allFilesUploaded = false;
                                        }
                                    }
                                    else
                                    {
                                        fileResults.Rows.Add(fileName, "0500", "File not added");
                                        allFilesUploaded = false;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        lock (fileResults)
                        {
                            fileResults.Rows.Add(fileName, "0500", e.Message);
                            allFilesUploaded = false;
                        }
                    }
                });
            }
            // The summary row is "0409" if any file failed for any reason, otherwise "0000".
            if (allFilesUploaded)
            {
                resultTable.Rows.Add("0000", "All files uploaded");
            }
            else
            {
                resultTable.Rows.Add("0409", "Look in the row response details");
            }
            Result result = new Result();
            // resultTable always has exactly one row here, which becomes the output parameters;
            // the per-file rows follow in completion order.
            result.OutputParms = new FusionResult(resultTable.Rows[0]);
            result.Rows = new List<FusionResultRow>();
            foreach (DataRow fileRow in fileResults.Rows)
            {
                result.Rows.Add(new FusionResultRow(fileRow));
            }

            timer.Stop();
            result.ServerElapsedTime = timer.Elapsed;
            return result;
        } 

        /// <summary>
        /// Same flow as AddFile, except that each file is read fully into memory and posted as an
        /// XML AddFileRequest. Success also requires ErrorCode "0000" in the reply body.
        /// </summary>
        public static Result AddFileOld(string application, string screen, params string[] dataKeys)
        {
            System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
            timer.Start();

            DataTable resultTable = new DataTable();            
            resultTable.Columns.Add("ErrorCode");
            resultTable.Columns.Add("ErrorMessage");

            DataTable fileResults = new DataTable();
            fileResults.Columns.Add("ToFile");
            fileResults.Columns.Add("ErrorCode");
            fileResults.Columns.Add("ErrorMessage");
            bool allFilesUploaded = true;

            HttpRequest request = HttpContext.Current.Request;
            if (request.Files.Count > 0)
            {
                System.Threading.Tasks.Parallel.ForEach(request.Files.AllKeys, fileName =>
                {
                    try
                    {
                        var postedFile = request.Files[fileName];
                        using (var httpClient = new HttpClient())
                        {
                            httpClient.BaseAddress = GetUri();
                            // Allows up to an hour per upload, instead of HttpClient's default of
                            // 100 seconds.
                            httpClient.Timeout = TimeSpan.FromMinutes(60);                            

                            AddFileRequest addFileRequest = new AddFileRequest() {
                                App = application,
                                ScreenID = screen,
                                DataKeys = dataKeys,
                                FileName = fileName
                            }; 

                            using (MemoryStream ms = new MemoryStream())
                            {
                                postedFile.InputStream.CopyTo(ms);
                                addFileRequest.File = ms.ToArray();
                            }
                            // PostAsXmlAsync uses the XML formatter, so the AddFileRequest data
                            // contract, including its namespace, shapes the body.
                            var response = httpClient.PostAsXmlAsync(UrlPathPrefix + "AttachmentService/AddFile", addFileRequest).Result;

                            lock (fileResults)
                            {
                                if (response != null && response.Content != null)
                                {
                                    bool success = response.IsSuccessStatusCode;
                                    if (success)
                                    {
                                        AddFileResponse addFileResponse = response.Content.ReadAsAsync<AddFileResponse>().Result;
                                        // An HTTP success whose body carries any other code still
                                        // counts as a failure; the row keeps the service's ToFile,
                                        // code and message either way.
                                        success = (addFileResponse.ErrorCode == "0000");
                                        fileResults.Rows.Add(addFileResponse.ToFile, addFileResponse.ErrorCode, addFileResponse.ErrorMessage);
                                    }
                                    else
                                    {
                                        fileResults.Rows.Add(fileName, ((int)response.StatusCode).ToString(), String.Format("{0} was {1}.", response.RequestMessage.RequestUri, response.ReasonPhrase));
                                    }
                                    if (!success)
                                    {
                                        allFilesUploaded = false;
                                    }
                                }
                                else
                                {
                                    fileResults.Rows.Add(fileName, "0500", "File not added");
                                    allFilesUploaded = false;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        lock (fileResults)
                        {
                            fileResults.Rows.Add(fileName, "0500", e.Message);
                            allFilesUploaded = false;
                        }
                    }
                });
            }
            if (allFilesUploaded)
            {
                resultTable.Rows.Add("0000", "All files uploaded");
            }
            else
            {
                resultTable.Rows.Add("0409", "Look in the row response details");
            }
            Result result = new Result();
            result.OutputParms = new FusionResult(resultTable.Rows[0]);
            result.Rows = new List<FusionResultRow>();
            foreach (DataRow fileRow in fileResults.Rows)
            {
                result.Rows.Add(new FusionResultRow(fileRow));
            }

            timer.Stop();
            result.ServerElapsedTime = timer.Elapsed;
            return result;
        }

        /// <summary>
        /// Asks the service for the files of all given screens in one JSON POST and returns one row
        /// per file. The status row is "0500" when the call fails and "0000" otherwise.
        /// </summary>
        public static Result GetFileList(GetFileListRequest[] screens)
        {
            System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
            timer.Start();

            DataTable resultTable = new DataTable();
            resultTable.Columns.Add("ErrorCode");
            resultTable.Columns.Add("ErrorMessage");

            DataTable fileList = new DataTable();
            fileList.Columns.Add("VirtualFolder");
            fileList.Columns.Add("SubFolders");
            fileList.Columns.Add("FileName");
            fileList.Columns.Add("CreatedDate");
            fileList.Columns.Add("LastChangedDate");

            using (var httpClient = new HttpClient())
            {
                httpClient.BaseAddress = GetUri();
                // Exceptions from GetUri, the POST or reading the body are not caught in this
                // method and reach the caller.
                var response = httpClient.PostAsJsonAsync(UrlPathPrefix + "AttachmentService/GetFileList", screens).Result;

                // When the response is missing or unsuccessful, no rows are added and the status
                // below reports the failure.
                bool success = (response != null && response.Content != null && response.IsSuccessStatusCode);

                lock (fileList)
                {
                    if (success)
                    {
                        // Values are added in the fileList column order, and the dates stay
                        // strings as received.
                        foreach (AttachmentFileInfo attachmentFileInfo in response.Content.ReadAsAsync<AttachmentFileInfo[]>().Result)
                        {
                            fileList.Rows.Add(attachmentFileInfo.VirtualFolder, attachmentFileInfo.SubFolders, attachmentFileInfo.FileName, attachmentFileInfo.CreatedDate, attachmentFileInfo.LastChangedDate);
                        }
                    }
                }
                if (!success)
                {
                    resultTable.Rows.Add("0500", "File list not returned");
                }
                    
            }
            // Only the failure branch adds a row, so an empty table means the call succeeded, even
            // if it listed no files.
            if (resultTable.Rows.Count == 0)
            {
                resultTable.Rows.Add("0000", "All files listed");
            }
            Result result = new Result();
            result.OutputParms = new FusionResult(resultTable.Rows[0]);
            result.Rows = new List<FusionResultRow>();
            foreach (DataRow fileRow in fileList.Rows)
            {
                result.Rows.Add(new FusionResultRow(fileRow));
            }

            timer.Stop();
            result.ServerElapsedTime = timer.Elapsed;
            return result;
        }

        /// <summary>
        /// Downloads one file and returns it as a stream in the FileStream column of the output
        /// parameters; Rows is always empty.
        /// </summary>
        public static Result GetFile(string application, string screen, string subFolders, string fileName, params string[] dataKeys)
        {
            System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
            timer.Start();

            DataTable resultTable = new DataTable();
            // Typed as object so the column can hold a Stream; the not-found row stores an empty
            // string there instead.
            resultTable.Columns.Add("FileStream", typeof(object));
            resultTable.Columns.Add("ErrorCode");
            resultTable.Columns.Add("ErrorMessage");

            using (var httpClient = new HttpClient())
            {
                httpClient.BaseAddress = GetUri();                
                StringBuilder requestString = new StringBuilder(UrlPathPrefix);
                // Every value passes through EncodeQueryValue, so a null part becomes an empty
                // parameter, e.g. a null subFolders sends SubFolders=.
                requestString.AppendFormat("AttachmentService/GetFile?App={0}&ScreenID={1}&SubFolders={2}&FileName={3}", EncodeQueryValue(application), EncodeQueryValue(screen), EncodeQueryValue(subFolders), EncodeQueryValue(fileName));
                foreach (string dataKey in dataKeys)
                {
                    requestString.AppendFormat("&DataKeys={0}", EncodeQueryValue(dataKey));
                }
                var response = httpClient.GetAsync(requestString.ToString()).Result;
                // Any non-success status, such as 401 or 500, leaves the table empty and is
                // reported below as "0404".
                if (response != null && response.Content != null && response.IsSuccessStatusCode)
                {
                    var fileStream = response.Content.ReadAsStreamAsync().Result;
                    resultTable.Rows.Add(fileStream, response.StatusCode, response.ReasonPhrase);
                }
            }

            if (resultTable.Rows.Count == 0)
            {
                resultTable.Rows.Add(string.Empty, "0404", "File not found");
            }

            Result result = new Result()            
            {
                OutputParms = new FusionResult(resultTable.Rows[0]),
                Rows = new List<FusionResultRow>()
            };
            timer.Stop();
            result.ServerElapsedTime = timer.Elapsed;
            return result;
        }

        /// <summary>
        /// Percent-encodes one query value and maps null to an empty string, e.g. "a b&amp;c"
        /// becomes "a%20b%26c".
        /// </summary>
        private static string EncodeQueryValue(string value)
        {
            return value == null ? string.Empty : Uri.EscapeDataString(value);
        }

        /// <summary>
        /// Looks up the attachment service base address on first use and caches it; later calls
        /// return the cached Uri without any lookup.
        /// </summary>
        public static Uri GetUri()
        {
            if (NaviLineServerUrl == null)
            {
                // Starting value; if the lookup returns exactly this text, or a blank value, the
                // config setting is used instead.
                string serverUrl = "UNKNOWN";                
                try
                {
                    // Get NaviLine server name from HTGETDTAA2
                    // If HTGETDTAA2 throws an exception, use the naviline server from the
                    // config setting. SPS:NaviLineServerName
                    dynamic fusionService = new FusionService("HTGETDTAA2");
                    fusionService.DATAAREA = "HT00DA";
                    fusionService.FIELDNAME = "HTNAVIURL";
                    dynamic htGetDtaa2Result = fusionService.Execute();
                    // The value is trimmed, so a value of only spaces counts as empty in the check
                    // below.
                    serverUrl = htGetDtaa2Result.OutputParms["VALUE"].ToString().Trim();
                    classLogger.Log(LogLevel.Trace, "Retrieved naviline server from HTGETDTAA2 service: " + serverUrl);
                    if (serverUrl.Length == 0 || "UNKNOWN" == serverUrl)
                    {
                        // The config setting holds a bare host name, so it is wrapped into an http
                        // URL.
                        string serverName = ConfigurationManager.AppSettings["SPS:NaviLineServerName"];
                        serverUrl = string.Format("http://{0}", serverName);
                        // Only a URL taken from the service switches AddFile to the multipart
                        // PutFile path; both config fallbacks keep the XML AddFile path.
                        UseOldAddMethod = true;
                    }
                    else
                    {
                        UseOldAddMethod = false;
                    }
                }
                catch (Exception e)
                {
                    string serverName = ConfigurationManager.AppSettings["SPS:NaviLineServerName"];
                    UseOldAddMethod = true;
                    classLogger.Log(LogLevel.Trace, "HTGETDTAA2 service not available.  Using naviline server from config setting SPS:NaviLineServerName: " + serverName);

                    if (serverName.Length > 0)
                    {
                        serverUrl = string.Format("http://{0}", serverName);
                    }
                    else
                    {
                        // With no config value either, the failure is rethrown with the original
                        // exception as its inner exception, and nothing is cached.
                        throw new UriFormatException(serverUrl ?? "Could not get the serverUrl value", e);
                    }
                }
                
                try
                {
                    NaviLineServerUrl = new Uri(serverUrl);
                    // PathAndQuery keeps any path on the base URL, so a base with path /app/ sends
                    // requests to /app/AttachmentService/..., while a bare host gives "/".
                    UrlPathPrefix = NaviLineServerUrl.PathAndQuery;
                }
                catch (Exception e)
                {
                    // NaviLineServerUrl is still null at this point, so the next call repeats the
                    // whole lookup.
                    throw new UriFormatException(serverUrl ?? "Could not get the NaviLineServerUrl value", e);
                }
            }
            return NaviLineServerUrl;
        }

        
    }
}
