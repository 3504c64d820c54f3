/*
 * Handles a POST that reads a location ID and a two-character type code from form data,
 * URL-decodes both and checks them. Any errors come back together as one error result with code
 * "8888". Otherwise the values go into fields of a dynamic FusionService, along with the function
 * code "D". The service is then executed, and its result is logged and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web.Http;
using System.Web;
using System.Web.Http.Controllers;
using System.Web.Http.Routing;
using HttpMethod = System.Web.Http.HttpGetAttribute;
using NLog;
using System.Security;

using System.Runtime.Serialization.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Security.Policy;




namespace FusionServices.Controllers
{
    public partial class LandController : ApiController
    {
        #region Logger info and Attributes




        #endregion

        #region Attributes

        [HttpPost]
        [Route("DeleteRelatedParty")]
        public Result PostDeleteRelatedParty(FormDataCollection formData)
        {


            dynamic service = new FusionService("LMAPI236F", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());


            // All validation messages are collected here, so a caller learns about every bad field
            // in one response.
            List<string> errors = new List<string>();


            // id required
            var locationID = formData.Get("locationID") ?? "";
            // Decoding happens before validation, so "%31%32" is checked as "12".
            locationID = System.Web.HttpUtility.UrlDecode(locationID);
            if (string.IsNullOrWhiteSpace(locationID))
            { errors.Add("locationID is required."); }
            else if (!Global.IsNumeric(locationID) || locationID.Length > 9)
            { errors.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits."); }

            // rp Type Code required
            var rpTypeCode = formData.Get("rpTypeCode") ?? "";
            rpTypeCode = System.Web.HttpUtility.UrlDecode(rpTypeCode);
            if (string.IsNullOrWhiteSpace(rpTypeCode))
            { errors.Add("rpTypeCode required."); }
            else
            {
                // The code is normalized before the length check, so " ab " becomes "AB" and
                // passes.
                rpTypeCode = rpTypeCode.Trim().ToUpper();

                if (rpTypeCode.Length > 2)
                { errors.Add("rpTypeCode is invalid.  Max of 2 char."); }
            }


            if (errors.Count > 0)
            {
                // If both fields are missing, the message reads "locationID is required.,
                // rpTypeCode required.".
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }


            service.AT_AT_FUNC = "D";
            service.AT_AT_AHAUCD = locationID;
            service.AT_AT_AHDQCD = rpTypeCode;
            // Because service is dynamic, these field names are bound only at run time.
            var result = service.Execute();
            // The result is logged and then returned unchanged.
            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }

        #endregion
    }
}
