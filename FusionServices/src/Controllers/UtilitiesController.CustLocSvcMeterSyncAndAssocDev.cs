/*
 * Three POST endpoints follow the same path: each one builds a dynamic FusionService for a program
 * code and authorizes the request. It then reads and URL-decodes form fields and gathers every
 * validation message in a list, so the caller sees all of the problems at once. If any message was
 * added, it returns ErrorResult "8888" with the messages joined by ", ", before any field is set
 * on the service. Otherwise it copies the values onto the service, runs Execute, logs the result
 * through Global.LogInfo and returns it.
 */
using System;
using System.Web.Http;
using FusionServices.Models;
using System.Net.Http.Formatting;
using System.Web;
using System.Collections.Generic;
using NLog;
using System.Reflection;

namespace FusionServices.Controllers
{
    public partial class UtilitiesController : ApiController
    {
        [HttpPost]
        [Route("v3/Naviline/Utilities/CustLocSvcInfo")]
        public Result PostCustLocSvcInfo(FormDataCollection formData) {
            dynamic service = new FusionService("UTAPI220C", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            List<string> validationErrors = new List<string>();

            // A missing customerId field is treated as "" and adds a validation message instead
            // of throwing; the same holds for locationId, type and function.
            var custId = (formData.Get("customerId") ?? "").Trim();
            // Decoding happens after trimming, so an encoded blank such as "%20" survives Trim,
            // decodes to " " and is then caught by the whitespace test below.
            custId = HttpUtility.UrlDecode(custId);
            if (string.IsNullOrWhiteSpace(custId)) {
                validationErrors.Add("customerId is required.");
            } else {
                // The length limit is checked on the decoded value, so an ID counts as too long if
                // it has more than nine characters after decoding.
                if (!custId.IsNumeric() || custId.Length > 9){
                    validationErrors.Add("customer ID is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                // FillZero with width 9 runs even when the check above has failed; the error
                // return before the service assignments keeps such a value from being sent.
                custId = Helpers.FillZero(custId, 9);  
            }

            var locationId = (formData.Get("locationId") ?? "").Trim();
            locationId = HttpUtility.UrlDecode(locationId);
            if (string.IsNullOrWhiteSpace(locationId))
            {
                validationErrors.Add("locationId is required.");
            }
            else {
                if (!locationId.IsNumeric() || locationId.Length > 9)
                {
                    validationErrors.Add("location ID is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                locationId = Helpers.FillZero(locationId, 9);
            }

            // serviceCode is neither trimmed nor required, and it may be null here if the field is
            // absent.
            var serviceCode = formData.Get("serviceCode");
            serviceCode = HttpUtility.UrlDecode(serviceCode);
            if (string.IsNullOrWhiteSpace(serviceCode)) {
                // A missing or blank code becomes two spaces. For example, null gives "" and then
                // "  ", and " " pads to "  ".
                serviceCode = (serviceCode ?? "").PadRight(2);
            } else if(serviceCode.Length > 2) {
                validationErrors.Add("serviceCode is invalid.  Max length is 2 characters.");
            }

            // Returning here, before any service.* assignment, means Execute is only reached with
            // input that passed every check above.
            if (validationErrors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ",validationErrors.ToArray()));
            }

            service.AT_AT_csid = custId; 
            service.AT_AT_lcid = locationId;
            service.AT_AT_svc = serviceCode;
           
            // Execute uses the values assigned just above; the same result object is logged and
            // returned unchanged.
            var result = service.Execute();
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
            return result;
        }

        [HttpPost]
        [Route("v3/Naviline/Utilities/MeterSync")]
        public Result PostMeterSync(FormDataCollection formData)
        {
            // Runs the meter sync program UTAPIMSYNC with a required one-character type and an
            // optional lastRec position.
            dynamic service = new FusionService("UTAPIMSYNC", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            List<string> validationErrors = new List<string>();

            var type = (formData.Get("type") ?? "").Trim();
            type = HttpUtility.UrlDecode(type);
            if (string.IsNullOrWhiteSpace(type))
            {
                validationErrors.Add("type is required.");
            } else if(type.Length > 1) {
                validationErrors.Add("type is invalid.  Max length is 1 digit.");
            }

            string lastRecVal = string.Empty;
            // lastRec is optional: when it is absent or empty, an empty string is sent rather than
            // a padded value.
            if (!string.IsNullOrEmpty(formData.Get("lastRec"))){
                lastRecVal = formData.Get("lastRec").Trim() ?? "";
                lastRecVal = HttpUtility.UrlDecode(lastRecVal);
                // A value that is blank only after decoding, such as "%20", is also sent as an
                // empty string.
                if (string.IsNullOrWhiteSpace(lastRecVal))
                {
                    lastRecVal = "";
                }
                else
                {
                    if (!lastRecVal.IsNumeric() || lastRecVal.Length > 9)
                    {
                        validationErrors.Add("lastRecVal is invalid.  Must be numeric.  Max length is 9 digits.");
                    }
                    // Padding to nine characters applies only to a non-blank lastRec.
                    lastRecVal = Helpers.FillZero(lastRecVal, 9);
                }
            } else{
                lastRecVal = "";
            }

            if (validationErrors.Count > 0) {
                return FusionService.ErrorResult("8888",  String.Join(", ", validationErrors.ToArray()));
            }

            service.type = type;
            service.LastRec = lastRecVal;

            var result = service.Execute();
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
            return result;
        }

        [HttpPost]
        [Route("v3/Naviline/Utilities/AssocDevMgmt")]
        public Result PostAssocDevMgmt(FormDataCollection formData)
        {
            // Manages associated devices on a meter through UTAPI553U. The function code decides
            // which device IDs are required: "C" and "D" need the old ID, and "C" and "A" need the
            // new ID.
            dynamic service = new FusionService("UTAPI553U", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            List<string> validationErrors = new List<string>();

            var function = (formData.Get("function") ?? "").Trim();
            function = HttpUtility.UrlDecode(function);
            if (string.IsNullOrWhiteSpace(function))
            {
                validationErrors.Add("function is required.");
            }
            else if (function.Length > 1)
            {
                validationErrors.Add("function is invalid.  Max length is 1 digit.");
            }

	        // Like function, a missing meterNumber or assocDevType is treated as "" and reported
	        // as required rather than throwing.
	        var meterNumber = (formData.Get("meterNumber") ?? "").Trim();
            meterNumber = HttpUtility.UrlDecode(meterNumber);
            if (string.IsNullOrWhiteSpace(meterNumber)) {
                validationErrors.Add("Meter Number is required.");
            } else if(meterNumber.Length > 12) {
                validationErrors.Add("meterNumberVal is invalid.  Max length is 12 digits.");
            }

            var assocDevType = (formData.Get("assocDevType") ?? "").Trim(); 
            assocDevType = HttpUtility.UrlDecode(assocDevType);
            if (string.IsNullOrWhiteSpace(assocDevType)) {
                validationErrors.Add("Associated Device Type is required.");
            } else if(assocDevType.Length > 2) {
                validationErrors.Add("Associated Device Type is invalid.  Max length is 2 digits.");
            }

            string oldAssocDevIDVal = string.Empty;
            // The presence check uses the raw field, so a whitespace-only value counts as present
            // and trims to an empty string. The function comparisons are case-sensitive, so "c"
            // does not trigger the requirement.
            if (string.IsNullOrEmpty(formData.Get("oldAssocDevID")))
            {
                if (function == "C" || function == "D")
                {
                    validationErrors.Add("Old Associated Device ID is required for change and delete.");
                }
            } else {
                oldAssocDevIDVal = formData.Get("oldAssocDevID").Trim();
                oldAssocDevIDVal = HttpUtility.UrlDecode(oldAssocDevIDVal);
                // Unlike the meter number, the old and new device IDs are not checked for
                // blankness after decoding; only their length is limited.
                if (oldAssocDevIDVal.Length > 12) {
                    validationErrors.Add("Old Associated Device ID is invalid.  Max length is 12 digits.");
                }
            }

            string newAssocDevIDVal = string.Empty;
            // Both old and new IDs are required for "C", so a change request with neither ID
            // reports two messages.
            if (string.IsNullOrEmpty(formData.Get("newAssocDevID")))
            {
                if (function == "C" || function == "A")
                {
                    validationErrors.Add("New Associated Device ID is required for change and add.");
                }
            }
            else
            {
                newAssocDevIDVal = formData.Get("newAssocDevID").Trim();
                newAssocDevIDVal = HttpUtility.UrlDecode(newAssocDevIDVal);
                if (newAssocDevIDVal.Length > 12)
                {
                    validationErrors.Add("New Associated Device ID is invalid.  Max length is 12 digits.");
                }
            }

            if (validationErrors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", validationErrors.ToArray()));
            }

            // The ID fields that were not supplied are still assigned, as empty strings, so the
            // service always receives all five values.
            service.Function = function;
            service.utmtr = meterNumber;
            service.Utadtp = assocDevType;
            service.AT_nadid = newAssocDevIDVal;
            service.AT_oadid = oldAssocDevIDVal;

            var result = service.Execute();
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
            return result;
        }
    }
}
