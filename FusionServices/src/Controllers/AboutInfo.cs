namespace FusionServices.Controllers
{
    /// <summary>The service's version and build date, as v2/General/About returns them.</summary>
    public class AboutInfo
    {
        public string Version { get; set; }

        public string BuildDate { get; set; }
    }
}
