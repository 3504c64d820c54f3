using System.Web.Http.Controllers;

namespace FusionServices.Areas.RouteDebugger.Components
{
    /// <summary>
    /// Runs the default action selection on a copy of the controller context, so that the real
    /// selection that follows finds the request's route data as it was.
    /// </summary>
    public class ActionSelectSimulator
    {
        private static readonly ApiControllerActionSelector selector = new ApiControllerActionSelector();

        /// <summary>Returns the name of the action the request selects.</summary>
        public string Simulate(HttpControllerContext controllerContext)
        {
            HttpControllerContext copy = new HttpControllerContext(controllerContext.Configuration, controllerContext.RouteData, controllerContext.Request)
            {
                ControllerDescriptor = controllerContext.ControllerDescriptor
            };
            return selector.SelectAction(copy).ActionName;
        }
    }
}
