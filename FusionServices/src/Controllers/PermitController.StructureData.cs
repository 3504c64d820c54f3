/*
 * Exposes four Web API endpoints that each create a dynamic FusionService for a named program,
 * call FusionService.Authorize with the current method, check and normalize their inputs, copy
 * them onto AT_AT_ properties of the service and return the Result of Execute. The structure-data
 * and structure-info endpoints gather every validation message in a list and return one
 * ErrorResult with code 8888 joining them, so the service is not executed when any check fails.
 * The work-file endpoint returns on its first failed check, and the name-type-code endpoint takes
 * no input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers {
    public partial class PermitController : ApiController {

        [HttpPost]
        [Route("Application/StructureData")]
        public Result PostStructureData([FromBody] FormDataCollection formData) {
            // The service is created and authorization is requested before any form field is read,
            // so both happen even for requests that later fail validation.
            dynamic service = new FusionService("K3APII77", Request);
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());


            // Messages are collected rather than returned at once so the caller sees every bad
            // field in a single response.
            List<string> errors = new List<string>();


            // The null fallback means a missing field reaches UrlDecode and the whitespace check
            // as an empty string and is reported as required.
            string type = formData.Get("type") ?? "";
            type = System.Web.HttpUtility.UrlDecode(type);
            if (String.IsNullOrWhiteSpace(type)) {
                errors.Add("type is required.");
            }
            else if (type.Length > 1) {
                // Only a single character is accepted, checked after URL decoding.
                errors.Add("type is invalid.  Max length is 1 char.");
            }

            string sessionNumber = formData.Get("sessionNumber") ?? "";
            sessionNumber = System.Web.HttpUtility.UrlDecode(sessionNumber);
            if (String.IsNullOrWhiteSpace(sessionNumber)) {
                errors.Add("sessionNumber is required.");
            }
            else if (!Global.IsNumeric(sessionNumber) || sessionNumber.Length > 9) {
                errors.Add("sessionNumber is invalid.  Must be numeric, max of 9 digits.");
            }
            else {
                // Only a value that passed both the numeric and length checks reaches the fill
                // call, which is given '0' and a width of 9.
                sessionNumber = Helpers.FillLeft(sessionNumber, '0', 9);
            }

            string description = formData.Get("description") ?? "";
            description = System.Web.HttpUtility.UrlDecode(description);
            if (String.IsNullOrWhiteSpace(description)) {
                errors.Add("description is required.");
            }
            else {
                // An overlong description is not rejected; it is passed to Truncate with a limit
                // of 40 instead.
                description = Helpers.Truncate(description, 40);
            }

            string powerOnDate = formData.Get("powerOnDate") ?? "";
            powerOnDate = System.Web.HttpUtility.UrlDecode(powerOnDate);
            // powerOnDate is optional; a blank value skips both checks and is sent to the service
            // as an empty string.
            if (!String.IsNullOrWhiteSpace(powerOnDate)) {
                // The date format check runs first, and the length check also rejects anything
                // longer than 8 characters.
                if (!Global.IsValidMMddyyyy(powerOnDate) || powerOnDate.Length > 8) {
                    errors.Add("powerOnDate is invalid. Must be date format: MMddyyyy.  Max length is 8 chars.");
                }
            }

            string codeType = formData.Get("codeType") ?? "";
            codeType = System.Web.HttpUtility.UrlDecode(codeType);
            if (!String.IsNullOrWhiteSpace(codeType)) {
                if (codeType.Length > 4) {
                    errors.Add("codeType is invalid. Max length is 4 chars.");
                }
            }

            string codeData = formData.Get("codeData") ?? "";
            codeData = System.Web.HttpUtility.UrlDecode(codeData);
            if (!String.IsNullOrWhiteSpace(codeData)) {
                if (codeData.Length > 15) {
                    errors.Add("codeData is invalid. Max length is 15 chars.");
                }
            }

            string codeNumber = formData.Get("codeNumber") ?? "";
            codeNumber = System.Web.HttpUtility.UrlDecode(codeNumber);
            if (!String.IsNullOrWhiteSpace(codeNumber)) {
                if (!Global.IsNumeric(codeNumber) || codeNumber.Length > 9) {
                    errors.Add("codeNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                // The fill runs even when an error was just added, but the early return below
                // keeps that value from reaching the service.
                codeNumber = Helpers.FillZero(codeNumber, 9);
            }

            // All collected messages are joined with ", ", for example "type is required.,
            // description is required.".
            if (errors.Count > 0) {
                return FusionService.ErrorResult("8888", String.Join(", ", errors));
            }


            // Properties are set only after every check passed, so the service sees the decoded,
            // padded or truncated values.
            service.AT_AT_WSESS_HASH = sessionNumber;
            service.AT_AT_TYPE = type;
            service.AT_AT_STRDESC = description;
            service.AT_AT_PWRONDT = powerOnDate;
            service.AT_AT_CODETYPE = codeType;
            service.AT_AT_CODEDATA = codeData;
            service.AT_AT_CODENBR = codeNumber;

            var result = service.Execute();

            return result;            
        }


        [HttpGet]
        [Route("Application/WorkFileData/{sessionNumber}")]
        public Result GetWorkFileData(string sessionNumber) {
            // Unlike the POST endpoint, this one returns on the first failed check instead of
            // collecting messages.
            dynamic service = new FusionService("K3APII78", Request);
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());


            sessionNumber = System.Web.HttpUtility.UrlDecode(sessionNumber);
            if (String.IsNullOrWhiteSpace(sessionNumber)) {
                var msg = "sessionNumber is required";
                return FusionService.ErrorResult("8888", msg);
            }
            if (sessionNumber.Length > 9) {
                return FusionService.ErrorResult("8888", "sessionNumber is invalid.  Max of 9 chars");
            }


            // The session number is sent as decoded, with no numeric check or padding.
            service.AT_AT_WSESS_HASH = sessionNumber;
            var result = service.Execute();

            return result;
        }
        
        [HttpGet]
        [Route("Application/StructInfo/{applicationYear}/{applicationNumber}/{startNumber}/{startSequence}")]
        public Result GetStructureInfo(string applicationYear, string applicationNumber, string startNumber, string startSequence) {
            dynamic service = new FusionService("K3APII79", Request);
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());


            List<string> errors = new List<string>();

            // The route value is trimmed before URL decoding, so whitespace produced by decoding
            // is not removed.
            string appYear = applicationYear.Trim();
            appYear = System.Web.HttpUtility.UrlDecode(appYear);
            if (String.IsNullOrWhiteSpace(appYear)) {
                errors.Add("applicationYear is required.");
            }
            else {
                // Longer years keep their last two characters, for example "2024" has length 4 and
                // Substring(2, 2) yields "24".
                if (appYear.Length > 2) {
                    int i = appYear.Length;
                    appYear = appYear.Substring(i - 2, 2);
                }
                // The numeric check runs on the shortened value, so "2024" passes as "24".
                if (!Global.IsNumeric(appYear)) {
                    errors.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // The fill runs even after a numeric error, but the error return prevents its use.
                appYear = Helpers.FillZero(appYear, 2);
            }

            string appNbr = applicationNumber;
            appNbr = System.Web.HttpUtility.UrlDecode(appNbr);
            if (String.IsNullOrWhiteSpace(appNbr)) {
                errors.Add("applicationNumber is required.");
            }
            else {
                if (!Global.IsNumeric(appNbr) || appNbr.Length > 8) {
                    errors.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                // Padding to 8 happens after validation and only matters when no error was
                // recorded.
                appNbr = Helpers.FillZero(appNbr, 8);
            }

            string start = startNumber;
            start = System.Web.HttpUtility.UrlDecode(start);
            if (String.IsNullOrWhiteSpace(start)) {
                errors.Add("startNumber is required.");
            }
            else if (!Global.IsNumeric(start) || start.Length > 3) {
                // startNumber and startSequence are checked for up to 3 digits but are sent
                // without padding.
                errors.Add("startNumber is invalid.  Must be numeric.  Max length is 3 digits.");
            }

            string seq = startSequence;
            seq = System.Web.HttpUtility.UrlDecode(seq);
            if (String.IsNullOrWhiteSpace(seq)) {
                errors.Add("startSequence is required.");
            }
            else if (!Global.IsNumeric(seq) || seq.Length > 3) {
                errors.Add("startSequence is invalid.  Must be numeric.  Max length is 3 digits.");
            }

            if (errors.Count > 0) {
                return FusionService.ErrorResult("8888", String.Join(", ", errors));
            }

            service.AT_AT_APPYER = appYear;
            service.AT_AT_APPNBR = appNbr;
            service.AT_AT_STRNBR = start;
            service.AT_AT_STRSEQ = seq;

            var result = service.Execute();

            return result;
        }


        [HttpGet]
        [Route("Application/NameTypeCodes")]
        public Result GetNameTypeCodes() {
            dynamic service = new FusionService("K3APII80", Request);
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());


            // No input is read or validated; the service runs directly after authorization.
            var result = service.Execute();

            return result;
        }

    }
}
