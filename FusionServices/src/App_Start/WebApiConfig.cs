using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;
using System.Web.Http.Tracing;
using FusionServices.Areas.RouteDebugger;

namespace FusionServices
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Every controller action carries its own [Route]/[RoutePrefix], except the two that
            // Web API's conventional route reaches (UtilitiesController.GetPINInfo,
            // CodeEnforcementController.Test).
            config.MapHttpAttributeRoutes();
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );

            // Web API trace output goes to NLog through NLogger.
            config.Services.Replace(typeof(ITraceWriter), new NLogger());

            // Route debugger: a request with the "inspect" header is answered with the controller
            // and action selection instead of running the action.
            config.Services.Replace(typeof(IHttpControllerSelector), new InspectControllerSelector(config.Services.GetHttpControllerSelector()));
            config.Services.Replace(typeof(IHttpActionSelector), new InspectActionSelector(config.Services.GetActionSelector()));
            config.Services.Replace(typeof(IHttpActionInvoker), new InspectActionInvoker(config.Services.GetActionInvoker()));
        }
    }
}
