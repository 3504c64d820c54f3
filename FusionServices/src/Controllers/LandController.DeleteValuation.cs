/*
 * Handles a POST that deletes a land valuation. It reads four form fields, URL-decodes and
 * validates them, and answers with one "8888" error listing every problem found. Valid values are
 * set as parameters on a dynamic FusionService. A check call with function "C" runs first, and the
 * delete with function "D" is issued only when that check returns ErrorCode "0". A second check
 * then decides the ErrorCode reported back, and the final result is logged and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web.Http;
using System.Web;
using System.Data;
using System.Reflection;
using NLog;


namespace FusionServices.Controllers
{
    #region snippet1
    public partial class LandController : ApiController
    {
        [HttpPost]
        [Route("DeleteValuation")]
        public Result PostDeleteValuation(FormDataCollection formData)
        {
            // The service is dynamic, so the AT_AT_ parameter properties set below are resolved
            // only at run time.
            dynamic fusionService = new FusionService("LMAPI180F", this.Request);
            FusionService.Authorize(this.Request, System.Reflection.MethodBase.GetCurrentMethod());

            IList<string> validationErrMsgs = new List<string>();

            // http://localhost/Naviline/Land/DeleteValuation 
            // POST  locationID, valuationCode, valuationYear, century
            string locationID = formData.Get("locationID") ?? "";
            locationID = HttpUtility.UrlDecode(locationID);
            if (String.IsNullOrWhiteSpace(locationID))
            {
                validationErrMsgs.Add("locationID is required.");
            }
            else
            {
                if (!Global.IsNumeric(locationID) || locationID.Length > 9)
                {
                    validationErrMsgs.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                // Padding runs even after an invalid ID is recorded. That does no harm, because
                // any recorded error returns before the value is used.
                locationID = Helpers.FillZero(locationID, 9);
            }
            string valuationCode = formData.Get("valuationCode") ?? "";
            valuationCode = HttpUtility.UrlDecode(valuationCode);
            if (String.IsNullOrWhiteSpace(valuationCode))
            {
                validationErrMsgs.Add("valuationCode required.");
            }
            else
            {
                // Trimming and upper-casing happen before the length check, so " abcd " passes as
                // "ABCD".
                valuationCode = valuationCode.Trim().ToUpper();
                if (valuationCode.Length > 4)
                {
                    validationErrMsgs.Add("valuationCode is invalid.  Max of 4 char.");
                }
            }
            string valuationYear = formData.Get("valuationYear") ?? "";
            valuationYear = HttpUtility.UrlDecode(valuationYear);
            if (String.IsNullOrWhiteSpace(valuationYear))
            {
                DateTime dt = DateTime.Now;
                // A blank year defaults to the current year's last two digits, so a year ending in
                // 07 gives "07".
                valuationYear = dt.ToString("yy");
            }
            else
            {
                if (!Global.IsNumeric(valuationYear) || valuationYear.Length > 2)
                {
                    validationErrMsgs.Add("valuationYear is invalid.  Must be 2 decimal year");
                }
            }
            string century = formData.Get("century") ?? "";
            century = HttpUtility.UrlDecode(century);
            if (String.IsNullOrWhiteSpace(century))
            {
                // A blank century defaults to "1".
                century = "1";
            }
            else
            {
                if (!Global.IsNumeric(century) || century.Length > 1)
                {
                    validationErrMsgs.Add("century is invalid.  Max of 1 digit.");
                }
            }
            if (validationErrMsgs.Count > 0)
            {
                // All messages are joined with ", " so the caller sees every failed field at once.
                return FusionService.ErrorResult("8888", String.Join(", ", validationErrMsgs.ToArray()));
            }
            Result result = null;

            // LMAPI180: Delete
            fusionService.AT_AT_FUNC = "C";
            fusionService.AT_AT_ORDER = "5";
            fusionService.AT_AT_LMLCID = locationID;        // Z9
            fusionService.AT_AT_LMVLCD = valuationCode;     // 4A
            fusionService.AT_AT_LMVLYY = valuationYear;     // Z2
            fusionService.AT_AT_YYCENT = century;           // Z1
            Result checkResult = fusionService.Execute();
            // Only "0" from the check lets the delete run. Any other code returns the check result
            // unchanged.
            string errorCode = checkResult.OutputParms["ErrorCode"].ToString();
            if ("0" == errorCode)
            {
                fusionService.AT_AT_FUNC = "D";
                fusionService.AT_AT_ORDER = "5";
                result = fusionService.Execute();
                // The re-check reuses the location, code, year and century still set on the
                // service; only the function and order change.
                fusionService.AT_AT_FUNC = "C";
                fusionService.AT_AT_ORDER = "5";
                checkResult = fusionService.Execute();
                errorCode = checkResult.OutputParms["ErrorCode"].ToString();
                // When the re-check returns "1", the delete's output parameters are replaced by a
                // single ErrorCode of "0". Any other code leaves the delete's own result as
                // returned.
                if ("1" == errorCode)
                {
                    DataTable dtParms = new DataTable();
                    DataRow drParms = dtParms.NewRow();
                    dtParms.Columns.Add("ErrorCode");
                    drParms["ErrorCode"] = "0";
                    FusionResult parms = new FusionResult(drParms);
                    result.OutputParms = parms;
                }

            }
            else
            {
                result = checkResult;
            }
            // Logging runs on both paths, after the delete or after a failed first check, but not
            // on the validation-error return.
            Global.LogInfo(classLogger, this.ControllerContext, result);
            return result;
        }
    }
    #endregion
}
