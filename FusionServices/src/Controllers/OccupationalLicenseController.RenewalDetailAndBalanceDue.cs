/*
 * Serves three GET endpoints that look up occupational license renewal detail, balance due and
 * renewal info for a license year and number, the last also taking a license class. Each method
 * builds a dynamic FusionService bound to a program name and calls FusionService.Authorize before
 * it reads the route values. It then decodes and checks every value, collecting every failure
 * before returning one error result. Only if no errors were collected does it copy the values into
 * service fields, call Execute, log the outcome through classLogger and cast it to Result.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Web.Http;



namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {
        /// <summary>
        /// Calls program "OLAPII07A". Its fields carry an AT_AT_ prefix, and unlike the other two
        /// endpoints it also sets a flag field to "Y".
        /// </summary>
        [HttpGet]
        [Route("LicenseRenewalDetail2/{licenseYear}/{licenseNumber}")]
        public Result GetLicenseRenewalDetail2(string licenseYear, string licenseNumber)
        {
            dynamic svc = new FusionService("OLAPII07A", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            var errors = new List<string>();

            // The year is trimmed before URL decoding, so spaces encoded in the URL are not
            // removed by this Trim. A blank year is reported as required, not as invalid.
            var ctlLicYear = licenseYear.Trim();
            ctlLicYear = HttpUtility.UrlDecode(ctlLicYear);
            if (string.IsNullOrWhiteSpace(ctlLicYear))
                errors.Add("licenseYear is required.");
            else
            {
                // A four-character year keeps only its last two characters, so "2024" becomes
                // "24". Any other length is left as is, so "024" fails the two-digit check below.
                if (ctlLicYear.Length == 4)
                    ctlLicYear = ctlLicYear.Substring(ctlLicYear.Length - 2, 2);
                if (!Global.IsNumeric(ctlLicYear) || ctlLicYear.Length > 2)
                    errors.Add(
                        "licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                // FillZero runs even when the value was just rejected, but the error check below
                // returns before such a value reaches the service.
                ctlLicYear = Helpers.FillZero(ctlLicYear, 2);
            }

            // Unlike the year, the number is not trimmed before decoding and checking.
            var ctlLicNbr = licenseNumber;
            ctlLicNbr = HttpUtility.UrlDecode(ctlLicNbr);
            if (string.IsNullOrWhiteSpace(ctlLicNbr))
                errors.Add("licenseNumber is required.");
            else
            {
                if (!Global.IsNumeric(ctlLicNbr) || ctlLicNbr.Length > 8)
                    errors.Add(
                        "licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                ctlLicNbr = Helpers.FillZero(ctlLicNbr, 8);
            }


            // Every message is gathered first, so one response names all bad parameters, joined
            // with ", " under code "8888".
            if (errors.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));

            // svc is dynamic, so these field names and Execute are bound at run time and not
            // checked by the compiler.
            svc.AT_AT_LICYER = ctlLicYear;
            svc.AT_AT_LICNBR = ctlLicNbr;
            svc.AT_AT_PINFLG = "Y";
            var objservice = svc.Execute();
            // The raw service result is logged before the cast to Result.
            Global.LogInfo(classLogger, ControllerContext, objservice);
            return (Result)objservice;
        }


        [HttpGet]
        [Route("BalanceDue/{licenseYear}/{licenseNumber}")]
        public Result GetBalanceDue(string licenseYear, string licenseNumber)
        {
            // Applies the same year and number checks as the renewal detail endpoint, but calls
            // program "OLAPII07B" and sends the values as LICYER and LICNO.
            dynamic svc = new FusionService("OLAPII07B", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            var errors = new List<string>();

            var ctlLicYear = licenseYear.Trim();
            ctlLicYear = HttpUtility.UrlDecode(ctlLicYear);
            if (string.IsNullOrWhiteSpace(ctlLicYear))
                errors.Add("licenseYear is required.");
            else
            {
                if (ctlLicYear.Length == 4)
                    ctlLicYear = ctlLicYear.Substring(ctlLicYear.Length - 2, 2);
                if (!Global.IsNumeric(ctlLicYear) || ctlLicYear.Length > 2)
                    errors.Add(
                        "licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                ctlLicYear = Helpers.FillZero(ctlLicYear, 2);
            }

            var ctlLicNbr = licenseNumber;
            ctlLicNbr = HttpUtility.UrlDecode(ctlLicNbr);
            if (string.IsNullOrWhiteSpace(ctlLicNbr))
                errors.Add("licenseNumber is required.");
            else
            {
                if (!Global.IsNumeric(ctlLicNbr) || ctlLicNbr.Length > 8)
                    errors.Add(
                        "licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                ctlLicNbr = Helpers.FillZero(ctlLicNbr, 8);
            }


            if (errors.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));

            svc.LICYER = ctlLicYear;
            svc.LICNO = ctlLicNbr;
            var objservice = svc.Execute();
            Global.LogInfo(classLogger, ControllerContext, objservice);
            return (Result)objservice;
        }

        [HttpGet]
        [Route("OLRenewalInfo/{licenseYear}/{licenseNumber}/{licenseClass}")]
        public Result GetOccLicenseRenewalInfo(string licenseYear, string licenseNumber,
            string licenseClass)
        {
            // Calls program "OLAPII08" with the same year and number checks plus a license class.
            dynamic svc = new FusionService("OLAPII08", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            var errors = new List<string>();

            var ctlLicYear = licenseYear.Trim();
            ctlLicYear = HttpUtility.UrlDecode(ctlLicYear);
            if (string.IsNullOrWhiteSpace(ctlLicYear))
                errors.Add("licenseYear is required.");
            else
            {
                if (ctlLicYear.Length == 4)
                    ctlLicYear = ctlLicYear.Substring(ctlLicYear.Length - 2, 2);
                if (!Global.IsNumeric(ctlLicYear) || ctlLicYear.Length > 2)
                    errors.Add(
                        "licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                ctlLicYear = Helpers.FillZero(ctlLicYear, 2);
            }

            var ctlLicNbr = licenseNumber;
            ctlLicNbr = HttpUtility.UrlDecode(ctlLicNbr);
            if (string.IsNullOrWhiteSpace(ctlLicNbr))
                errors.Add("licenseNumber is required.");
            else
            {
                if (!Global.IsNumeric(ctlLicNbr) || ctlLicNbr.Length > 8)
                    errors.Add(
                        "licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                ctlLicNbr = Helpers.FillZero(ctlLicNbr, 8);
            }

                   
            var ctlClass = licenseClass;
            // The class is decoded first and trimmed afterwards, the reverse of the year's order.
            // It accepts any characters up to seven and has no numeric check.
            ctlClass = HttpUtility.UrlDecode(ctlClass).Trim();
            if (string.IsNullOrWhiteSpace(ctlClass))
                errors.Add("licenseClass is required.");
            else if (ctlClass.Length > 7)
                errors.Add("licenseClass is invalid.  Max length is 7 char.");

            if (errors.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            
            // The class is sent exactly as trimmed, with no padding, alongside the year and
            // number.
            svc.LICYER = ctlLicYear;
            svc.LICNO = ctlLicNbr;
            svc.CLASS = ctlClass;
            var objservice = svc.Execute();
            Global.LogInfo(classLogger, ControllerContext, objservice);
            return (Result)objservice;


        }

    }

}
