/*
 * Two form-post actions maintain and query user-defined information on land locations, and both
 * follow the same path. Each authorizes the call, then reads and URL-decodes every field and
 * normalizes it by trimming, upper-casing or passing it through a helper. All validation failures
 * are collected, and only then are the values copied onto a dynamic FusionService command area and
 * executed. MaintainUserDefInfo drives LMAPI115F with several required keys, while UserDefInfoInq
 * drives LMAPI145F with only the location required. Any error returns one joined 8888 result
 * before a service field is set, and a successful result is logged and then returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web.Http;
using NLog;
using System.Web;

namespace FusionServices.Controllers
{
	public partial class LandController: ApiController
	{
        /// <summary>
        /// Builds the LMAPI115F request. The required fields are function, locationID, userDefCode
        /// and subCode. Text, date, application code and number are optional.
        /// </summary>
        [HttpPost, Route("MaintainUserDefInfo")]
        public Result PostMaintainUserDefInfo(FormDataCollection formData)
        {

            // The service is created first, but nothing is sent until Execute at the end, which is
            // reached only when every check below passes.
            dynamic service = new FusionService("LMAPI115F", Request); 
			FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

			// Every field is checked before the method returns, so a caller sees all problems at
			// once, joined with ", " in a single error result.
			List<string> errorList = new List<string>();


            //REQUEST PARAMETERS


            //function

            string function = formData.Get("function") ?? "";
            // Decoding happens before the blank check, so a value such as "%20" decodes to a space
            // and counts as missing.
            function = System.Web.HttpUtility.UrlDecode(function);
            if (string.IsNullOrWhiteSpace(function))
            {
                errorList.Add("function required.");
            }
            else
            {
                function = function.Trim().ToUpper();

                // Length is measured after trimming, so " a " passes as "A" while "AB" adds the
                // error.
                if (function.Length > (1))
                {
                    errorList.Add("function is invalid.  Max of 1 char.");
                }
            }


            //locationID

            string locationID = formData.Get("locationID") ?? "";
            locationID = System.Web.HttpUtility.UrlDecode(locationID);
            if (string.IsNullOrWhiteSpace(locationID))
            {
                errorList.Add("locationID is required.");
            }
            else
            {
                // For example, "12345" passes, while "12A" or a 10-digit value adds this error.
                if (!Global.IsNumeric(locationID) || locationID.Length > (9))
                {
                    errorList.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
                }


                // UserDefInfoInq applies the same Helpers.FillZero call with width 9, so both
                // programs receive the location in the same form.
                locationID = Helpers.FillZero(locationID, 9);
            }


            //userDefCode

            string userDefCode = formData.Get("userDefCode") ?? "";
            userDefCode = System.Web.HttpUtility.UrlDecode(userDefCode);
            if (string.IsNullOrWhiteSpace(userDefCode))
            {
                errorList.Add("userDefCode required.");
            }
            else
            {
                // The code is upper-cased before the 4-character limit is checked. userDefText
                // below keeps its case.
                userDefCode = userDefCode.Trim().ToUpper();

                if (userDefCode.Length > (4))
                {
                    errorList.Add("userDefCode is invalid.  Max of 4 char.");
                }
            }


            //userDefText

            string userDefText = formData.Get("userDefText") ?? "";
            userDefText = System.Web.HttpUtility.UrlDecode(userDefText);
            // This field is optional, and blank text is sent as an empty string. Long text is
            // passed through Helpers.Truncate with 40 and is not rejected for length.
            if (string.IsNullOrWhiteSpace(userDefText))
            {
                userDefText = "";
            }
            else
            {
                userDefText = userDefText.Trim();

                userDefText = Helpers.Truncate(userDefText, 40);
            }


            //userDefDate

            string userDefDate = formData.Get("userDefDate") ?? "";
            string userDefMonth;
            string userDefDay;
            string userDefYear;
            userDefDate = System.Web.HttpUtility.UrlDecode(userDefDate);
            // When no combined date is given, the month, day and year are taken as sent from the
            // separate userDefMonth, userDefDay and userDefYear fields, each defaulting to an
            // empty string.
            if (string.IsNullOrWhiteSpace(userDefDate))
            {
                userDefDate = "";
                userDefMonth = formData.Get("userDefMonth") ?? "";
                userDefDay = formData.Get("userDefDay") ?? "";
                userDefYear = formData.Get("userDefYear") ?? "";
            }
            else
            {
                userDefDate = userDefDate.Trim();

                // Both IsValidMMddyy and the 6-character limit must pass. On failure the three
                // parts are blanked so that all of them are assigned before the service fields are
                // set.
                if (!Global.IsValidMMddyy(userDefDate) || userDefDate.Length > (6))
                {
                    errorList.Add("userDefDate is invalid.  Must be valid date in format: MMddyy");
                    userDefMonth = "";
                    userDefDay = "";
                    userDefYear = "";
                }
                else
                {
                    // Splits the MMddyy string by position: characters 0–1 are the month, 2–3 the
                    // day and 4–5 the two-digit year.
                    userDefMonth = userDefDate.Substring(0, 2);
                    userDefDay = userDefDate.Substring(2, 2);
                    userDefYear = userDefDate.Substring(4, 2);
                }
            }


            //applCode

            string applCode = formData.Get("applCode") ?? "";
            applCode = System.Web.HttpUtility.UrlDecode(applCode);
            // applCode is optional and is sent as an empty string when blank. When given, it is
            // upper-cased and limited to 2 characters.
            if (string.IsNullOrWhiteSpace(applCode))
            {
                applCode = "";
            }
            else
            {
                applCode = applCode.Trim().ToUpper();

                if (applCode.Length > (2))
                {
                    errorList.Add("applCode is invalid.  Max of 2 char.");
                }
            }


            //subCode

            string subCode = formData.Get("subCode") ?? "";
            subCode = System.Web.HttpUtility.UrlDecode(subCode);
            // subCode is required, upper-cased and limited to 6 characters. It is sent as
            // AT_AT_LMUDSC.
            if (string.IsNullOrWhiteSpace(subCode))
            {
                errorList.Add("subCode required.");
            }
            else
            {
                subCode = subCode.Trim().ToUpper();

                if (subCode.Length > (6))
                {
                    errorList.Add("subCode is invalid.  Max of 6 char.");
                }
            }


            //userDefNumber

            string userDefNumber = formData.Get("userDefNumber") ?? "";
            userDefNumber = System.Web.HttpUtility.UrlDecode(userDefNumber);
            // The number is optional and may have up to 13 digits. A blank value becomes an empty
            // string.
            if (string.IsNullOrWhiteSpace(userDefNumber))
            {
                userDefNumber = "";
            }
            else if (!Global.IsNumeric(userDefNumber) || userDefNumber.Length > (13))
            {
                errorList.Add("userDefNumber is invalid.  Must be numeric.  Max length is 13 digits.");
            }


            //DYNAMIC COMMAREA

            if (errorList.Count > 0)
            {
                // For example, a missing function and subCode give "function required., subCode
                // required." with code 8888, and the service is never executed.
                return FusionService.ErrorResult("8888", string.Join(", ", errorList.ToArray()));
            }


            // This point is reached only with an empty error list. Each AT_AT_ name is set through
            // the dynamic service object, so a misspelled name still compiles and fails only at
            // run time.
            service.AT_AT_FUNC = function;
            service.AT_AT_LMLCID = locationID;
            service.AT_AT_LMMINC = userDefCode;
            service.AT_AT_LMMITX = userDefText;
            service.AT_AT_LMMIMM = userDefMonth;
            service.AT_AT_LMMIDD = userDefDay;
            service.AT_AT_LMMIYY = userDefYear;
            service.AT_AT_LMMIAP = applCode;
            service.AT_AT_LMUDSC = subCode;
            service.AT_AT_LMUDNM = userDefNumber;


            //EXECUTE

            var result = service.Execute();


            //RESPONSE

            Global.LogInfo(classLogger, this.ControllerContext, result);

            // The executed result is logged through Global.LogInfo with the controller context and
            // returned unchanged.
            return result;
        }


        /// <summary>
        /// This is the inquiry counterpart. Function, order, userDefCode and masterParcelCode are
        /// optional and default to empty strings, and locationID is the only required field.
        /// </summary>
        [HttpPost, Route("UserDefInfoInq")]
        public Result PostUserDefInfoInq(FormDataCollection formData)
        {

            // Uses the LMAPI145F program and otherwise keeps the same create, authorize, validate,
            // execute order as the maintenance action above.
            dynamic service = new FusionService("LMAPI145F", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errorList = new List<string>();


            //REQUEST PARAMETERS


            //function

            string function = formData.Get("function") ?? "";
            function = System.Web.HttpUtility.UrlDecode(function);
            if (string.IsNullOrWhiteSpace(function))
            {
                function = "";
            }
            else
            {
                function = function.Trim().ToUpper();

                if (function.Length > (1))
                {
                    errorList.Add("function is invalid.  Max of 1 char.");
                }
            }


            //order

            string order = formData.Get("order") ?? "";
            order = System.Web.HttpUtility.UrlDecode(order);
            if (string.IsNullOrWhiteSpace(order))
            {
                order = "";
            }
            else
            {
                order = order.Trim().ToUpper();

                // order follows the same 1-character, upper-cased rule as function above.
                if (order.Length > (1))
                {
                    errorList.Add("order is invalid.  Max of 1 char.");
                }
            }


            //locationID

            string locationID = formData.Get("locationID") ?? "";
            locationID = System.Web.HttpUtility.UrlDecode(locationID);
            if (string.IsNullOrWhiteSpace(locationID))
            {
                errorList.Add("locationID is required.");
            }
            else
            {
                if (!Global.IsNumeric(locationID) || locationID.Length > (9))
                {
                    errorList.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
                }


                locationID = Helpers.FillZero(locationID, 9);
            }


            //userDefCode

            string userDefCode = formData.Get("userDefCode") ?? "";
            userDefCode = System.Web.HttpUtility.UrlDecode(userDefCode);
            if (string.IsNullOrWhiteSpace(userDefCode))
            {
                userDefCode = "";
            }
            else
            {
                userDefCode = userDefCode.Trim().ToUpper();

                if (userDefCode.Length > (4))
                {
                    errorList.Add("userDefCode is invalid.  Max of 4 char.");
                }
            }


            //masterParcelCode

            string masterParcelCode = formData.Get("masterParcelCode") ?? "";
            masterParcelCode = System.Web.HttpUtility.UrlDecode(masterParcelCode);
            if (string.IsNullOrWhiteSpace(masterParcelCode))
            {
                masterParcelCode = "";
            }
            else
            {
                masterParcelCode = masterParcelCode.Trim().ToUpper();

                // masterParcelCode is the longest key in this file at up to 10 characters. It is
                // sent as AT_AT_LMDOCN.
                if (masterParcelCode.Length > (10))
                {
                    errorList.Add("masterParcelCode is invalid.  Max of 10 char.");
                }
            }


            //DYNAMIC COMMAREA

            if (errorList.Count > 0)
            {
                // As in the maintenance action, any validation failure returns code 8888 with all
                // messages joined, before any AT_AT_ field is set.
                return FusionService.ErrorResult("8888", string.Join(", ", errorList.ToArray()));
            }


            service.AT_AT_FUNC = function;
            service.AT_AT_ORDER = order;
            service.AT_AT_LMLCID = locationID;
            service.AT_AT_LMMINC = userDefCode;
            service.AT_AT_LMDOCN = masterParcelCode;


            //EXECUTE

            var result = service.Execute();


            //RESPONSE

            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }


    }
}
