/*
 * Web API action selector wrapper that, for inspect requests only, stores what
 * ActionSelectSimulator reports for the controller context in the request properties under
 * RequestHelper.ActionCache. The choice itself is always left to the inner selector. The selected
 * action, and any error that selection raises, stay the same as without the wrapper.
 */
using FusionServices.Areas.RouteDebugger.Components;
using System.Linq;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;

namespace FusionServices.Areas.RouteDebugger
{
    public class InspectActionSelector : IHttpActionSelector
    {
        private IHttpActionSelector _innerSelector;

        public InspectActionSelector(IHttpActionSelector innerSelector)
        {
            _innerSelector = innerSelector;
        }

        public System.Linq.ILookup<string, HttpActionDescriptor> GetActionMapping(HttpControllerDescriptor controllerDescriptor)
        {
            return _innerSelector.GetActionMapping(controllerDescriptor);
        }

        public HttpActionDescriptor SelectAction(HttpControllerContext controllerContext)
        {
            HttpRequestMessage request = controllerContext.Request;

            if (RequestHelper.IsInspectRequest(request))
            {
                ActionSelectSimulator simulator = new ActionSelectSimulator();
                request.Properties[RequestHelper.ActionCache] = simulator.Simulate(controllerContext);
            }

            return _innerSelector.SelectAction(controllerContext);
        }
    }
}
