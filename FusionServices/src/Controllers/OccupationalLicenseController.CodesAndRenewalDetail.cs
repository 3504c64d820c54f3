/*
 * Serves HTTP GET routes that look up occupational license codes and renewal detail through
 * FusionService programs. Each action builds a service for a named program, authorizes the request
 * against the current method, sets AT_AT_ fields, executes the service, logs the result through
 * Global.LogInfo and returns it cast to Result. The three code routes share program OLAPII06 and
 * differ only in the AT_AT_INTYPE value they send. The renewal route checks and reshapes its two
 * path values before it calls OLAPII07.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {
        [HttpGet]
        [Route("TagCodes")]
        public Result GetTagCodes()
        {
            dynamic service = new FusionService("OLAPII06", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());
            // The "TAG" value picks which code list OLAPII06 returns; the class and exemption
            // routes send "CLS" and "EXM" to the same program.
            service.AT_AT_INTYPE = "TAG";

            dynamic result = service.Execute();

            Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);

            return (Result)result;
        }

        [HttpGet]
        [Route("LicenseClassCodes")]
        public Result GetLicenseClassCodes()
        {
            dynamic service = new FusionService("OLAPII06", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());
            service.AT_AT_INTYPE = "CLS";

            dynamic result = service.Execute();

            Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);

            return (Result)result;
        }

        [HttpGet]
        [Route("ExemptionCodes")]
        public Result GetExemptionCodes()
        {
            dynamic service = new FusionService("OLAPII06", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());
            service.AT_AT_INTYPE = "EXM";

            dynamic result = service.Execute();

            Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);

            return (Result)result;
        }

        [HttpGet]
        [Route("LicenseRenewalDetail/{licenseYear}/{licenseNumber}")]
        public Result GetLicenseRenewalDetail(string licenseYear, string licenseNumber)
        {
            dynamic service = new FusionService("OLAPII07", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            List<string> errors = new List<string>();

            licenseYear = licenseYear.Trim();
            licenseYear = HttpUtility.UrlDecode(licenseYear);
            if (string.IsNullOrWhiteSpace(licenseYear))
            {
                errors.Add("licenseYear is required.");
            }
            else
            {
                // Only a value of exactly four characters is cut down, so a three-character value
                // such as "019" stays as it is and fails the length check below.
                if (licenseYear.Length == 4)
                {
                    // length holds the full length, 4, so the substring below keeps the last two
                    // characters: "2019" becomes "19".
                    var length = licenseYear.Length;
                    licenseYear = licenseYear.Substring(length - 2, 2);
                }
                if (!Global.IsNumeric(licenseYear) || licenseYear.Length > 2)
                {
                    errors.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // This runs even after an error is recorded, which does no harm because any error
                // returns before the value is sent.
                licenseYear = Helpers.FillZero(licenseYear, 2);
            }

            string licenseNbr = licenseNumber;
            licenseNbr = HttpUtility.UrlDecode(licenseNbr);
            if (string.IsNullOrWhiteSpace(licenseNbr))
            {
                errors.Add("licenseNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(licenseNbr) || licenseNbr.Length > 8)
                {
                    errors.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                licenseNbr = Helpers.FillZero(licenseNbr, 8);
            }

            // Every problem is gathered before returning, so both values missing gives
            // "licenseYear is required., licenseNumber is required." with code "8888", and the
            // service is never executed.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            service.AT_AT_LICYER = licenseYear;
            service.AT_AT_LICNBR = licenseNbr;
            // AT_AT_PINFLG is "Y" on every call; no request value changes it.
            service.AT_AT_PINFLG = "Y";

            dynamic result = service.Execute();

            Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);

            return (Result)result;
        }
    }
}
