/*
 * Two POST/GET endpoints each build a dynamic FusionService for a fixed program name, authorize
 * the request against the current method, set named fields on that object, call Execute, log the
 * result and return it. The name search fills paging and ordering fields around a caller-supplied
 * name. The PIN check first collects validation errors for year, number and PIN, and only calls
 * Execute when none were found.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Http;

using static FusionServices.Global;

namespace FusionServices.Controllers
{
    public partial class PermitController : ApiController
    {

        // ---------------------------------------------------------------
        [HttpPost, Route("Application/Search/ByName")]
        public Result PostSearchByName([FromBody] PostPermitFormBody formData)
        {
            dynamic fusionService = new FusionService("K3APII30", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            string apgPartialName = formData.ownerName;
            // UrlDecode returns null for a null input, so an absent rows value falls back to
            // "050".
            string apgMaxRows = HttpUtility.UrlDecode(formData.rows) ?? "050";
            // Only the last three characters are kept, so "1000" becomes "000".
            if (apgMaxRows.Length > 3)
                apgMaxRows = apgMaxRows.Substring(apgMaxRows.Length - 3, 3);
            string apgReturnType = formData.returnType ?? "O";
            string apgActionCode = "I";
            string apgOrderBy = "7";

            // The blank check runs on the raw value, before URL decoding, and returns error code
            // 8888 without calling Execute.
            if (string.IsNullOrWhiteSpace(apgPartialName))
            {
                var err = "missing 'name' parameter in POST data";
                return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", err });
            }

            apgPartialName = HttpUtility.UrlDecode(apgPartialName);

            fusionService.RETTYP = apgReturnType;
            fusionService.NAMETPS = "";
            fusionService.ACTCDE = apgActionCode;
            fusionService.ORDER = apgOrderBy;
            // A "%" is appended to the decoded name, so "SMI" is sent as "SMI%".
            fusionService.SHRNAME = apgPartialName + "%";
            fusionService.ROWS = apgMaxRows;

            var spResult = fusionService.Execute();

            // The raw result is logged and then returned unchanged, including any error the
            // service produced.
            Global.LogInfo(classLogger, this.ControllerContext, spResult);

            return spResult;
        }

        
        // ---------------------------------------------------------------
        [HttpGet, Route("Application/Validate/{applicationYear}/{applicationNumber}/{applicationPin}")]
        // ---------------------------------------------------------------
        public Result GetValidateApplicationPIN(string applicationYear, string applicationNumber, string applicationPin)
        {
            dynamic fusionService = new FusionService("BPAPII33", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            // Errors are gathered rather than returned early, so one response can report problems
            // with all three route values.
            var errors = new List<string>();


            var apgAppYear = applicationYear.Trim();

            // Trimming happens before decoding, so an encoded space decodes to whitespace and is
            // then rejected by the blank check.
            apgAppYear = HttpUtility.UrlDecode(apgAppYear);

            if (string.IsNullOrWhiteSpace(apgAppYear))
                errors.Add("applicationYear is required.");
            else
            {
                // A longer year is cut to its last two characters, so "2024" becomes "24", rather
                // than being rejected.
                if (apgAppYear.Length > 2)
                {
                    var strlen = apgAppYear.Length;
                    apgAppYear = apgAppYear.Substring(strlen - 2, 2);
                }

                if (!IsNumeric(apgAppYear))
                    errors.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");

                // Padding runs even when the year was found invalid; the error list stops the call
                // before the value is used.
                apgAppYear = Helpers.FillZero(apgAppYear, 2);
            }

            var apgAppNumber = applicationNumber.Trim();

            apgAppNumber = HttpUtility.UrlDecode(apgAppNumber);

            if (string.IsNullOrWhiteSpace(apgAppNumber))
                errors.Add("applicationNumber is required.");
            else
            {
                // Unlike the year, the number is rejected when over eight characters, because the
                // length is checked before padding.
                if (!IsNumeric(apgAppNumber) || apgAppNumber.Length > 8)
                    errors.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");

                apgAppNumber = Helpers.FillZero(apgAppNumber, 8);
            }

            var apgAppPin = applicationPin.Trim();

            apgAppPin = HttpUtility.UrlDecode(apgAppPin);

            if (string.IsNullOrWhiteSpace(apgAppPin))
                errors.Add("applicationPin is required.");
            else
            {
                if (!IsNumeric(apgAppPin) || apgAppPin.Length > 10)
                    errors.Add("applicationPin is invalid.  Must be numeric.  Max length is 10 digits.");

                apgAppPin = Helpers.FillZero(apgAppPin, 10);
            }

            // Any error returns code 8888 with the messages joined by ", ", before any service
            // field is set.
            if (errors.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));

            fusionService.AT_AT_APPY = apgAppYear;
            fusionService.AT_AT_APP_HASH = apgAppNumber;
            fusionService.AT_AT_PPIN = apgAppPin;
            fusionService.AT_AT_TYPE = "V";
            fusionService.AT_AT_APPC = "K3";

            // This conversion is reached only when the year passed the numeric check.
            int iAppYear = Convert.ToInt32(apgAppYear);
            // Years 45 through 99 send "0" and all others send "1", so "87" gives "0" and "24"
            // gives "1".
            if (iAppYear >= 45 && iAppYear <=99)
                fusionService.AT_AT_APCC = "0";
            else
                fusionService.AT_AT_APCC = "1";

            var result = fusionService.Execute();

            Global.LogInfo(classLogger, this.ControllerContext, result);

                return result;
        }
    }
}
