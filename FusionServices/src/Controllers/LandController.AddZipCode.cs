/*
 * Handles a POST that adds a zip code. It reads six form fields, URL-decodes and trims each one,
 * then checks its length. Every problem is collected, and if there are any, a single error result
 * with code 8888 is returned. Otherwise the values are copied onto the back-office request and it
 * runs with transaction type W. If that call reports error code "0", the same request runs again
 * with type I, and the result of the last call is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web.Http;
using System.Web;
using PropertyInfo = System.Reflection.PropertyInfo;
using System.Reflection;
using System.Net.Mail;
using NLog;
using System.Web.Http.Description;
using System.Web.Configuration;

namespace FusionServices.Controllers
{
    public partial class LandController : ApiController
    {
        #region fields (including logger)
        /// <summary>
        /// Shared by every instance; Global.LogInfo uses it to log the first back-office result.
        /// </summary>
        private static readonly NLog.Logger classLogger = NLog.LogManager.GetCurrentClassLogger();
        #endregion

        #region public methods

        /// <summary>
        /// Adds a zip code to the land records system.
        /// </summary>
        /// <param name="formData">Posted form fields.</param>
        /// <returns>The result of the back-office call.</returns>
        [HttpPost,Route("AddZipCode")]
        public Result PostAddZipCode(FormDataCollection formData)
        {
            // Built before authorization. Because it is dynamic, the AT_AT_ fields assigned later
            // are resolved at run time.
            dynamic request = new FusionService("LMAPI055F", Request);

            //security check
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Errors are gathered rather than returned at once, so a caller sees every bad field
            // in one response.
            List<string> errors = new List<string>();

            //Parameter validation
            //zipCode is a mandatory parameter
            string zipCode = formData.Get("zipCode") ?? "";
            // Decoding happens before trimming, so an encoded value such as "%2012345%20" becomes
            // "12345". A value that is only whitespace ends up empty and triggers the required
            // error.
            zipCode = HttpUtility.UrlDecode(zipCode).Trim();
            if (string.IsNullOrWhiteSpace(zipCode))
            {
                errors.Add("zipCode required.");
            }
            else
            {
                // The length check counts characters after trimming. "123456789" (9) passes, while
                // "1234567890" (10) is rejected.
                zipCode = zipCode.Trim().ToUpper();
                if (zipCode.Length > 9)
                {
                    errors.Add("zipCode is invalid.  Max of 9 chars.");
                }
            }

            //city is an optional parameter
            string city = formData.Get("city") ?? "";
            city = HttpUtility.UrlDecode(city).Trim();
            if (string.IsNullOrWhiteSpace(city))
            {
                city = "";
            }
            else
            {
                city = city.Trim();
                city = Helpers.Truncate(city, 20);      //will truncate the parameter to 20 chars, no errors generated
            }

            //state is an optional parameter, max of 2 chars
            string state = formData.Get("state") ?? "";
            state = HttpUtility.UrlDecode(state).Trim();
            if (string.IsNullOrWhiteSpace(state))
            {
                state = "";
            }
            else
            {
                state = state.Trim();
                if (state.Length > 2)
                {
                    errors.Add("state is invalid.  Max of 2 chars.");
                }
                // A state that is too long is still upper-cased, but the error already recorded
                // stops it from being sent.
                state = state.ToUpper();
            }

            //wlkNumber is an optional parameter, max of 4 chars
            string wlkNumber = formData.Get("wlkNumber") ?? "";
            wlkNumber = HttpUtility.UrlDecode(wlkNumber).Trim();
            if (string.IsNullOrWhiteSpace(wlkNumber))
            {
                wlkNumber = "";
            }
            else
            {
                wlkNumber = wlkNumber.Trim();
                if (wlkNumber.Length > 4)
                {
                    errors.Add("wlkNumber is invalid.  Max of 4 chars.");
                }
            }

            //tapeID is an optional parameter, max of 1 char
            string tapeID = formData.Get("tapeID") ?? "";
            tapeID = HttpUtility.UrlDecode(tapeID).Trim();
            if (string.IsNullOrWhiteSpace(tapeID))
            {
                tapeID = "";
            }
            else
            {
                tapeID = tapeID.Trim();
                if (tapeID.Length > 1)
                {
                    errors.Add("tapeID is invalid.  Max of 1 chars.");
                }
            }

            //foreignFlag is an optional parameter, max of 1 char
            string foreignFlag = formData.Get("foreignFlag") ?? "";
            foreignFlag = HttpUtility.UrlDecode(foreignFlag).Trim();
            if (string.IsNullOrWhiteSpace(foreignFlag))
            {
                foreignFlag = "";
            }
            else
            {
                foreignFlag = foreignFlag.Trim();
                if (foreignFlag.Length > 1)
                {
                    errors.Add("foreignFlag is invalid.  Max of 1 chars.");
                }
            }

            // With an empty zipCode and state "ABC", the message is "zipCode required., state is
            // invalid.  Max of 2 chars."
            if (errors.Count > 0)
            {
                return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage", "Status" }, new string[] { "8888", string.Join(", ", errors.ToArray()), "Error" });
            }

            //parameter validation is complete, call the back-office program
            request.AT_AT_TRTYPE = "W";
            // Optional fields that were blank are sent as empty strings, never as null.
            request.AT_AT_LMZIP1 = zipCode;
            request.AT_AT_LMCITY = city;
            request.AT_AT_LMST = state;
            request.AT_AT_WLKNBR = wlkNumber;
            request.AT_AT_TAPIDN = tapeID;
            request.AT_AT_FORFLG = foreignFlag;
            Result call = request.Execute();

            Global.LogInfo(classLogger, this.ControllerContext, call);

            string errorCode = call.OutputParms["ErrorCode"].ToString();
            // Only the exact string "0" triggers the second call. Any other code returns the W
            // result unchanged.
            if ("0" == errorCode)
            {
                //success, call again with transaction type I
                request.AT_AT_TRTYPE = "I";
                call = request.Execute();
            }

            return call;
        }

        #endregion
    }
}
