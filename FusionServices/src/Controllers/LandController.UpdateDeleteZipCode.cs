using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class LandController : ApiController
    {
        /// <summary>
        /// Methods to maintain LANA and LANZ zip code files.
        /// POST: /v7/Naviline/Land/UpdateZipCode"
        /// </summary>
        [HttpPost]
        [Route("UpdateZipCode")]
        public Result PostUpdateZipCode([FromBody] FormDataCollection formData)
        {
            FusionService fs = new FusionService("LMAPI055F", this.Request);

            // Authorize the request.
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());

            PostLandFormBody postLandFormBody = new PostLandFormBody();

            // Check for validation issues.
            List<string> errorMessages = Validate(formData, postLandFormBody);

            string zipCode = formData.Get("zipCode") ?? "";
            zipCode = HttpUtility.UrlDecode(zipCode).Trim();
            if (String.IsNullOrWhiteSpace(zipCode))
            {
                errorMessages.Add("zipCode required.");
            }
            else
            {
                // The zip is upper-cased before the length check and before it is sent, so "ab12"
                // and "AB12" address the same record.
                zipCode = zipCode.Trim().ToUpper();
                if (zipCode.Length > 9)
                {
                    errorMessages.Add("zipCode is invalid.  Max of 9 chars.");
                }
            }

            string city = formData.Get("city") ?? "";
            city = HttpUtility.UrlDecode(city).Trim();
            // Optional fields that are missing or only whitespace are sent as empty strings rather
            // than rejected.
            if (String.IsNullOrWhiteSpace(city))
            {
                city = "";
            }
            else
            {
                city = city.Trim();
                // City is never rejected for length; anything past 20 characters is cut off.
                city = Helpers.Truncate(city, 20);
            }

            string state = formData.Get("state") ?? "";
            state = HttpUtility.UrlDecode(state).Trim();
            if (String.IsNullOrWhiteSpace(state))
            {
                state = "";
            }
            else
            {
                state = state.Trim();
                // The length limits are 9 for zipCode, 2 for state, 4 for wlkNumber and 1 for
                // tapeID and foreignFlag; longer values are rejected, not truncated.
                if (state.Length > 2)
                {
                    errorMessages.Add("state is invalid.  Max of 2 chars.");
                }
            }

            string wlkNumber = formData.Get("wlkNumber") ?? "";
            wlkNumber = HttpUtility.UrlDecode(wlkNumber).Trim();
            if (String.IsNullOrWhiteSpace(wlkNumber))
            {
                wlkNumber = "";
            }
            else
            {
                wlkNumber = wlkNumber.Trim();
                if (wlkNumber.Length > 4)
                {
                    errorMessages.Add("wlkNumber is invalid.  Max of 4 chars.");
                }
            }

            string tapeID = formData.Get("tapeID") ?? "";
            tapeID = HttpUtility.UrlDecode(tapeID).Trim();
            if (String.IsNullOrWhiteSpace(tapeID))
            {
                tapeID = "";
            }
            else
            {
                tapeID = tapeID.Trim();
                if (tapeID.Length > 1)
                {
                    errorMessages.Add("tapeID is invalid.  Max of 1 chars.");
                }
            }

            string foreignFlag = formData.Get("foreignFlag") ?? "";
            foreignFlag = HttpUtility.UrlDecode(foreignFlag).Trim();
            if (String.IsNullOrWhiteSpace(foreignFlag))
            {
                foreignFlag = "";
            }
            else
            {
                foreignFlag = foreignFlag.Trim();
                if (foreignFlag.Length > 1)
                {
                    errorMessages.Add("foreignFlag is invalid.  Max of 1 chars.");
                }
            }

            // All messages are joined with ", " under ErrorCode "8888", e.g. "zipCode required.,
            // state is invalid.  Max of 2 chars.", and nothing is sent to the service.
            if (errorMessages.Count > 0)
            {
                return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage", "Status" }, new[] { "8888", String.Join(", ", errorMessages.ToArray()), "Error" });
            }

            // Set up the LANAAPI Profile.
            dynamic api = fs;
            // "U" selects the update transaction on the LMAPI055F profile; the insert below
            // switches it to "I".
            api.AT_AT_TRTYPE = "U";

            // Set the zip update parameters.
            api.AT_AT_LMZIP1 = zipCode;
            api.AT_AT_LMCITY = city;
            api.AT_AT_LMST = state;
            api.AT_AT_WLKNBR = wlkNumber;
            api.AT_AT_TAPIDN = tapeID;
            api.AT_AT_FORFLG = foreignFlag;

            // Send the update request to the web service.
            dynamic result = api.Execute();

            // Logs the update result before any insert, whether the update succeeded or not.
            Global.LogInfo(LandController.classLogger, this.ControllerContext, result);

            string errorCode = result.OutputParms["ErrorCode"].ToString();
            // The insert runs only when the update reports an ErrorCode other than "0", and it reuses the same
            // profile, so city, state, wlkNumber, tapeID and foreignFlag still hold the update's
            // values; only TRTYPE and the zip are set again.
            if ("0" != errorCode)
            {
                // Set the record did not previously exists flag by setting TRTYPE='I'
                api.AT_AT_TRTYPE = "I";

                // Set the zip record's data parameters.
                api.AT_AT_LMZIP1 = zipCode;

                // Send the the insert request to the web service.
                result = api.Execute();
            }

            // When the insert ran, this is its result, which replaces the update's and is not
            // logged; otherwise it is the update's result.
            return result;
        }

        /// <summary>
        /// Methods to maintain LANA and LANZ zip code files.
        /// POST: /v7/Naviline/Land/DeleteZipCode"
        /// </summary>
        [HttpPost]
        [Route("DeleteZipCode")]
        public Result PostDeleteZipCode([FromBody] FormDataCollection formData)
        {
            FusionService fs = new FusionService("LMAPI055F", this.Request);

            // Authorize the request.
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());

            // Check for validation issues.
            List<string> errorMessages = new List<string>();

            string zipCode = formData.Get("zipCode") ?? "";
            zipCode = HttpUtility.UrlDecode(zipCode).Trim();
            if (String.IsNullOrWhiteSpace(zipCode))
            {
                errorMessages.Add("zipCode required.");
            }
            else
            {
                zipCode = zipCode.Trim().ToUpper();
                if (zipCode.Length > 9)
                {
                    errorMessages.Add("zipCode is invalid.  Max of 9 chars.");
                }
            }

            // Delete validates only the zip, with the same trim, upper-casing and 9-character
            // limit as the update.
            if (errorMessages.Count > 0)
            {
                return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage", "Status" }, new[] { "8888", String.Join(", ", errorMessages.ToArray()), "Error" });
            }

            // Set up the LANAAPI Profile.
            dynamic api = fs;
            // "D" selects the delete transaction; only the zip code identifies the record.
            api.AT_AT_TRTYPE = "D";

            // Set the zip delete parameters.
            api.AT_AT_LMZIP1 = zipCode;

            // Send the delete request to the web service.
            Result result = api.Execute();

            // The delete result is logged and returned unchanged, including any error the service
            // reports.
            Global.LogInfo(LandController.classLogger, this.ControllerContext, result);

            return result;
        }
    }
}
