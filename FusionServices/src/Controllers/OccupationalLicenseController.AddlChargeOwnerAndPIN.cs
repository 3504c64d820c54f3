/*
 * Exposes HTTP GET endpoints that look up occupational license additional-charge data, business
 * owner details and a business license PIN through a dynamic FusionService bound to a named
 * program. Each endpoint creates the service, calls Authorize, URL-decodes the route values, sets
 * them as named fields on the service, then calls Execute, logs the result and returns it. Three
 * of the endpoints first validate and normalize their inputs, collecting every problem into one
 * list and returning a single "8888" error result before any field is set. UpdateOLAddlCharge2
 * skips validation entirely.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {

        #region LOAD
        /// <summary>
        /// Get information to assess the Occupational License Additional Charge
        /// </summary>
        [HttpGet]
        [Route("UpdateOLAddlCharge/{licenseYear}/{licenseNumber}/{licenseClass}")]
        public Result GetUpdateOLAddlCharge(string licenseYear, string licenseNumber, string licenseClass)
        {
            // Because fs is dynamic, field names such as LICYER below are not checked at compile
            // time, so a misspelled name only shows up at run time.
            dynamic fs = new FusionService("OLAPII17", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // All three inputs are checked before returning, so one response can report every
            // problem at once rather than only the first.
            List<string> valErrors = new List<string>();
            /*
             * Validation.
             * Build group of errors if exists to gain time.
             */
            // Validation for License Year
            string licenseYearValue = licenseYear.Trim();
            licenseYearValue = HttpUtility.UrlDecode(licenseYearValue);

            if (string.IsNullOrWhiteSpace(licenseYearValue))
            {
                valErrors.Add("licenseYear is required.");
            }
            else
            {
                // first strip off the century if present.
                if (licenseYearValue.Length == 4)
                {
						  // A four-character year keeps only its last two characters, for example
						  // "2017" becomes "17". A three-character value such as "017" is not
						  // shortened and is rejected by the length check below.
						  int n = licenseYearValue.Length;
                    licenseYearValue = licenseYearValue.Substring(n - 2, 2);
                }

                // A value still longer than two characters after stripping, or one that IsNumeric
                // rejects, records an error, for example "123".
                if (!Global.IsNumeric(licenseYearValue) || (licenseYearValue.Length > 2) )
                {
                    valErrors.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // FillZero runs even when an error was just recorded, but the filled value is only
                // used if the error list ends up empty.
                licenseYearValue = Helpers.FillZero(licenseYearValue, 2);
            }
            // Validation for License Number
            string licenseNumberValue = licenseNumber;
            // Unlike licenseYear and licenseClass, the license number is never trimmed, so any
            // surrounding spaces count toward the numeric and eight-character checks.
            licenseNumberValue = HttpUtility.UrlDecode(licenseNumberValue);

            if (string.IsNullOrWhiteSpace(licenseNumberValue))
            {
                valErrors.Add("licenseNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(licenseNumberValue) || (licenseNumberValue.Length > 8) )
                {
                    valErrors.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                licenseNumberValue = Helpers.FillZero(licenseNumberValue, 8);
            }
            // Validation for License Class
            string licenseClassValue = licenseClass;
            // The class is trimmed after decoding, so encoded spaces are removed too. Only its
            // length is limited, not its characters.
            licenseClassValue = HttpUtility.UrlDecode(licenseClassValue).Trim();

            if (string.IsNullOrWhiteSpace(licenseClassValue))
            {
                valErrors.Add("licenseClass is required.");
            }
            else
            {
                if (licenseClassValue.Length > 7)
                {
                    valErrors.Add("licenseClass is invalid.  Max length is 7 char.");
                }
            }
            // End of Validation.
            if (valErrors.Count > 0)
            {
                // Messages are joined with ", ". For example, an empty year and a nine-digit
                // number give "licenseYear is required., licenseNumber is invalid.  Must be
                // numeric.  Max length is 8 digits." under code "8888".
                return FusionService.ErrorResult("8888", string.Join(", ", valErrors.ToArray() ) );
            }

            // These fields are only set once all three values have passed validation, using the
            // normalized year, number and class.
            fs.LICYER = licenseYearValue;
            fs.LICNO = licenseNumberValue;
            fs.CLASS = licenseClassValue;

            // The result from Execute is logged and then returned unchanged.
            var result = fs.Execute();
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }
        #endregion

        /// <summary>
        /// Get information to assess the Occupational License Additional Charge
        /// </summary>
        [HttpGet]
        [Route("UpdateOLAddlCharge2/{licenseYear}/{licenseNumber}/{licenseClass}")]
        public Result GetUpdateOLAddlCharge2(string licenseYear, string licenseNumber, string licenseClass)
        {
            // This endpoint runs a different program name than UpdateOLAddlCharge and passes the
            // decoded route values as-is, with no trimming, century stripping, filling or length
            // checks.
            dynamic fs = new FusionService("OLAPII17A", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            fs.LICYER = HttpUtility.UrlDecode(licenseYear);
            fs.LICNO = HttpUtility.UrlDecode(licenseNumber);
            fs.CLASS = HttpUtility.UrlDecode(licenseClass);

            var result = fs.Execute();
            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }

        #region GET
        /// <summary>
        /// Get information to incorporate Business Owner branch
        /// </summary>
        [HttpGet]
        [Route("BusinessOwner2/{controlNumber}")]
        public Result GetBusinessOwner2(string controlNumber)
        {
            dynamic fs = new FusionService("OLAPII18", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            List<string> valErrors = new List<string>();
            /*
             * Validation.
             * Build group of errors if exists to gain time.
             */
            // Control Number Validation
            // Do initial validation.
            string controlNumberValue = controlNumber;
            controlNumberValue = HttpUtility.UrlDecode(controlNumberValue);

            if (string.IsNullOrWhiteSpace(controlNumberValue))
            {
                valErrors.Add("controlNumber is required.");
            }
            else
            {
                // The control number is limited to seven characters and must pass IsNumeric. An
                // eight-digit value such as "12345678" is rejected.
                if (!Global.IsNumeric(controlNumberValue) || (controlNumberValue.Length > 7) )
                {
                    valErrors.Add("controlNumber is invalid.  Must be numeric.  Max length is 7 digits.");
                }
                controlNumberValue = Helpers.FillZero(controlNumberValue, 7);
            }
            // End of Validation.
            if (valErrors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", valErrors.ToArray()) );
            }
            // The filled control number goes into AT_AT_CTLNBR. BusinessLicensePIN validates the
            // same input but writes it to a different field.
            fs.AT_AT_CTLNBR = controlNumberValue;

            var result = fs.Execute();
            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }


        /// <summary>
        /// Get the Business License PIN
        /// </summary>
        [HttpGet]
        [Route("BusinessLicensePIN/{controlNumber}")]
        public Result GetBusinessLicensePIN(string controlNumber)
        {
            dynamic fs = new FusionService("OLAPII20", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            List<string> valErrors = new List<string>();
            /*
             * Validation.
             * Build group of errors if exists to gain time.
             */
            // Control Number Validation
            // Do initial validation.
            string controlNumberValue = controlNumber;
            controlNumberValue = HttpUtility.UrlDecode(controlNumberValue);

            if (string.IsNullOrWhiteSpace(controlNumberValue))
            {
                valErrors.Add("controlNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(controlNumberValue) || (controlNumberValue.Length > 7) )
                {
                    valErrors.Add("controlNumber is invalid.  Must be numeric.  Max length is 7 digits.");
                }
                controlNumberValue = Helpers.FillZero(controlNumberValue, 7);
            }
            // End of Validation.
            if (valErrors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", valErrors.ToArray()) );
            }
            // The control number is validated exactly as in BusinessOwner2 but is stored in
            // AT_AT_CONTROL_HASH.
            fs.AT_AT_CONTROL_HASH = controlNumberValue;
            // AT_AT_SND0AMT is set to the constant "Y" on every call, independent of the request.
            fs.AT_AT_SND0AMT = "Y";

            var result = fs.Execute();
            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
        #endregion
    }
}
