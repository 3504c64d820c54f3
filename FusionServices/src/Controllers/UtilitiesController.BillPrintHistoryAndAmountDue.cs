/*
 * Exposes HTTP endpoints that check form or route input and then call a backing service through a
 * dynamic FusionService built with a fixed identifier string. Every endpoint follows the same
 * order: build the service object from the request, call FusionService.Authorize with the current
 * method, and collect every input problem into one list. If the list is non-empty, the endpoint
 * returns ErrorResult "8888"; otherwise it assigns the cleaned values as named properties, calls
 * Execute, logs the result and returns it. GetAmountDue and PostSearchAmountDue share a service
 * identifier; only the search form sets inputs on it.
 */
using NLog;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using System.Reflection;
using IBM.Data.DB2;

namespace FusionServices.Controllers
{
    public partial class UtilitiesController : ApiController
    {
        [HttpPost]
        [Route("v3/Naviline/Utilities/BillPrintHistory")]
        public Result PostBillPrintHistory([FromBody] FormDataCollection formData)
        {
            // The object is typed dynamic, so property names such as PLCSID below are bound at
            // runtime and not checked by the compiler; a misspelled name surfaces only when the
            // request runs.
            dynamic oFusionService = new FusionService("UTC2G025", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var objErrorList = new List<string>();

            // The camelCase key is read first, and the PascalCase key is consulted only when that
            // value is blank after URL decoding.
            string tempString = formData.Get("customerNumber") ?? "";
            tempString = HttpUtility.UrlDecode(tempString);
            if (String.IsNullOrWhiteSpace(tempString))
            {
                tempString = formData.Get("CustomerNumber") ?? "";
                tempString = HttpUtility.UrlDecode(tempString);
            }
            if (String.IsNullOrWhiteSpace(tempString))
            {
                // A missing customer number is recorded rather than returned at once, so a caller
                // sees every failing field in one response.
                objErrorList.Add("customerNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(tempString) || tempString.Length > 9)
                {
                    objErrorList.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                // Padding runs even after an invalid value has been recorded, but the non-empty
                // error list forces a return before the padded value reaches the service.
                tempString = Helpers.FillZero(tempString, 9);
            }
            string paddedCustomerId = tempString;

            // Location number goes through the same camelCase-then-PascalCase lookup, numeric and
            // 9-character checks, and width-9 FillZero as the customer number.
            tempString = formData.Get("locationNumber") ?? "";
            tempString = HttpUtility.UrlDecode(tempString);
            if (String.IsNullOrWhiteSpace(tempString))
            {
                tempString = formData.Get("LocationNumber") ?? "";
                tempString = HttpUtility.UrlDecode(tempString);
            }
            if (String.IsNullOrWhiteSpace(tempString))
            {
                objErrorList.Add("locationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(tempString) || tempString.Length > 9)
                {
                    objErrorList.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                tempString = Helpers.FillZero(tempString, 9);
            }
            string paddedLocationId = tempString;

            tempString = formData.Get("billDate") ?? "";
            tempString = HttpUtility.UrlDecode(tempString);
            // billDate is optional; a blank value raises no error and is forwarded unchanged,
            // while a non-blank one must pass the MMddyyyy check and fit in 8 characters.
            if (!String.IsNullOrWhiteSpace(tempString))
            {
                if (!Global.IsValidMMddyyyy(tempString) || tempString.Length > 8)
                {
                    objErrorList.Add("billDate is invalid.  Must be MMddyyyy.  Max length is 8 digits.");
                }
            }
            string billDate = tempString;

            if (objErrorList.Count > 0)
            {
                // Messages are joined with ", ", so a form missing both ids yields "customerNumber
                // is required., locationNumber is required.".
                return FusionService.ErrorResult("8888", String.Join(", ", objErrorList.ToArray()));
            }

            oFusionService.PLCSID = paddedCustomerId;
            oFusionService.PLLCID = paddedLocationId;
            oFusionService.PLBILDAT = billDate;

            var result = oFusionService.Execute();
            // The result is logged with the controller context before it is returned, whether it
            // reports success or failure.
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }

        [HttpGet]
        [Route("v3/Naviline/Utilities/AmountDue")]
        public Result GetAmountDue()
        {
            // No inputs are assigned before Execute, so this call runs the same service as
            // PostSearchAmountDue with none of its search fields set.
            dynamic oFusionService = new FusionService("CXAPII20", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var result = oFusionService.Execute();
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }

        [HttpPost]
        [Route("v3/Naviline/Utilities/SearchAmountDue")]
        public Result PostSearchAmountDue([FromBody] FormDataCollection formData)
        {
            dynamic oFusionService = new FusionService("CXAPII20", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var objErrorList = new List<string>();
            // Unlike the bill history form, every field here is optional and only the camelCase
            // key is read; blank input becomes an empty string, so the service gets "" rather than
            // whitespace.
            string lastCustomerId = formData.Get("customerNumber") ?? "";
            lastCustomerId = HttpUtility.UrlDecode(lastCustomerId);
            if (String.IsNullOrWhiteSpace(lastCustomerId))
            {
                lastCustomerId = "";
            }
            else
            {
                if (!Global.IsNumeric(lastCustomerId) || lastCustomerId.Length > 9)
                {
                    objErrorList.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                // Only a supplied customer number is padded to width 9; an empty one stays empty.
                lastCustomerId = Helpers.FillZero(lastCustomerId, 9);
            }
            string lastLocationId = formData.Get("locationNumber") ?? "";
            lastLocationId = HttpUtility.UrlDecode(lastLocationId);
            if (String.IsNullOrWhiteSpace(lastLocationId))
            {
                lastLocationId = "";
            }
            else
            {
                if (!Global.IsNumeric(lastLocationId) || lastLocationId.Length > 9)
                {
                    objErrorList.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                lastLocationId = Helpers.FillZero(lastLocationId, 9);
            }
            // rows is checked for being numeric and at most 9 characters but, unlike the ids, is
            // not padded.
            string rows = formData.Get("rows") ?? "";
            rows = HttpUtility.UrlDecode(rows);
            if (String.IsNullOrWhiteSpace(rows))
            {
                rows = "";
            }
            else if (!Global.IsNumeric(rows) || rows.Length > 9)
            {
                objErrorList.Add("rows is invalid.  Max length is 9 digits.");
            }

            // Any invalid optional field stops the call, even when the other fields are fine.
            if (objErrorList.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", objErrorList.ToArray()));
            }

            oFusionService.LASTCSID = lastCustomerId;
            oFusionService.LASTLCID = lastLocationId;
            oFusionService.ROWS = rows;

            var result = oFusionService.Execute();
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }

        [HttpGet]
        [Route("v2/Naviline/Utilities/{customerNumber}/{locationNumber}/service/{serviceCode}/meterNumber")]
        [Route("v3/Naviline/Utilities/{customerNumber}/{locationNumber}/service/{serviceCode}/meterNumber")]
        public Result GetMeterNumber(string customerNumber, string locationNumber, string serviceCode)
        {
            dynamic oFusionService = new FusionService("UTC2G007A", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var objErrorList = new List<string>();
            // Only the customer number is trimmed before decoding; the location number and service
            // code are decoded as received.
            string tempString = customerNumber.Trim();
            tempString = HttpUtility.UrlDecode(tempString);
            if (String.IsNullOrWhiteSpace(tempString))
            {
                objErrorList.Add("customerNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(tempString) || tempString.Length > 9)
                {
                    objErrorList.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                tempString = Helpers.FillZero(tempString, 9);
            }
            string paddedCustomerId = tempString;

            tempString = locationNumber;
            tempString = HttpUtility.UrlDecode(tempString);
            if (String.IsNullOrWhiteSpace(tempString))
            {
                objErrorList.Add("locationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(tempString) || tempString.Length > 9)
                {
                    objErrorList.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                tempString = Helpers.FillZero(tempString, 9);
            }
            string paddedLocationId = tempString;

            tempString = serviceCode;
            tempString = HttpUtility.UrlDecode(tempString);
            if (String.IsNullOrWhiteSpace(tempString))
            {
                objErrorList.Add("serviceCode is required.");
            }
            else
            {
                // The service code needs no numeric check, only a length of at most 2.
                if (tempString.Length > 2)
                {
                    objErrorList.Add("serviceCode is invalid.  Max length is 2 char.");
                }
                // Upper-casing means "wa" and "WA" reach the service as the same value.
                tempString = tempString.ToUpper();
            }
            string plantServiceCode = tempString;

            if (objErrorList.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", objErrorList.ToArray()));
            }

            // All three values are assigned only after validation passes, so the service never
            // sees a partly checked set.
            oFusionService.PLCSID = paddedCustomerId;
            oFusionService.PLLCID = paddedLocationId;
            oFusionService.PLSVC = plantServiceCode;

            var result = oFusionService.Execute();
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }

    }
}
