namespace FusionServices.Areas.RouteDebugger.Models
{
    /// <summary>A controller the controller selector knows.</summary>
    public class ControllerSelectionInfo
    {
        public string ControllerName { get; set; }

        public string ControllerType { get; set; }
    }
}
