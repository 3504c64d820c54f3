/*
 * Looks up businesses by owner name over an HTTP GET. It decodes and checks the name, then sets it
 * and fixed paging values on a dynamic service object, runs that service, and logs and returns its
 * result.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Web;
using System.Web.Http;


namespace FusionServices.Controllers
{
    /// <exclude />
    public partial class OccupationalLicenseController : ApiController
    {

        [HttpGet, Route("BusinessByOwnerName/{ownerName}")]
        public Result GetBusinessByOwnerName(string ownerName)
        {
            dynamic service = new FusionService("OLAPII01", base.Request);
            FusionService.Authorize(base.Request, MethodInfo.GetCurrentMethod());

            List<string> errors = new List<string>();

            // Decoding happens before trimming, so encoded spaces such as %20 at either end are
            // removed too.
            ownerName = HttpUtility.UrlDecode(ownerName).Trim();
            if (String.IsNullOrWhiteSpace(ownerName))
            {
                errors.Add("ownerName is required.");
            }
            else
            {
                ownerName = ownerName.Truncate(30);
            }

            // A blank name returns early, so the service never runs without an owner name.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            service.AT_AT_OWNNAM = ownerName;
            service.AT_AT_PAGER = "1";
            service.AT_AT_ROWS = "0010";
            dynamic result = service.Execute();

            Global.LogInfo(classLogger, base.ControllerContext, result);

            return (Result)result;
        }
    }
}
