/*
 * Two Web API endpoints send zip code requests to the "LMAPI055F" transaction through a dynamic
 * FusionService object. The POST endpoint reads seven form fields, URL-decodes and trims each one,
 * and checks their lengths, collecting every failure in one list. If anything failed, it returns a
 * single error result with code 8888 and never executes the transaction. Otherwise it copies the
 * values onto the transaction's fields, executes it, logs the result and returns it. The GET
 * endpoint follows the same path for one zip code taken from the route, with the transaction type
 * fixed to "I".
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Results;
using System.Web;
using System.Web.Hosting;



namespace FusionServices.Controllers
{
    public partial class LandController : ApiController
    {
        /// <summary>
        /// v1/Naviline/Land/MaintainZipCode
        /// </summary>
        /// <param name="formData"></param>
        /// <returns></returns>
        [Route("MaintainZipCode")]
        [HttpPost]
        public Result PostMaintainZipCode(FormDataCollection formData)
        {
            // The transaction is dynamic, so the compiler does not check the field property names
            // assigned further down.
            dynamic tran = new FusionService("LMAPI055F", Request);

            // Authorization runs before any input is read, so an unauthorized caller gets no
            // validation feedback.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            List<string> validationResult = new List<string>();

            // A missing field becomes an empty string, so UrlDecode and Trim never receive null.
            string functionVal = formData.Get("function") ?? "";
            functionVal = HttpUtility.UrlDecode(functionVal).Trim();

            // function is the only required POST field; the other fields fall back to empty
            // strings.
            if (String.IsNullOrWhiteSpace(functionVal)) { validationResult.Add("function is required."); }
            else
            {
                functionVal = functionVal.Trim().ToUpper();
                // The length is checked after trimming, so " a " passes as "A".
                if (functionVal.Length > 1) { validationResult.Add("functionVal is invalid.  Max of 1 char."); }
            }

            string zipCode = formData.Get("zipCode") ?? "";
            zipCode = HttpUtility.UrlDecode(zipCode).Trim();

            if (String.IsNullOrWhiteSpace(zipCode)) { zipCode = ""; }
            else
            {
                zipCode = zipCode.Trim().ToUpper();
                // For example, "12345-6789" has 10 characters and is rejected, while "123456789"
                // passes.
                if (zipCode.Length > 9) { validationResult.Add("zipCode is invalid.  Max of 9 chars."); }
            }

            string city = formData.Get("city") ?? "";
            city = HttpUtility.UrlDecode(city).Trim();

            if (String.IsNullOrWhiteSpace(city)) { city = ""; }
            else
            {
                city = city.Trim();
                // City is shortened rather than reported, so an overlong city never produces a
                // validation error.
                city = Helpers.Truncate(city, 20);  //chop it off at 20 since the datafield length is 20.
            }

            string state = formData.Get("state") ?? "";
            state = HttpUtility.UrlDecode(state).Trim();

            if (String.IsNullOrWhiteSpace(state)) { state = ""; }
            else
            {
                state = state.Trim();
                if (state.Length > 2) { validationResult.Add("state is invalid.  Max of 2 chars."); }
                state = state.ToUpper();
            }

            string wlkNumber = formData.Get("wlkNumber") ?? "";
            wlkNumber = HttpUtility.UrlDecode(wlkNumber).Trim();

            if (String.IsNullOrWhiteSpace(wlkNumber)) { wlkNumber = ""; }
            else
            {
                wlkNumber = wlkNumber.Trim();
                // wlkNumber, tapeID and foreignFlag keep their original case, unlike function,
                // zipCode and state.
                if (wlkNumber.Length > 4) { validationResult.Add("wlkNumber is invalid.  Max of 4 chars."); }
            }

            string tapeID = formData.Get("tapeID") ?? "";
            tapeID = HttpUtility.UrlDecode(tapeID).Trim();

            if (String.IsNullOrWhiteSpace(tapeID)) { tapeID = ""; }
            else
            {
                tapeID = tapeID.Trim();
                if (tapeID.Length > 1) { validationResult.Add("tapeID is invalid.  Max of 1 chars."); }
            }

            string foreignFlag = formData.Get("foreignFlag") ?? "";
            foreignFlag = HttpUtility.UrlDecode(foreignFlag).Trim();

            if (String.IsNullOrWhiteSpace(foreignFlag)) { foreignFlag = ""; }
            else
            {
                foreignFlag = foreignFlag.Trim();
                if (foreignFlag.Length > 1) { validationResult.Add("foreignFlag is invalid.  Max of 1 chars."); }
            }

            // If we had a validation issue
            if (validationResult.Count > 0)
            {
                // Joining the messages with ", " lets the caller see every failed field in one
                // response, for example "function is required., state is invalid.  Max of 2
                // chars.".
                return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage", "Status" }, new[] { "8888", String.Join(", ", validationResult.ToArray()), "Error" });
            }

            // Optional fields left blank are still assigned, as empty strings.
            tran.AT_AT_TRTYPE = functionVal;
            tran.AT_AT_LMZIP1 = zipCode;
            tran.AT_AT_LMCITY = city;
            tran.AT_AT_LMST = state;
            tran.AT_AT_WLKNBR = wlkNumber;
            tran.AT_AT_TAPIDN = tapeID;
            tran.AT_AT_FORFLG = foreignFlag;

            // Whatever Execute returns is logged and passed back to the caller unchanged.
            var resultAlpha = tran.Execute();

            Global.LogInfo(classLogger, ControllerContext, resultAlpha);

            return resultAlpha;
        }


        [Route("GetZipCode/{zipCode}")]
        [HttpGet]
        public Result GetZipCode(string zipCode)
        {
            // get response from CICS
            dynamic tran = new FusionService("LMAPI055F", Request);

            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            List<string> validationResult = new List<string>();

            var zipCodeVal = zipCode;
            // The route value is decoded but not trimmed before the blank check; trimming happens
            // only in the else branch.
            zipCodeVal = HttpUtility.UrlDecode(zipCodeVal);

            if (String.IsNullOrWhiteSpace(zipCodeVal)) { validationResult.Add("zipCode required."); }
            else
            {
                zipCodeVal = zipCodeVal.Trim().ToUpper();
                if (zipCodeVal.Length > 9) { validationResult.Add("zipCode is invalid.  Max of 9 chars."); }
            }

            // If we had a validation issue
            if (validationResult.Count > 0)
            {
                // Unlike the POST error, this result has no Status column.
                return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage" }, new[] { "8888", String.Join(", ", validationResult.ToArray()) });
            }

            // Only the type and zip fields are set here, so the other transaction fields keep
            // whatever values the new service object starts with.
            tran.AT_AT_TRTYPE = "I";
            tran.AT_AT_LMZIP1 = zipCodeVal;

            var result = tran.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;

        }
    }
}
