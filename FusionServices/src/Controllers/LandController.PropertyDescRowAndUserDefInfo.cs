/*
 * Two Web API actions validate and normalize request input, pass it to a dynamically typed
 * FusionService created for a named program, and return that service's result. Each action creates
 * the service before authorizing and gathers every validation message into one list. If any check
 * fails, the action returns a single "8888" error result and does not call the service. Otherwise
 * it sets AT_AT_ properties on the dynamic object, calls Execute, and logs the response through
 * the class logger. The GET action reads route segments; the POST action reads form fields.
 */
using FusionServices.Models;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using System.ServiceModel.Configuration;
using System.Xml.Serialization;
using System.ServiceModel.Channels;
using System.Web.Http.Description;
using System.Web.Http.Controllers;
using System.ServiceModel;
using System.Net.Mail;
using IBM.Data.DB2.iSeries;
using System.Reflection;
using Newtonsoft.Json;

namespace FusionServices.Controllers {
    public partial class LandController : ApiController {

        #region Public Methods
        [HttpGet]
        [Route("GetPropertyDescRow/{locationID}/{year}/{recordNumber}")]
        public Result GetPropertyDescRow(string locationID, string year, string recordNumber) {
            // The object is dynamic, so the AT_AT_ property names assigned later are resolved only
            // at runtime and a misspelled name fails when the request runs, not at compile time.
            dynamic fusionService = new FusionService("LMAPI070F", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errors = new List<string>();

            string parmLocationId = locationID;
            // The route value is URL-decoded again here, before any check runs.
            parmLocationId = HttpUtility.UrlDecode(parmLocationId);
            if (string.IsNullOrWhiteSpace(parmLocationId)) {
                errors.Add("locationID is required.");
            } else {
                if (!Global.IsNumeric(parmLocationId) ||
                   parmLocationId.Length > 9) {
                    errors.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                // Helpers.FillZero widens the value to 9. It also runs after a failed check, which
                // does no harm because any error returns before the value is used.
                parmLocationId = Helpers.FillZero(parmLocationId, 9);
            }

            string parmYear = year;
            parmYear = HttpUtility.UrlDecode(parmYear);
            if (string.IsNullOrWhiteSpace(parmYear)) {
                // A blank year becomes the current four-digit year from the server's local clock
                // when IsPropertyYearRequired says so; otherwise an empty string is sent.
                if (IsPropertyYearRequired()) {
                    parmYear = DateTime.Now.ToString("yyyy");
                } else {
                    parmYear = "";
                }
            } else {
                // Of the three values in this action, only the year is trimmed before its numeric
                // check. Surrounding spaces on the location and record values are left to
                // Global.IsNumeric.
                parmYear = parmYear.Trim();
                if (!Global.IsNumeric(parmYear) ||
                   parmYear.Length > 4) {
                    errors.Add("year is invalid.  Max of 4 digits.");
                }
            }

            string parmRecordNumber = recordNumber;
            parmRecordNumber = HttpUtility.UrlDecode(parmRecordNumber);
            if (string.IsNullOrWhiteSpace(parmRecordNumber)) {
                errors.Add("recordNumber is required.");
            } else {
                if (!Global.IsNumeric(parmRecordNumber) ||
                   parmRecordNumber.Length > 9) {
                    errors.Add("recordNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                parmRecordNumber = Helpers.FillZero(parmRecordNumber, 9);
            }

            // All checks finish before this point so the caller sees every problem at once, e.g.
            // "locationID is required., recordNumber is required.".
            if (errors.Count > 0) {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            fusionService.AT_AT_LMLCID = parmLocationId;
            fusionService.AT_AT_DBRRNX = parmRecordNumber;
            fusionService.AT_AT_YEAR4 = parmYear;
            // The transaction type is fixed to "I" for every call from this action.
            fusionService.AT_AT_TRTYPE = "I";

            // The dynamic result is cast to Result here; the POST action instead returns it
            // uncast.
            var fusionServiceResponse = (Result)fusionService.Execute();
            Global.LogInfo(classLogger, ControllerContext, fusionServiceResponse);
            return fusionServiceResponse;
        }


        [HttpPost]
        [Route("UserDefInfo")]
        public Result PostUserDefInfo(FormDataCollection formData) {
            dynamic fusionService = new FusionService("LMAPI105F", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errors = new List<string>();

            // A missing form key becomes an empty string through ??, so the later checks treat it
            // the same as a blank value.
            string parmFunction = formData["function"] ?? "";
            parmFunction = HttpUtility.UrlDecode(parmFunction);
            if (string.IsNullOrWhiteSpace(parmFunction)) {
                parmFunction = "";
            } else {
                // Function is optional. It is upper-cased so "a" and "A" are equal, and any value
                // longer than one character is rejected.
                parmFunction = parmFunction.Trim().ToUpper();
                if (parmFunction.Length > 1) {
                    errors.Add("function is invalid.  Max of 1 char.");
                }
            }

            string parmLocationId = formData["locationID"] ?? "";
            parmLocationId = HttpUtility.UrlDecode(parmLocationId);
            // Unlike the GET action, this location ID is neither trimmed nor zero-padded; it is
            // sent as entered.
            if (string.IsNullOrWhiteSpace(parmLocationId)) {
                errors.Add("locationID is required.");
            } else if (!Global.IsNumeric(parmLocationId) ||
                       parmLocationId.Length > 9) {
                errors.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
            }

            string parmUserDefCode = formData["userDefCode"] ?? "";
            parmUserDefCode = HttpUtility.UrlDecode(parmUserDefCode);
            if (string.IsNullOrWhiteSpace(parmUserDefCode)) {
                errors.Add("userDefCode required.");
            } else {
                parmUserDefCode = parmUserDefCode.Trim().ToUpper();
                if (parmUserDefCode.Length > 4) {
                    errors.Add("userDefCode is invalid.  Max of 4 char.");
                }
            }

            string parmUserDefText = formData["userDefText"] ?? "";
            parmUserDefText = HttpUtility.UrlDecode(parmUserDefText);
            if (string.IsNullOrWhiteSpace(parmUserDefText)) {
                parmUserDefText = "";
            } else {
                parmUserDefText = parmUserDefText.Trim();
                // Long text is cut to 40 characters without an error, unlike the other fields,
                // which are rejected when too long.
                parmUserDefText = Helpers.Truncate(parmUserDefText, 40);
            }

            string parmUserDefDate = formData["userDefDate"] ?? "";
            string parmUserDefMonth = "";
            string parmUserDefDay = "";
            string parmUserDefYear = "";
            parmUserDefDate = HttpUtility.UrlDecode(parmUserDefDate);
            // When no combined date is given, separate userDefMonth, userDefDay and userDefYear
            // fields are used exactly as sent, without URL decoding or validation.
            if (string.IsNullOrWhiteSpace(parmUserDefDate)) {
                parmUserDefDate = "";

                parmUserDefMonth = formData["userDefMonth"] ?? "";
                parmUserDefDay = formData["userDefDay"] ?? "";
                parmUserDefYear = formData["userDefYear"] ?? "";
            } else {
                parmUserDefDate = parmUserDefDate.Trim();
                // The combined date must be exactly 6 characters and pass Global.IsValidMMddyy.
                // For example, "071523" splits into month "07", day "15" and year "23".
                if (!Global.IsValidMMddyy(parmUserDefDate) ||
                    parmUserDefDate.Length != 6) {
                    errors.Add("userDefDate is invalid.  Must be valid date in format: MMddyy");
                } else {
                    parmUserDefMonth = parmUserDefDate.Substring(0, 2);
                    parmUserDefDay = parmUserDefDate.Substring(2, 2);
                    parmUserDefYear = parmUserDefDate.Substring(4, 2);
                }
            }

            string parmSubCode = formData["subCode"] ?? "";
            parmSubCode = HttpUtility.UrlDecode(parmSubCode);
            if (string.IsNullOrWhiteSpace(parmSubCode)) {
                parmSubCode = "";
            } else {
                parmSubCode = parmSubCode.Trim().ToUpper();
                // Sub code is optional, upper-cased, and limited to 6 characters.
                if (parmSubCode.Length > 6) {
                    errors.Add("subCode is invalid.  Max of 6 char.");
                }
            }

            string parmUserDefNumber = formData["userDefNumber"] ?? "";
            parmUserDefNumber = HttpUtility.UrlDecode(parmUserDefNumber);
            if (string.IsNullOrWhiteSpace(parmUserDefNumber)) {
                // The number is optional, allows up to 13 numeric characters, and is sent without
                // padding or trimming.
                parmUserDefNumber = "";
            } else if (!Global.IsNumeric(parmUserDefNumber) ||
                       parmUserDefNumber.Length > 13) {
                errors.Add("userDefNumber is invalid.  Must be numeric.  Max length is 13 digits.");
            }

            if (errors.Count > 0) {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // Function, text, date parts, sub code and number may each be empty strings at this
            // point; only location ID and user-defined code are guaranteed non-blank.
            fusionService.AT_AT_FUNC = parmFunction;
            fusionService.AT_AT_LMLCID = parmLocationId;
            fusionService.AT_AT_LMMINC = parmUserDefCode;
            fusionService.AT_AT_LMMITX = parmUserDefText;
            fusionService.AT_AT_LMMIMM = parmUserDefMonth;
            fusionService.AT_AT_LMMIDD = parmUserDefDay;
            fusionService.AT_AT_LMMIYY = parmUserDefYear;
            fusionService.AT_AT_LMUDSC = parmSubCode;
            fusionService.AT_AT_LMUDNM = parmUserDefNumber;

            // No cast is applied, so the dynamic value is converted to Result only at the return
            // statement.
            var fusionServiceResponse = fusionService.Execute();
            Global.LogInfo(classLogger, ControllerContext, fusionServiceResponse);
            return fusionServiceResponse;
        }

        #endregion
    }
}
