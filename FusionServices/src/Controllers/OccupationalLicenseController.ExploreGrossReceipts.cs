using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;
using System.Reflection;
using NLog;
using FusionServices.Controllers;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {

        // ExploreGrossReceipts
        [HttpPost]
        [Route("ExploreGrossReceipts")]
        public Result PostExploreGrossReceipts([FromBody]FormDataCollection formData)
        {
            // The service object is dynamic, so the parameter names set below are resolved only at
            // run time. A misspelled name compiles without error.
            dynamic svc = new FusionService("K6APII17A", Request);

            // must have the Authorization header set with "Bearer your-access-token"
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            List<string> errDescList = new List<string>();

            // businessName (50 max char) - Letters, Numbers, Whitespace, and return "X"
            // This code does not validate for only allowned chars.
            string businessName = formData.Get("businessName") ?? "";
            // Decoding then trimming means a value of only spaces or encoded spaces counts as not
            // provided.
            businessName = HttpUtility.UrlDecode(businessName).Trim();
            if (string.IsNullOrWhiteSpace(businessName) == true)  // Not provided
            {
                errDescList.Add("businessName is required.");
            }
            else  // provided
            {
                // Truncate at max length
                businessName = Helpers.Truncate(businessName, 50);
            }


            // licenseYear (2 digits.  Rightmost 2 digits if 4 digits)
            string licenseYear = "00";
            // licenseYear starts as the constant "00" and is never read from the form, so this
            // path always yields "00".
            licenseYear = HttpUtility.UrlDecode(licenseYear).Trim();
            if (string.IsNullOrWhiteSpace(licenseYear) == true)  // Not provided
            {
                licenseYear = "00";
            }
            else  // provided
            {
                // Reformat to key format
                if (licenseYear.Length == 4)  // right 2 digits if 4 digits provided
                {
                    // length holds the full length, so the substring takes the final two
                    // characters, e.g. "1234" becomes "34".
                    int length = licenseYear.Length;
                    licenseYear = licenseYear.Substring(length - 2, 2);
                }

                // Validate
                if (Global.IsNumeric(licenseYear) == false || licenseYear.Length > 2)
                {
                    errDescList.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                // Fill Left with '0'
                licenseYear = Helpers.FillZero(licenseYear, 2);
            }


            // licenseNumber (8 digits)
            string licenseNumber = "0";
            // licenseNumber is likewise a constant "0" and not taken from the form, so it always
            // reaches the service padded to "00000000".
            licenseNumber = HttpUtility.UrlDecode(licenseNumber);
            if (string.IsNullOrWhiteSpace(licenseNumber) == true)  // Not provided
            {
                licenseNumber = "0";
                licenseNumber = Helpers.FillZero(licenseNumber, 8);
            }
            else  // provided
            {
                // Validate
                if (Global.IsNumeric(licenseNumber) == false || licenseNumber.Length > 8)
                {
                    errDescList.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }

                // Fill Left with '0'
                licenseNumber = Helpers.FillZero(licenseNumber, 8);
            }


            // licenseClass (7)
            string licenseClass = formData.Get("licenseClass") ?? "";
            licenseClass = HttpUtility.UrlDecode(licenseClass).Trim();
            if (string.IsNullOrWhiteSpace(licenseClass) == true)  // Not provided
            {
                errDescList.Add("licenseClass is required.");
            }
            else if (licenseClass.Length > 7)  // provided
            {
                // validate for max length
                errDescList.Add("licenseClass is invalid.  Max length is 7 char.");
            }


            // grossReceipts (11) example "105.32"
            string grossReceipts = formData.Get("grossReceipts") ?? "";
            // Unlike the other fields, grossReceipts is not trimmed, so surrounding spaces reach
            // the amount check.
            grossReceipts = HttpUtility.UrlDecode(grossReceipts);
            if (string.IsNullOrWhiteSpace(grossReceipts) == true)  // Not provided
            {
                errDescList.Add("grossReceipts is required.");
            }
            else  // provided
            {
                // validate
                if (Global.IsAmount(grossReceipts) == false)
                {
                    errDescList.Add("grossReceipts is invalid.  Must be dollar amount. Ex. $12.34.   Max length is 11 digits.");
                }

                // Reformat to key format
                grossReceipts = Global.RemoveDecimal(grossReceipts);

                // validate for max length
                if (grossReceipts.Length > 11)
                {
                    errDescList.Add("grossReceipts is invalid.  Max length is 11 digits.");
                }

                // Fill Left with '0'
                grossReceipts = Helpers.FillZero(grossReceipts, 11);
            }


            // error met?
            if (errDescList.Count > 0)
            {
                // Every field is checked before this point so that one response lists all input
                // errors, joined with ", " under the single code "8888". The back-end program is
                // not called.
                return FusionService.ErrorResult("8888", String.Join(", ", errDescList.ToArray()));
            }

            // Set service parameters
            svc.JOBNAM = businessName;
            // Year, number and receipts are zero-padded to fixed widths because these values form
            // the key format the back-end expects.
            svc.LICYER = licenseYear;
            svc.LICNO = licenseNumber;
            svc.CLASS = licenseClass;
            svc.GRCPTS = grossReceipts;

            // Execute
            dynamic resultModel = svc.Execute();

            // Log
            Global.LogInfo(classLogger, base.ControllerContext, resultModel);

            // Return
            return resultModel;
        }



    }
}
