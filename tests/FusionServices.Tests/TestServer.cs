using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using System.Web.Util;
using FusionServices;
using Xunit;

// The tests share NLog's configuration and the stand-ins' state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FusionServices.Tests
{
    /// <summary>Sends requests through Web API configured by the service's own WebApiConfig.</summary>
    public static class TestServer
    {
        public const string UserKey = "local-dev-key";

        private static readonly HttpClient client = CreateClient();

        private static HttpClient CreateClient()
        {
            // Outside ASP.NET, Mono's first read of HttpEncoder.Current (HttpUtility.UrlPathEncode,
            // which CRM's comment posting calls) starts the web configuration system, and from then
            // on the test process no longer sees its appSettings. Setting the default encoder
            // first, as that read would pick it, keeps them.
            HttpEncoder.Current = new HttpEncoder();
            HttpConfiguration config = new HttpConfiguration();
            WebApiConfig.Register(config);
            config.EnsureInitialized();
            return new HttpClient(new HttpServer(config));
        }

        public static HttpResponseMessage Send(HttpMethod method, string path, IDictionary<string, string> form = null, string userKey = UserKey, IDictionary<string, string> headers = null)
        {
            string uri = "http://localhost/" + path + (userKey == null ? "" : (path.Contains("?") ? "&" : "?") + "user_key=" + userKey);
            HttpRequestMessage request = new HttpRequestMessage(method, uri);
            request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            if (form != null)
            {
                request.Content = new FormUrlEncodedContent(form);
            }
            foreach (KeyValuePair<string, string> header in headers ?? new Dictionary<string, string>())
            {
                request.Headers.Add(header.Key, header.Value);
            }
            return client.SendAsync(request).Result;
        }

        public static HttpResponseMessage Get(string path, string userKey = UserKey)
        {
            return Send(HttpMethod.Get, path, null, userKey);
        }

        public static HttpResponseMessage Post(string path, IDictionary<string, string> form, string userKey = UserKey)
        {
            return Send(HttpMethod.Post, path, form, userKey);
        }

        /// <summary>The body of a Result answer, read back as a Result.</summary>
        public static Result ReadResult(this HttpResponseMessage response)
        {
            return response.Content.ReadAsAsync<Result>().Result;
        }
    }
}
