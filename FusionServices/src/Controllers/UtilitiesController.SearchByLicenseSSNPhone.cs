/*
 * Three POST endpoints search utility accounts by driver's license, SSN or phone number. Each one
 * builds a dynamic FusionService call for a named program and calls FusionService.Authorize with
 * the request and the current method. It then reads and normalizes form fields, collecting every
 * validation message in one list. If any message exists, it returns FusionService.ErrorResult with
 * code "8888" and the messages joined by commas. Otherwise it sets the call's fields, executes it,
 * logs the result and returns it. License and SSN searches share program UTAPI097 with rows fixed
 * at "100" and active at "Y", while phone search uses UTAPI102 and lets callers choose both.
 */
namespace FusionServices.Controllers
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Net.Http.Formatting;
    using System.Reflection;
    using System.Web;
    using System.Web.Http;

    public partial class UtilitiesController: ApiController {
        // Search By drivers license
        [Route("v2/Naviline/Utilities/Search/ByDriversLicense"), HttpPost]
        public Result PostUtilitiesAccountSearchByLicense([FromBody] FormDataCollection formData) {
            dynamic api = new FusionService("UTAPI097", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            List<string> valErrs = new List<string>();

            // dl
            string dlVal = formData.Get("dl") ?? "";
            // "dl" takes precedence, and "driversLicense" is read only when "dl" is blank; only
            // that fallback value is URL-decoded.
            if (string.IsNullOrWhiteSpace(dlVal)) {
                dlVal = formData.Get("driversLicense") ?? "";
                dlVal = HttpUtility.UrlDecode(dlVal);
            }

            if (string.IsNullOrWhiteSpace(dlVal)) {
                valErrs.Add("driversLicense is required.");
            }
            else {
                // Only trailing whitespace is removed; the value is then upper-cased and passed to
                // Helpers.Truncate with 20, so "ab123 " is sent as "AB123".
                dlVal = dlVal.TrimEnd();
                dlVal = Helpers.Truncate(dlVal.ToUpper(), 20);
            }

            if (valErrs.Count > 0) {
                return FusionService.ErrorResult("8888", String.Join(", ", valErrs.ToArray()));
            }

            api.DLNUM = dlVal;
            api.RETURN = "100";
            api.ACTIVE = "Y";

            dynamic result = api.Execute();
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }

        // Search By ssn
        [Route("v2/Naviline/Utilities/Search/BySSN"), HttpPost]
        public Result PostUtilitiesAccountSearchBySSN([FromBody] FormDataCollection formData) {
            dynamic api = new FusionService("UTAPI097", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            List<String> valErrs = new List<string>();

            // ssn
            String ssnVal = formData.Get("ssn") ?? "";
            if (String.IsNullOrWhiteSpace(ssnVal)) {
                valErrs.Add("ssn is required.");
            }
            else {
                // Dashes are stripped before the length test, so "123-45-6789" becomes
                // "123456789", which has 9 characters and passes.
                ssnVal = ssnVal.Replace("-", "");
                ssnVal = ssnVal.TrimEnd();
                if (ssnVal.Length > 9) {
                    valErrs.Add("ssnVal is invalid.  Must be numeric.  Max length is 9 chars.");
                }
            }

            if (valErrs.Count > 0) {
                return FusionService.ErrorResult("8888", String.Join(", ", valErrs.ToArray()));
            }

            api.SSNUM = ssnVal;
            api.RETURN = "100";
            api.ACTIVE = "Y";

            dynamic result = api.Execute();
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }


        // Search By Phone Number
        [Route("v2/Naviline/Utilities/Search/ByPhone"), HttpPost]
        public Result PostUtilitiesAccountSearchByPhone([FromBody] FormDataCollection formData) {
            dynamic api = new FusionService("UTAPI102", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            List<String> valErrs = new List<string>();

            // areacode
            string areacodeVal = formData.Get("areaCode") ?? "";
            // Area code is optional, and an empty value after decoding and trimming is sent as is.
            areacodeVal = HttpUtility.UrlDecode(areacodeVal).TrimEnd();
            if (!String.IsNullOrEmpty(areacodeVal)) {
                if (!Global.IsNumeric(areacodeVal)) {
                    valErrs.Add("areaCode must be numeric.");
                }
                // Truncation runs even when the numeric check failed, but any error returns before
                // the value is used.
                areacodeVal = Helpers.Truncate(areacodeVal, 3);
            }

            // phone
            string phoneVal = formData.Get("phone") ?? "";
            phoneVal = HttpUtility.UrlDecode(phoneVal).TrimEnd();
            if (String.IsNullOrEmpty(phoneVal)){
                valErrs.Add("phone is required.");
            } 
            else {
                phoneVal = phoneVal.Replace("-", "");
                if (!Global.IsNumeric(phoneVal)) {
                    valErrs.Add("phone must be numeric.");
                }

                // if it's 10 chars, assume the first 3 are the areacode
                if (phoneVal.Length == 10) {
                    areacodeVal = phoneVal.Substring(0, 3);
                    phoneVal = phoneVal.Substring(3, 7);
                }

                // After any split, the phone value is passed to Helpers.Truncate with 7.
                phoneVal = Helpers.Truncate(phoneVal, 7);
            }

            // rows
            string rowVal = formData.Get("rows") ?? "100";
            rowVal = HttpUtility.UrlDecode(rowVal).Trim();
            if (String.IsNullOrWhiteSpace(rowVal)) {
                rowVal = "100";
            }
            else if (!Global.IsNumeric(rowVal) || rowVal.Length > 3) {
                valErrs.Add("rows is invalid.  Must be numeric. Max length is 3 digits.");
            }

            // active
            string isActive = formData.Get("active") ?? "Y";
            isActive = HttpUtility.UrlDecode(isActive).Trim();
            if (String.IsNullOrWhiteSpace(isActive)) {
                isActive = "Y";
            }
            else {
                // Helpers.Truncate is called with 1 and the result is upper-cased, so "yes"
                // becomes "Y" and "no" becomes "N", while "x" adds an error.
                isActive = Helpers.Truncate(isActive.Trim(), 1).ToUpper();
                if ("Y" != isActive && "N" != isActive) {
                    valErrs.Add("active is invalid.  Must be Y/N.");
                }
            }

            if (valErrs.Count > 0) {
                return FusionService.ErrorResult("8888", String.Join(", ", valErrs.ToArray()));
            }

            // Reaching here means every field passed validation, and each one is sent in its
            // normalized form.
            api.AREACD = areacodeVal;
            api.PHONE = phoneVal;
            api.RETURN = rowVal;
            api.ACTIVE = isActive;

            dynamic result = api.Execute();
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }
    }
}
