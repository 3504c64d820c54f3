/*
 * Checks AttachmentsHandler end to end. Uploads go as multipart forms over HTTP to the running
 * service, then GetFileList and GetFile are called in-process to find what was stored under the
 * app, screen and key path; a repeated upload and a missing file must each give their own error
 * code. The unreachable-service case builds a faked hosted request in a separate AppDomain, points
 * the handler at a port with no listener, and hands the outcome back as plain strings.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using Xunit;

namespace FusionServices.Tests
{
    /// <summary>
    /// AttachmentsHandler against the attachment service of the host stand-in. Request.Files is filled
    /// only in a hosted request, so uploads go to the started service (start.sh) as a client sends them.
    /// </summary>
    public class AttachmentsTests
    {
        private const string Service = "http://127.0.0.1:8082/";

        /// <summary>
        /// Each name becomes one form part whose field name and file name are both that name and
        /// whose content is "Contents of " plus the name. The call blocks on the response, which
        /// ReadResult turns into a Result.
        /// </summary>
        private static Result Upload(string path, params string[] names)
        {
            using (HttpClient client = new HttpClient())
            using (MultipartFormDataContent content = new MultipartFormDataContent())
            {
                foreach (string name in names)
                {
                    content.Add(new StringContent("Contents of " + name), name, name);
                }
                return client.PostAsync(Service + path + "?user_key=" + TestServer.UserKey, content).Result.ReadResult();
            }
        }

        [Fact]
        public void FilesPostedToACallAreKeptAndFoundByListAndGet()
        {
            // Ticks give a fresh call key on each run, so the list holds only the two files posted
            // here and the assertion on exactly notes.txt and photo.jpg holds.
            string callId = DateTime.UtcNow.Ticks.ToString();

            Result upload = Upload("v3/Naviline/CRM/CallAttachment/" + callId, "notes.txt", "photo.jpg");
            Result list = AttachmentsHandler.GetFileList(new[] { new GetFileListRequest { App = "CZ", ScreenID = "CZ200U01", DataKeys = new[] { callId } } });
            Result file = AttachmentsHandler.GetFile("CZ", "CZ200U01", null, "notes.txt", callId);

            Assert.Equal("0000", upload.OutputParms["ErrorCode"]);
            Assert.Equal(2, upload.Rows.Count);
            Assert.All(upload.Rows, row => Assert.Contains("/CZ/CZ200U01/" + callId + "/", (string)row["ToFile"]));
            Assert.Equal(new[] { "notes.txt", "photo.jpg" }, list.Rows.Select(row => (string)row["FileName"]).OrderBy(name => name));
            Assert.Equal("Contents of notes.txt", new StreamReader((Stream)file.OutputParms["FileStream"]).ReadToEnd());
        }

        [Fact]
        public void AFileThereAlreadyIsRefusedAndAMissingOneIsNotFound()
        {
            // Taking the remainder by 100000000 keeps the number to at most eight digits, so
            // PadLeft(8, '0') below only adds leading zeros; for example, 1234567 becomes
            // 01234567.
            string caseNumber = (DateTime.UtcNow.Ticks % 100000000).ToString();

            Result first = Upload("v1/Naviline/CodeEnforcement/CaseAttachment/26/" + caseNumber, "notice.txt");
            // The same name posted again to the same case must be refused: 0409 for the whole
            // call, and a single row whose own code is neither 0000 nor 200.
            Result again = Upload("v1/Naviline/CodeEnforcement/CaseAttachment/26/" + caseNumber, "notice.txt");
            Result missing = AttachmentsHandler.GetFile("CE", "CE200U04", null, "other.txt", "26", caseNumber.PadLeft(8, '0'));

            Assert.Equal("0000", first.OutputParms["ErrorCode"]);
            Assert.Equal("0409", again.OutputParms["ErrorCode"]);
            Assert.DoesNotContain(Assert.Single(again.Rows)["ErrorCode"], new[] { "0000", "200" });
            Assert.Equal("0404", missing.OutputParms["ErrorCode"]);
            Assert.Equal("File not found", missing.OutputParms["ErrorMessage"]);
        }

        [Fact]
        public void AFileTheServiceCannotBeReachedForIsReportedWith0500()
        {
            // The new domain reuses the current setup information. Unloading it in finally removes
            // it even when an assertion fails.
            AppDomain domain = AppDomain.CreateDomain("Attachments", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                Uploader uploader = (Uploader)domain.CreateInstanceAndUnwrap(typeof(Uploader).Assembly.FullName, typeof(Uploader).FullName);

                // Nothing listens on port 1, so the row must carry the connection error.
                string[] result = uploader.AddFile("http://127.0.0.1:1/", "notes.txt");

                // The bare file name in ToFile and 0500 in the row show that the file was never
                // stored.
                Assert.Equal(new[] { "0409", "notes.txt", "0500" }, result.Take(3));
                Assert.Contains("Connection refused", result[3]);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Runs in an AppDomain of its own: reading the files of a request faked with them starts
        /// System.Web's configuration system, after which the domain no longer sees its appSettings.
        /// </summary>
        public class Uploader : MarshalByRefObject
        {
            public string[] AddFile(string serviceUrl, string name)
            {
                // HttpContext.Current is set so the handler reads Request.Files from the faked
                // request. Reflection overwrites the private static server URL so the call goes to
                // serviceUrl.
                MultipartFormDataContent content = new MultipartFormDataContent { { new StringContent("Contents of " + name), name, name } };
                HttpContext.Current = new HttpContext(new UploadRequest(content));
                typeof(AttachmentsHandler).GetField("NaviLineServerUrl", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Uri(serviceUrl));

                Result result = AttachmentsHandler.AddFile("CZ", "CZ200U01", null, "1");
                FusionResultRow row = result.Rows.Single();
                // Only strings are returned, so the outcome crosses back to the calling domain as
                // plain values.
                return new[] { (string)result.OutputParms["ErrorCode"], (string)row["ToFile"], (string)row["ErrorCode"], (string)row["ErrorMessage"] };
            }
        }

        /// <summary>A POST whose whole body (multipart/form-data) is given.</summary>
        private class UploadRequest : SimpleWorkerRequest
        {
            private readonly byte[] body;
            private readonly string contentType;

            /// <summary>
            /// The whole body is read once, up front; the page output goes to a StringWriter that
            /// nothing reads.
            /// </summary>
            public UploadRequest(HttpContent content) : base("/", AppDomain.CurrentDomain.BaseDirectory, "", "", new StringWriter())
            {
                body = content.ReadAsByteArrayAsync().Result;
                contentType = content.Headers.ContentType.ToString();
            }

            public override string GetHttpVerbName()
            {
                return "POST";
            }

            public override string GetKnownRequestHeader(int index)
            {
                // Content type and length come from the built content, so ASP.NET finds the
                // multipart boundary and the body size; every other header keeps the base
                // behaviour.
                return index == HeaderContentType ? contentType : index == HeaderContentLength ? body.Length.ToString() : base.GetKnownRequestHeader(index);
            }

            public override byte[] GetPreloadedEntityBody()
            {
                return body;
            }

            /// <summary>
            /// Reporting the whole body as preloaded keeps ASP.NET from reading more from a
            /// connection that does not exist.
            /// </summary>
            public override bool IsEntireEntityBodyIsPreloaded()
            {
                return true;
            }
        }
    }
}
