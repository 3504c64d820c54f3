using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FusionServices.Tests
{
    public class RouteDebuggerTests
    {
        private static readonly HttpClient client = CreateClient();

        private static HttpClient CreateClient()
        {
            HttpConfiguration config = new HttpConfiguration();
            WebApiConfig.Register(config);
            config.EnsureInitialized();
            return new HttpClient(new HttpServer(config));
        }

        private static HttpResponseMessage Get(string path, bool inspect)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, "http://localhost/" + path + "?user_key=" + TestServer.UserKey);
            request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            if (inspect)
            {
                request.Headers.Add("inspect", "true");
            }
            return client.SendAsync(request).Result;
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
            Assert.DoesNotContain("LMAYCPP", data.ToString());

            Assert.Equal("LMAYCPP", Assert.Single(run.ReadResult().Rows)["@FileName"]);
        }
    }
}
