/*
 * Web API controller selector wrapper. For inspect requests it first stores, under
 * RequestHelper.ControllerCache, the name and assembly-qualified type name of every controller in
 * the inner selector's mapping. Then, for every request, the inner selector chooses and the chosen
 * controller's name is stored under RequestHelper.SelectedController. Mapping lookups pass
 * straight through.
 */
using FusionServices.Areas.RouteDebugger.Models;
using System.Linq;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;

namespace FusionServices.Areas.RouteDebugger
{
    public class InspectControllerSelector : IHttpControllerSelector
    {
        private IHttpControllerSelector _innerSelector;

        public InspectControllerSelector(IHttpControllerSelector innerSelector)
        {
            _innerSelector = innerSelector;
        }

        public System.Collections.Generic.IDictionary<string, HttpControllerDescriptor> GetControllerMapping()
        {
            return _innerSelector.GetControllerMapping();
        }

        public HttpControllerDescriptor SelectController(HttpRequestMessage request)
        {
            if (RequestHelper.IsInspectRequest(request))
            {
                // ToArray takes a snapshot, so reading the stored list later does not enumerate
                // the mapping again.
                var infos = _innerSelector.GetControllerMapping().Values
                    .Select(desc => new ControllerSelectionInfo
                    {
                        ControllerName = desc.ControllerName,
                        ControllerType = desc.ControllerType.AssemblyQualifiedName
                    })
                    .ToArray();
                request.Properties[RequestHelper.ControllerCache] = infos;
            }

            HttpControllerDescriptor selected = _innerSelector.SelectController(request);
            request.Properties[RequestHelper.SelectedController] = selected.ControllerName;
            return selected;
        }
    }
}
