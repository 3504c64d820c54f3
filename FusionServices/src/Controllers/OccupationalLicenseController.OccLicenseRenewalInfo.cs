/*
 * Exposes three GET endpoints that take route values, check and reshape them, copy them onto a
 * dynamic FusionService bound to a named program, run that program, log the outcome and return it
 * as a Result. Each method creates the service before calling FusionService.Authorize, so both
 * steps use the same Request. The first two endpoints gather every validation message into one
 * list and return error code "8888" before any field is set or the program runs. The third
 * endpoint forwards its decoded values without checking them.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {

        /// <summary>
        /// Checks year, number and class, then sends them to program OLAPII08A in the fields
        /// LICYER, LICNO and CLASS.
        /// </summary>
        [HttpGet]
        [Route("OLRenewalInfo2/{licenseYear}/{licenseNumber}/{licenseClass}")]
        public Result GetOccLicenseRenewalInfo2(string licenseYear, string licenseNumber, string licenseClass)
        {
            dynamic service = new FusionService("OLAPII08A", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            List<string> errors = new List<string>();

            // The year is trimmed before it is URL-decoded, so encoded spaces such as %20 survive
            // the trim; IsNullOrWhiteSpace still catches a year that is blank after decoding.
            string lYear = licenseYear.Trim();
            lYear = HttpUtility.UrlDecode(lYear);
            if (string.IsNullOrWhiteSpace(lYear))
            {
                errors.Add("licenseYear is required.");
            }
            else
            {
                // A four-character year keeps only its last two characters: "2023" becomes "23". A
                // three-character "123" is left unchanged and fails the length test below. "20ab"
                // becomes "ab" and fails IsNumeric.
                if (lYear.Length == 4)
                {
                    int startIndex = lYear.Length - 2;
                    lYear = lYear.Substring(startIndex, 2);
                }
                if (!Global.IsNumeric(lYear) || lYear.Length > 2)
                {
                    errors.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // FillZero runs even after an error has been recorded, but the early return below
                // means the result is never used in that case.
                lYear = Helpers.FillZero(lYear, 2);
            }

            // Unlike the year and class, the license number is not trimmed, so surrounding spaces
            // reach the numeric check as they are.
            string licNumber = licenseNumber;
            licNumber = HttpUtility.UrlDecode(licNumber);
            if (string.IsNullOrWhiteSpace(licNumber))
            {
                errors.Add("licenseNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(licNumber) || licNumber.Length > 8)
                {
                    errors.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                licNumber = Helpers.FillZero(licNumber, 8);
            }

            string licClass = licenseClass;
            licClass = HttpUtility.UrlDecode(licClass);
            // The class is trimmed after decoding, so spaces that arrive encoded are removed
            // before the required and length checks.
            licClass = licClass.Trim();
            if (string.IsNullOrWhiteSpace(licClass))
            {
                errors.Add("licenseClass is required.");
            }
            else
            {
                if (licClass.Length > 7)
                {
                    errors.Add("licenseClass is invalid.  Max length is 7 char.");
                }
            }

            // Messages are joined with ", ", so a call with a blank year and a blank class returns
            // "licenseYear is required., licenseClass is required."
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            service.LICYER = lYear;
            service.LICNO = licNumber;
            service.CLASS = licClass;

            dynamic pgm = service.Execute();

            Global.LogInfo(classLogger, ControllerContext, pgm);

            return (Result)pgm;
        }

        /// <summary>
        /// Uses the same year and number rules as OLRenewalInfo2 but takes no class, and targets
        /// program OLAPII09 through AT_AT_-prefixed fields.
        /// </summary>
        [HttpGet]
        [Route("OLRenewalInfo3/{licenseYear}/{licenseNumber}")]
        public Result GetOccLicenseRenewalInfo3(string licenseYear, string licenseNumber)
        {
            dynamic service = new FusionService("OLAPII09", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            List<string> errors = new List<string>();

            string lYear = licenseYear.Trim();
            lYear = HttpUtility.UrlDecode(lYear);
            if (string.IsNullOrWhiteSpace(lYear))
            {
                errors.Add("licenseYear is required.");
            }
            else
            {
                if (lYear.Length == 4)
                {
                    int startIndex = lYear.Length - 2;
                    lYear = lYear.Substring(startIndex, 2);
                }
                if (!Global.IsNumeric(lYear) || lYear.Length > 2)
                {
                    errors.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                lYear = Helpers.FillZero(lYear, 2);
            }

            string licNumber = licenseNumber;
            licNumber = HttpUtility.UrlDecode(licNumber);
            if (string.IsNullOrWhiteSpace(licNumber))
            {
                errors.Add("licenseNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(licNumber) || licNumber.Length > 8)
                {
                    errors.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                licNumber = Helpers.FillZero(licNumber, 8);
            }

            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // The function field is always set to "X" here, while OLRenewalInfo4 lets the caller
            // choose it.
            service.AT_AT_FUNCTN = "X";
            service.AT_AT_LICYER = lYear;
            service.AT_AT_LICNBR = licNumber;

            dynamic pgm = service.Execute();

            Global.LogInfo(classLogger, ControllerContext, pgm);

            return (Result)pgm;
        }


        /// <summary>
        /// Both route values are only URL-decoded before being sent to OLAPII10, with no required,
        /// trim or length checks. A class longer than seven characters, which OLRenewalInfo2
        /// rejects, is passed through here.
        /// </summary>
        [HttpGet]
        [Route("OLRenewalInfo4/{function}/{licenseClass}")]
        public Result GetOccLicenseRenewalInfo4(string function, string licenseClass)
        {
            dynamic service = new FusionService("OLAPII10", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            service.AT_AT_FUNCTN = HttpUtility.UrlDecode(function);
            service.AT_AT_CLASS = HttpUtility.UrlDecode(licenseClass);

            dynamic pgm = service.Execute();

            Global.LogInfo(classLogger, ControllerContext, pgm);

            return (Result)pgm;
        }

    }
}
