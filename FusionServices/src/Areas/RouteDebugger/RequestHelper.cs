using System.Net.Http;

namespace FusionServices.Areas.RouteDebugger
{
    /// <summary>
    /// Tells an inspect request from a normal one, and names the request properties in which the
    /// inspect wrappers leave the selection for the inspect reply.
    /// </summary>
    public static class RequestHelper
    {
        /// <summary>A request that carries this header (any value) is an inspect request.</summary>
        public const string InspectHeader = "inspect";

        public const string ControllerCache = "RouteDebugger.ControllerCache";
        public const string ActionCache = "RouteDebugger.ActionCache";
        public const string SelectedController = "RouteDebugger.SelectedController";

        public static bool IsInspectRequest(HttpRequestMessage request)
        {
            return request.Headers.Contains(InspectHeader);
        }
    }
}
