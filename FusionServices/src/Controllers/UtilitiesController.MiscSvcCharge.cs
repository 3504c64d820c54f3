/*
 * Handles a POST that submits a miscellaneous service charge through the "UTAPI400A"
 * FusionService. It reads five form fields, URL-decodes and checks each one, and collects every
 * problem instead of stopping at the first. Any failure returns one "8888" error result. Otherwise
 * the values are set on the dynamic service object, which is executed, and its result is logged
 * and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using System.Web.Http.Results;
using System.Reflection;
using NLog;

namespace FusionServices.Controllers
{
    public partial class UtilitiesController : ApiController
    {
        [HttpPost, Route("v3/Naviline/Utilities/MiscSvcCharge")]
        public Result PostMiscSvcCharge(FormDataCollection formData)
        {
            dynamic fs = new FusionService("UTAPI400A", base.Request);

            // Authorization is requested before any form input is read.
            FusionService.Authorize(base.Request,MethodInfo.GetCurrentMethod());

            //Validate input parameters
            List<string> validationMsgs = new List<string>();

            // A missing field becomes an empty string instead of null. Trimming happens before
            // decoding, so whitespace that only appears after decoding is kept.
            string customerIdString = (formData.Get("customerId") ?? string.Empty).Trim();
            customerIdString = HttpUtility.UrlDecode(customerIdString);


            if (string.IsNullOrWhiteSpace(customerIdString))
            {
                validationMsgs.Add("customerId is required.");
            }
            else
            {
                if (!Global.IsNumeric(customerIdString) || (customerIdString.Length > 9))
                {
                    validationMsgs.Add("customer ID is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                // Helpers.FillZero with width 9 runs even when the check above failed. That does
                // no harm, because any validation message ends the request before the value is
                // used.
                customerIdString = Helpers.FillZero(customerIdString, 9);
            }
            

            string locationIdString = (formData.Get("locationId") ?? string.Empty).Trim();
            locationIdString = HttpUtility.UrlDecode(locationIdString);


            if (string.IsNullOrWhiteSpace(locationIdString))
            {
                validationMsgs.Add("locationId is required.");
            }
            else
            {
                if (!Global.IsNumeric(locationIdString) || (locationIdString.Length > 9))
                {
                    validationMsgs.Add("location ID is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                locationIdString = (Helpers.FillZero(locationIdString, 9));
            }

            // This field is not null-coalesced or trimmed. A missing field stays null through
            // UrlDecode and is caught as required, and surrounding spaces count toward the
            // two-character limit.
            string serviceCode = (formData.Get("serviceCode"));
            serviceCode = HttpUtility.UrlDecode(serviceCode);


            if (string.IsNullOrWhiteSpace(serviceCode))
            {
                validationMsgs.Add("serviceCode is required.");
            }
            else if (serviceCode.Length > 2)
            {
                validationMsgs.Add("serviceCode is invalid.  Max length is 2 characters.");
            }

            string miscCode =(formData.Get("miscCode"));
            miscCode = HttpUtility.UrlDecode(miscCode);

            if (string.IsNullOrWhiteSpace(miscCode))
            {
                validationMsgs.Add("miscCode is required.");
                // Resetting to empty has no effect on the call, because a required-field message
                // always triggers the early return.
                miscCode = "";
            }
            else if (miscCode.Length > 2)
            {
                validationMsgs.Add("miscCode is invalid.  Max length is 2 characters.");
            }

            string transRefNo = (formData.Get("transRefNo") ?? string.Empty).Trim();
            transRefNo = HttpUtility.UrlDecode(transRefNo);


            if (string.IsNullOrWhiteSpace(transRefNo))
            {
                validationMsgs.Add("transRefNo is required.");
            }
            else
            {
                if (!Global.IsNumeric(transRefNo) || (transRefNo.Length > 9))
                {
                    validationMsgs.Add("transRefNo is invalid. Must be numeric. Max length is 9 digits.");
                }
                transRefNo = (Helpers.FillZero(transRefNo, 9));
            }

            // The messages are joined with ", ". For example, a missing customerId and serviceCode
            // gives "customerId is required., serviceCode is required."
            if (validationMsgs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", validationMsgs.ToArray()));
            }

            // These members are resolved on the dynamic object only at runtime, so a misspelled
            // name fails when the request runs, not when the code compiles.
            fs.AT_AT_csid = customerIdString;
            fs.AT_AT_lcid = locationIdString;
            fs.AT_AT_svc = serviceCode;
            fs.AT_AT_mscd = miscCode;   
            fs.AT_AT_reqnr = transRefNo; 
                
            var result = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
    }
}
