/*
 * Exposes two POST endpoints that check URL-encoded form fields and pass them to backend Fusion
 * programs: one closes or re-dates a single purchase order line, and the other lists purchase
 * orders by vendor, request number and date ranges. Both methods follow the same path: create a
 * dynamic FusionService for their program name, authorize the current method, then read and decode
 * each field and collect every validation message. If any message exists, they stop with one error
 * result. Only when all fields pass are the values set as i_ properties on the service and Execute
 * called. The status is then logged through the class logger and returned cast to Result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using NLog;
using System.Reflection;

namespace FusionServices.Controllers
{
    public partial class PurchasingInventoryController : ApiController
    {
        #region Cancel PO Line Item
        /**
         * ====================================
         * CANCEL PO LINE ITEM
         * PATH: /Naviline/ProductInventory/CancelPOLineItem
         * Remove PO Line item.
         * Request body parameters:
         * - action: C or E
         *   - C = Close Line item
         *   - E = Edit cancel date from PO
         * - poNumber:  PO number
         * - poLineNumber: PO line number 
         * ====================================
         **/

        [HttpPost]
        [Route("CancelPOLineItem")]
        public Result PostCancelPOLineItem(FormDataCollection formData)
        {
            // The service object is built and the caller authorized before any form field is read,
            // so that order does not depend on the body contents.
            dynamic service = new FusionService("PIFUS_PO03", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            // Errors are collected instead of returned one at a time, so a caller sending several
            // bad fields gets all messages in one response, joined by commas.
            var validationErrors = new List<String>();

            // action
            var action = formData.Get("action") ?? "C";
            // A missing action defaults to C before decoding, but an action sent as empty or blank
            // still fails the required check below. Only its length is checked, so any single
            // character reaches the service.
            action = HttpUtility.UrlDecode(action);
            if (String.IsNullOrWhiteSpace(action))
            {
                validationErrors.Add("action is required.");
            }
            else if (action.Length > 1)
            {
                validationErrors.Add("action is invalid.  Must be 1 char.");
            }

            // poNumber 
            var poNumber = formData.Get("poNumber");
            poNumber = HttpUtility.UrlDecode(poNumber);
            if (String.IsNullOrWhiteSpace(poNumber))
            {
                validationErrors.Add("poNumber is required.");
            }
            else
            {
                // The length limit is checked on the raw value, before FillZero runs. A
                // seven-character number is flagged here and still passed to FillZero, but the
                // error return below keeps it from reaching the service.
                if (poNumber.Length > 6)
                {
                    validationErrors.Add("poNumber is invalid.  Must be 6 chars or less.");
                }

                // Helpers.FillZero is given width 6 here, and its result is what is assigned to
                // i_ponbr.
                poNumber = Helpers.FillZero(poNumber, 6);
            }

            // poLineNumber
            var poLineNumber = formData.Get("poLineNumber");
            poLineNumber = HttpUtility.UrlDecode(poLineNumber);
            if (String.IsNullOrWhiteSpace(poLineNumber))
            {
                validationErrors.Add("poLineNumber is required.");
            }
            else
            {
                if (poLineNumber.Length > 3)
                {
                    validationErrors.Add("poLineNumber is invalid.  Must be 3 chars or less.");
                }

                // Line numbers get the same treatment at width 3 before being assigned to
                // i_line_HASH.
                poLineNumber = Helpers.FillZero(poLineNumber, 3);
            }

            if (validationErrors.Count > 0)
            {
                // 8888 is the validation error code used by both endpoints; on this path the
                // service is never executed.
                return FusionService.ErrorResult("8888", String.Join(", ", validationErrors.ToArray()));
            }

            service.i_action = action;
            service.i_ponbr = poNumber;
            service.i_line_HASH = poLineNumber;

            // Execute runs the backend program with the three inputs set above. Its dynamic result
            // is logged and then cast to Result, so the cast fails at run time if it is any other
            // type.
            var status = service.Execute();

            Global.LogInfo(classLogger, ControllerContext, status);

            return (Result)status;
        }
        #endregion


        #region Search POs
        /**
         * ====================================
         * POST SEARCH POS
         * PATH: /Naviline/ProductInventory/SearchPOs
         * PIFS008 List Purchase Orders Request Service
         * Post data:
         * - vendorNumber:  <optional> Vendor number 
         * - reqNumber: <optional> Request number 
         * - issueDateFrom: <optional> Date range for PO Issue date. Format is MMDDYY.
         * - issueDateTo:  <optional> Date range for PO issue date.
         * - editDateFrom: <optional> Date range for edit date of PO. Format is MMDDYY.
         * - editDateTo: <optional> Date range for edit date of PO.
         * ====================================
         **/

        [HttpPost]
        [Route("SearchPOs")]
        public Result PostSearchPOs(FormDataCollection formData)
        {
            dynamic service = new FusionService("PIFS008", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            var validationErrors = new List<String>();

            // vendorNumber
            var vendorNumber = formData.Get("vendorNumber") ?? "";
            // Absent optional fields become empty strings, so UrlDecode and the Length checks
            // never receive null.
            vendorNumber = HttpUtility.UrlDecode(vendorNumber);
            if (vendorNumber.Length > 7) {
                validationErrors.Add("vendorNumber is invalid.  Must be 7 chars or less.");
            }
            // FillZero is applied only to supplied values, so an omitted vendor stays empty and is
            // sent to the service as an empty string.
            if (vendorNumber != "") {
                vendorNumber = Helpers.FillZero(vendorNumber, 7);
            }

            // reqNumber
            var reqNumber = formData.Get("reqNumber") ?? "";
            reqNumber = HttpUtility.UrlDecode(reqNumber);
            if (reqNumber.Length > 10)
            {
                validationErrors.Add("reqNumber is invalid.  Must be 10 chars or less.");
            }
            if (reqNumber != "")
            {
                reqNumber = Helpers.FillZero(reqNumber, 10);
            }

            // issueDateFrom
            var issueDateFrom = formData.Get("issueDateFrom") ?? "";
            issueDateFrom = HttpUtility.UrlDecode(issueDateFrom);
            if (issueDateFrom != "") {
                // A supplied date must pass Global.IsValidMMddyy and be at most six characters.
                // Dates are not padded, and nothing compares the From and To values, so a range
                // whose start follows its end is passed on unchanged.
                if (!Global.IsValidMMddyy(issueDateFrom) || issueDateFrom.Length > 6) {
                    validationErrors.Add("issueDateFrom is invalid.  Must be MMDDYY.  Max length is 6 digits.");
                }
            }

            // issueDateTo
            var issueDateTo = formData.Get("issueDateTo") ?? "";
            issueDateTo = HttpUtility.UrlDecode(issueDateTo);
            if (issueDateTo != "") {
                if (!Global.IsValidMMddyy(issueDateTo) || issueDateTo.Length > 6) {
                    validationErrors.Add("issueDateTo is invalid.  Must be MMDDYY.  Max length is 6 digits.");
                }
            }

            // editDateFrom
            var editDateFrom = formData.Get("editDateFrom") ?? "";
            editDateFrom = HttpUtility.UrlDecode(editDateFrom);
            if (editDateFrom != "") {
                if (!Global.IsValidMMddyy(editDateFrom) || editDateFrom.Length > 6) {
                    validationErrors.Add("editDateFrom is invalid.  Must be MMDDYY.  Max length is 6 digits.");
                }
            }

            // editDateTo
            var editDateTo = formData.Get("editDateTo") ?? "";
            editDateTo = HttpUtility.UrlDecode(editDateTo);
            if (editDateTo != "") {
                if (!Global.IsValidMMddyy(editDateTo) || editDateTo.Length > 6) {
                    validationErrors.Add("editDateTo is invalid.  Must be MMDDYY.  Max length is 6 digits.");
                }
            }

            // One invalid field is enough to block the whole search.
            if (validationErrors.Count > 0) {
                return FusionService.ErrorResult("8888", String.Join(", ", validationErrors.ToArray()));
            }

            // Every input is assigned, including empty strings for fields the caller omitted.
            service.i_povn = vendorNumber;
            service.i_reqn = reqNumber;
            service.i_issfrom = issueDateFrom;
            service.i_issto = issueDateTo;
            service.i_edtfrom = editDateFrom;
            service.i_edtto = editDateTo;
            
            // Status handling mirrors the cancel endpoint: the result is logged, then cast to
            // Result.
            var status = service.Execute();

            Global.LogInfo(classLogger, ControllerContext, status);

            return (Result)status;
        }
        #endregion
    }
}
