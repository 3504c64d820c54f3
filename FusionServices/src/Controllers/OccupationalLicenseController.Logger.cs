/*
 * Gives the partial controller one NLog logger for all its parts.
 */
using NLog;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {
        /// <summary>
        /// Static, so one logger serves every controller instance.
        /// </summary>
        private static readonly Logger classLogger = LogManager.GetCurrentClassLogger();
    }
}
