/*
 * Handles a POST that searches related parties for a location. It reads locationID, function and
 * rpTypeCode from the form data, URL-decodes each and validates it. If any check fails it returns
 * one error result; otherwise it sets the values on a dynamic FusionService, runs Execute, logs
 * the result and returns it. Authorize is called before any field is read.
 */
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.ServiceModel;
using System.Web;
using System.Web.Http;
using static System.Net.Mime.MediaTypeNames;

namespace FusionServices.Controllers
{
    public partial class LandController : ApiController
    {
        private static bool initialized = false;

        [HttpPost, Route("SearchRelatedParty")]
        public Result PostSearchRelatedParty(FormDataCollection formData)
        {
            dynamic fusionService = new FusionService("LMAPI011F", Request);
            FusionService.Authorize(this.Request, System.Reflection.MethodInfo.GetCurrentMethod());
            List<String> errMsgs = new List<String>();

            string locationID = formData.Get("locationID") ?? "";
            locationID = HttpUtility.UrlDecode(locationID);
            // locationID must pass Global.IsNumeric and be at most 9 characters, so "123456789"
            // passes and "1234567890" fails.
            if (String.IsNullOrWhiteSpace(locationID))
            {
                errMsgs.Add("locationID is required.");
            }
            else if (!Global.IsNumeric(locationID) || locationID.Length > 9)
            {
                errMsgs.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
            }

            string function = formData.Get("function") ?? "";
            function = HttpUtility.UrlDecode(function);
            if (String.IsNullOrWhiteSpace(function))
            {
                errMsgs.Add("function required.");
            }
            else
            {
                // Trimming and upper-casing come before the length check, so " a " becomes "A" and
                // passes.
                function = function.Trim().ToUpper();
                if (function.Length > 1)
                {
                    errMsgs.Add("function is invalid.  Max of 1 char.");
                }
            }

            string rpTypeCode = formData.Get("rpTypeCode") ?? "";
            rpTypeCode = HttpUtility.UrlDecode(rpTypeCode);
            // rpTypeCode is optional: an empty value passes, and only more than two characters
            // after trimming is rejected.
            rpTypeCode = rpTypeCode.Trim().ToUpper();
            if (rpTypeCode.Length > 2)
            {
                errMsgs.Add("rpTypeCode is invalid.  Max of 2 char.");
            }

            // Errors are gathered rather than returned one at a time, so the message joins every
            // failure with ", ".
            if (errMsgs.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errMsgs.ToArray()));
            }

            // The fields are set on the dynamic service before Execute, and the transaction type
            // is always "I".
            fusionService.AT_AT_TRTYPE = "I";
            fusionService.AT_AT_FUNC = function;
            fusionService.AT_AT_LMLCID = locationID;
            fusionService.AT_AT_RELTYP = rpTypeCode;


            // Execute LMAPI011
            dynamic result = fusionService.Execute();

            Global.LogInfo(typeof(Global), classLogger, this.ControllerContext, result);
            return result;


        }
    }
}
