/*
 * Web API action invoker wrapper that never runs the action for inspect requests, as judged by
 * RequestHelper.IsInspectRequest. For those it answers 200 with an InspectData built from the
 * request. By then the selector wrappers have filled the request's properties, since Web API picks
 * the controller and action before invoking. All other requests go to the inner invoker unchanged.
 */
using FusionServices.Areas.RouteDebugger.Models;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using System.Web.Http.Controllers;
using InspectActionContext = System.Collections.Generic.Dictionary<string, object>;

namespace FusionServices.Areas.RouteDebugger
{
    public class InspectActionInvoker : IHttpActionInvoker
    {
        private IHttpActionInvoker _innerInvoker;

        public InspectActionInvoker(IHttpActionInvoker innerInvoker)
        {
            _innerInvoker = innerInvoker;
        }

        public Task<HttpResponseMessage> InvokeActionAsync(
            HttpActionContext actionContext,
            CancellationToken cancellationToken)
        {
            HttpRequestMessage request = actionContext.Request;
            
            if (RequestHelper.IsInspectRequest(request))
            {
                InspectData inspectData = new InspectData(request);
                // The action is skipped, so the status recorded is the same 200 this response
                // carries.
                inspectData.RealHttpStatus = HttpStatusCode.OK;
                HttpResponseMessage response = request.CreateResponse(HttpStatusCode.OK, inspectData);
                return Task.FromResult(response);
            }

            return _innerInvoker.InvokeActionAsync(actionContext, cancellationToken);
        }
    }
}
