using System.Net.Http.Formatting;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {
        [HttpGet]
        [Route("UpdateAddlCharges/{licenseYear}/{licenseNumber}")]
        public Result GetUpdateAddlCharges(string licenseYear, string licenseNumber)
        {
            // The service is built and authorization is checked before any input is read, so an
            // unauthorized caller gets no validation messages back.
            dynamic service = new FusionService("K6APII17", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            // QUALITY CONTROL    
            System.Collections.Generic.List<string> errors = new System.Collections.Generic.List<string>();

            string licyer = licenseYear.Trim();
            licyer = System.Web.HttpUtility.UrlDecode(licyer);
            if (System.String.IsNullOrWhiteSpace(licyer))
            {
                errors.Add("licenseYear is required.");
            }
            else
            {
                // In case caller sent 4 digit year instead of 2 digit year, truncate to last 2 digits.
                if (licyer.Length == 4)
                {
                    // Keeps only the last two characters, so "2024" becomes "24". Any other length
                    // goes on unchanged and is caught below if it is longer than 2.
                    int len = licyer.Length;
                    licyer = licyer.Substring(len - 2, 2);
                }

                // This runs after the 4-character cut, so a 4-digit year passes but 3 or 5
                // characters fail.
                if (!Global.IsNumeric(licyer) || licyer.Length > 2)
                {
                    errors.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // Pad left with zeros so string will be same length as Db field, even if not originally provided.
                licyer = Helpers.FillZero(licyer, 2);
            }

            // The number is not trimmed, unlike the year, so surrounding spaces make it fail the
            // numeric check.
            string licnbr = licenseNumber;
            licnbr = System.Web.HttpUtility.UrlDecode(licnbr);
            if (System.String.IsNullOrWhiteSpace(licnbr))
            {
                errors.Add("licenseNumber is required.");
            }
            else
            {
                // Padding still runs after a failed check, but the request returns early with
                // errors, so a bad padded value is never sent.
                if (!Global.IsNumeric(licnbr) || licnbr.Length > 8)
                {
                    errors.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                // Pad left with zeros so string will be same length as Db field, even if not originally provided.
                licnbr = Helpers.FillZero(licnbr, 8);
            }

            // Check for validation errors.
            if (errors.Count > 0)
            {
                // Every validation message is joined into one response, so the caller sees all
                // input problems at once.
                return FusionService.ErrorResult("8888", System.String.Join(", ", errors.ToArray()));
            }

            // SERVICE CALL
            service.AT_AT_LICYER = licyer;
            service.AT_AT_LICNBR = licnbr;
            // The host call happens only when every field passed validation. The year is always 2
            // characters and the number 8, e.g. "123" is sent as "00000123".
            dynamic result = service.Execute();

            // The result is logged whether or not the host reports success.
            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }


        [HttpGet]
        [Route("UpdateAddlCharges2/{licenseYear}/{licenseNumber}")]
        public Result GetUpdateAddlCharges2(string licenseYear, string licenseNumber)
        {
            // Unlike the other two endpoints, year and number reach the host as decoded from the
            // route, with no trimming, validation, truncation or zero padding.
            dynamic service = new FusionService("K6APII17A", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            service.LICYER = System.Web.HttpUtility.UrlDecode(licenseYear);
            service.LICNO = System.Web.HttpUtility.UrlDecode(licenseNumber);
            dynamic result = service.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }


        /// <summary>
        /// Update Gross Receipts for Occupational License.
        /// </summary>
        [HttpPost]
        [Route("RenewGrossReceipts")]
        public Result PostRenewGrossReceipts([FromBody]FormDataCollection formData)
        {
            dynamic service = new FusionService("K6APII17A", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            // QUALITY CONTROL    
            System.Collections.Generic.List<string> errors = new System.Collections.Generic.List<string>();

            // BindNew: Legal Bus Name
            string busName = formData.Get("businessName") ?? "";
            // Trimming happens after decoding, so encoded leading or trailing spaces are removed
            // too.
            busName = System.Web.HttpUtility.UrlDecode(busName).Trim();
            if (System.String.IsNullOrWhiteSpace(busName))
            {
                errors.Add("businessName is required.");
            }
            else
            {
                // Names longer than 50 characters are cut silently rather than rejected.
                busName = Helpers.Truncate(busName, 50);
            }

            // Bind: Lic Year
            string licyer = formData.Get("licenseYear") ?? "";
            // The year from the form is decoded, then trimmed, then cut, so " 2024 " becomes "24".
            licyer = System.Web.HttpUtility.UrlDecode(licyer).Trim();
            if (System.String.IsNullOrWhiteSpace(licyer))
            {
                errors.Add("licenseYear is required.");
            }
            else
            {
                // In case caller sent 4 digit year instead of 2 digit year, truncate to last 2 digits.
                if (licyer.Length == 4)
                {
                    int len = licyer.Length;
                    licyer = licyer.Substring(len - 2, 2);
                }

                if (!Global.IsNumeric(licyer) || licyer.Length > 2)
                {
                    errors.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // Pad left with zeros so string will be same length as Db field, even if not originally provided.
                licyer = Helpers.FillZero(licyer, 2);
            }

            // Bind: Lic Num
            string licnbr = formData.Get("licenseNumber") ?? "";
            licnbr = System.Web.HttpUtility.UrlDecode(licnbr);
            if (System.String.IsNullOrWhiteSpace(licnbr))
            {
                errors.Add("licenseNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(licnbr) || licnbr.Length > 8)
                {
                    errors.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                // Pad left with zeros so string will be same length as Db field, even if not originally provided.
                licnbr = Helpers.FillZero(licnbr, 8);
            }

            // Bind: license class
            string licClass = formData.Get("licenseClass") ?? "";
            // The class is only length-checked and is sent without padding, so its length varies
            // from 1 to 7.
            licClass = System.Web.HttpUtility.UrlDecode(licClass).Trim();
            if (System.String.IsNullOrWhiteSpace(licClass))
            {
                errors.Add("licenseClass is required.");
            }
            else if (licClass.Length > 7)
            {
                errors.Add("licenseClass is invalid.  Max length is 7 char.");
            }

            // Bind: Gross Receipts
            string grcpts = formData.Get("grossReceipts") ?? "";
            grcpts = System.Web.HttpUtility.UrlDecode(grcpts);
            if (System.String.IsNullOrWhiteSpace(grcpts))
            {
                errors.Add("grossReceipts is required.");
            }
            else
            {
                // A failed amount check does not stop the decimal removal and length checks below.
                // Both messages can be reported together.
                if (!Global.IsAmount(grcpts))
                {
                    errors.Add("grossReceipts is invalid.  Must be dollar amount. Ex. $12.34.   Max length is 11 digits.");
                }
                // The amount is sent as a digit string with no decimal point, padded to 11 digits.
                // For example "$12.34" becomes "00000001234", if the currency sign is removed.
                grcpts = Global.RemoveDecimal(grcpts);
                if (grcpts.Length > 11)
                {
                    // The length limit applies after the decimal point is removed, so it counts
                    // all digits, including the cents.
                    errors.Add("grossReceipts is invalid.  Max length is 11 digits.");
                }
                // Pad left with zeros so string will be same length as Db field, even if not originally provided.
                grcpts = Helpers.FillZero(grcpts, 11);
            }

            // Check for validation errors.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", System.String.Join(", ", errors.ToArray()));
            }

            // SERVICE CALL
            service.JOBNAM = busName;
            // The host fields here are named differently from K6APII17's (LICNO rather than
            // AT_AT_LICNBR), so the values must be bound to the names this service expects.
            service.LICYER = licyer;
            service.LICNO = licnbr;
            service.CLASS = licClass;
            service.GRCPTS = grcpts;
            dynamic result = service.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
    }
}
