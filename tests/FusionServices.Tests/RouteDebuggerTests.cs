/*
 * Sends the same generic-codes request twice, once with inspect set and once without. This shows
 * that inspect returns the route selection as JSON instead of running the action.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FusionServices.Tests
{
    public class RouteDebuggerTests
    {
        /// <summary>
        /// Adds inspect=true only when asked, and uses the regular user key so authorization does
        /// not get in the way.
        /// </summary>
        private static HttpResponseMessage Get(string path, bool inspect)
        {
            return TestServer.Send(HttpMethod.Get, path, null, TestServer.UserKey,
                inspect ? new Dictionary<string, string> { { "inspect", "true" } } : null);
        }

        [Fact]
        public void InspectRequestAnswersTheSelectionInsteadOfRunningTheAction()
        {
            HttpResponseMessage inspected = Get("v2/Naviline/General/GenericCodes/LMAYCPP", true);
            HttpResponseMessage run = Get("v2/Naviline/General/GenericCodes/LMAYCPP", false);

            Assert.Equal(HttpStatusCode.OK, inspected.StatusCode);
            JObject data = inspected.Content.ReadAsAsync<JObject>().Result;
            Assert.Equal("General", (string)data["SelectedController"]);
            Assert.Equal("GetGenericCodes", (string)data["SelectedAction"]);
            Assert.Contains(data["Controllers"], c => (string)c["ControllerName"] == "General");
            // The requested file name is absent from the JSON, so the action's output never
            // appeared.
            Assert.DoesNotContain("LMAYCPP", data.ToString());

            // Without inspect the action runs, and the host row carries the file name under
            // @FileName.
            Assert.Equal("LMAYCPP", Assert.Single(run.ReadResult().Rows)["@FileName"]);
        }
    }
}
