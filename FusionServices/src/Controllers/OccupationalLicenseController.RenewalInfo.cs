/*
 * Two GET endpoints read a license year and license number from the URL, plus a one-character
 * function code in the first. They validate and normalize these values, set them on a dynamic
 * FusionService model, run Execute and return the result. Each endpoint builds its model with its
 * own identifier and calls FusionService.Authorize with the current method before it validates
 * anything. Validation messages are collected so that a single error result can report every bad
 * parameter. The second endpoint repeats the first's checks but always sends "G" as the function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {
        [HttpGet]
        [Route("RenewalInfo3/{licenseYear}/{licenseNumber}/{function}")]
        public Result GetLicenseRenewalInfo3(string licenseYear, string licenseNumber, string function)
        {
            // The model is created up front, but its fields are set only after every check has
            // passed.
            dynamic model = new FusionService("K6APII09A", Request);
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());
            List<string> errors = new List<string>();
            string strLicenseYear = licenseYear.Trim();
            strLicenseYear = HttpUtility.UrlDecode(strLicenseYear);
            if (string.IsNullOrWhiteSpace(strLicenseYear))
            {
                errors.Add("licenseYear is required.");
            }
            else
            {
                // if a client passes 4-digit, just remove 1st two digits
                if (strLicenseYear.Length == 4)
                {
                    // This keeps the last two characters, so "2024" becomes "24". A 3-character
                    // value is left unchanged and then fails the length check below.
                    strLicenseYear = strLicenseYear.Substring(strLicenseYear.Length - 2, 2);
                }
                // The check runs on the shortened value, so only 1- or 2-character numeric years
                // get through.
                if (!Global.IsNumeric(strLicenseYear) || strLicenseYear.Length > 2)
                {
                    errors.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // Padding runs even when a check failed. That result is unused, because any error
                // returns before the model is touched.
                strLicenseYear = Helpers.FillZero(strLicenseYear, 2); // no decimals, so just pad left
            }
            string strLicenseNo = licenseNumber;
            strLicenseNo = HttpUtility.UrlDecode(strLicenseNo);
            if (string.IsNullOrWhiteSpace(strLicenseNo))
            {
                errors.Add("licenseNumber is required.");
            }
            else
            {
                // The number gets no Trim, unlike the year and the function.
                if (!Global.IsNumeric(strLicenseNo) || strLicenseNo.Length > 8)
                {
                    errors.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                // A valid number such as "1234" is padded to "00001234".
                strLicenseNo = Helpers.FillZero(strLicenseNo, 8); // no decimals, so just pad left
            }
            string strFunction = function;
            strFunction = HttpUtility.UrlDecode(strFunction).Trim();
            if (string.IsNullOrWhiteSpace(strFunction))
            {
                errors.Add("function is required.");
            }
            else
            {
                // The length is checked after Trim, so " g " counts as one character and then
                // becomes "G" through ToUpper.
                if (strFunction.Length > 1)
                {
                    errors.Add("function is invalid.  Max length is 1 char.");
                }
                strFunction = strFunction.ToUpper();
            }
            if (errors.Count > 0)
            {
                // The messages are joined with ", ", so a request with a missing year and a
                // 9-digit number gets both complaints in one "8888" result, and Execute is never
                // called.
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }
            model.AT_AT_LICYER = strLicenseYear;
            model.AT_AT_LICNO = strLicenseNo;
            model.AT_AT_FUNCTN = strFunction;
            var response = model.Execute();
            // The raw response is logged before it is cast to Result.
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, response);
            return (Result)response;


        }


        [HttpGet]
        [Route("RenewInfo/{licenseYear}/{licenseNumber}")]
        public Result GetRenewInfo(string licenseYear, string licenseNumber)
        {
            // This uses a different model identifier from GetLicenseRenewalInfo3, but the
            // validation steps below are identical.
            dynamic model = new FusionService("K6APII09B", Request);
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());
            List<string> errors = new List<string>();
            string strLicenseYear = licenseYear.Trim();
            strLicenseYear = HttpUtility.UrlDecode(strLicenseYear);
            if (string.IsNullOrWhiteSpace(strLicenseYear))
            {
                errors.Add("licenseYear is required.");
            }
            else
            {
                // if a client passes 4-digit, just remove 1st two digits
                if (strLicenseYear.Length == 4)
                {
                    strLicenseYear = strLicenseYear.Substring(strLicenseYear.Length - 2, 2);
                }
                if (!Global.IsNumeric(strLicenseYear) || strLicenseYear.Length > 2)
                {
                    errors.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                strLicenseYear = Helpers.FillZero(strLicenseYear, 2); // no decimals, so just pad left
            }
            string strLicenseNo = licenseNumber;
            strLicenseNo = HttpUtility.UrlDecode(strLicenseNo);
            if (string.IsNullOrWhiteSpace(strLicenseNo))
            {
                errors.Add("licenseNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(strLicenseNo) || strLicenseNo.Length > 8)
                {
                    errors.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                strLicenseNo = Helpers.FillZero(strLicenseNo, 8); // no decimals, so just pad left
            }
            if (errors.Count > 0)
            {
                // The same "8888" error path as the first endpoint: every message is joined, and
                // the model is never run.
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }
            model.AT_AT_LICYER = strLicenseYear;
            model.AT_AT_LICNO = strLicenseNo;
            model.AT_AT_FUNCTN = "G"; // Hard coded: only allowed function.
            var response = model.Execute();
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, response);
            return (Result)response;
        }
    }
}
