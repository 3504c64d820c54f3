using System.Net;
using System.Net.Http;

namespace FusionServices.Areas.RouteDebugger.Models
{
    /// <summary>
    /// The reply to an inspect request: the selection the inspect wrappers left in the request
    /// properties.
    /// </summary>
    public class InspectData
    {
        public InspectData(HttpRequestMessage request)
        {
            object value;
            Controllers = request.Properties.TryGetValue(RequestHelper.ControllerCache, out value) ? (ControllerSelectionInfo[])value : null;
            SelectedController = request.Properties.TryGetValue(RequestHelper.SelectedController, out value) ? (string)value : null;
            SelectedAction = request.Properties.TryGetValue(RequestHelper.ActionCache, out value) ? (string)value : null;
        }

        /// <summary>Every controller the service knows.</summary>
        public ControllerSelectionInfo[] Controllers { get; set; }

        public string SelectedController { get; set; }

        public string SelectedAction { get; set; }

        public HttpStatusCode RealHttpStatus { get; set; }
    }
}
