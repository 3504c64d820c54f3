using System.Web.Http;
using System.Web.Http.Tracing;

namespace FusionServices
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Every controller action carries its own [Route]/[RoutePrefix].
            config.MapHttpAttributeRoutes();

            // Web API trace output goes to NLog through NLogger.
            config.Services.Replace(typeof(ITraceWriter), new NLogger());
        }
    }
}
