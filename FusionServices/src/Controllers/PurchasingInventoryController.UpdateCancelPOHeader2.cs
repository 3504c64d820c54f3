/*
 * Two POST endpoints read purchase-order header fields from form data, URL-decode and check each
 * one, then hand the values to a dynamic FusionService built with the "PIFS006" program name. Both
 * run in the same order: build the service, call Authorize, and collect validation failures into
 * one list. If any failures exist, they return a single ErrorResult with code "8888"; otherwise
 * they set the service's input members, call Execute, log the result and return it. UpdatePOHdr2
 * sends the full header, while CancelPOHdr2 sends only the action and PO number.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.ServiceModel;
using System.Reflection;
using System.Web.Http.WebHost;
using Newtonsoft.Json;

namespace FusionServices.Controllers {
    public partial class PurchasingInventoryController : ApiController {


        [HttpPost]
        [Route("UpdatePOHdr2")]
        public Result PostUpdatePOHeader2(FormDataCollection formData) {

            // The service is held as dynamic, so the i_ and io_ members assigned below are bound
            // only at run time and the compiler does not check their names.
            dynamic fusionService = new FusionService("PIFS006", Request);

            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Errors are collected rather than returned at the first one, so the caller sees every
            // problem at once. For example, action "AB" with a blank buyerCode yields "action is
            // invalid.  Must be 1 char., buyerCode is required.".
            var errors = new System.Collections.Generic.List<string>();

            var action = formData.Get("action");
            // Lengths are measured after decoding, so an encoded value such as "%41" counts as one
            // character.
            action = HttpUtility.UrlDecode(action);
            if (string.IsNullOrWhiteSpace(action)) {
                errors.Add("action is required.");
            } else if (action.Length > 1) {
                errors.Add("action is invalid.  Must be 1 char.");
            }

            var poNumber = formData.Get("poNumber");
            poNumber = HttpUtility.UrlDecode(poNumber);
            if (string.IsNullOrWhiteSpace(poNumber)) {
                errors.Add("poNumber is required when accessing via 3rd party.");
            } else {
                if (poNumber.Length > 6) {
                    errors.Add("poNumber is invalid.  Must be 6 chars or less.");
                }
            }

            var poType = formData.Get("poType");
            poType = HttpUtility.UrlDecode(poType);
            if (string.IsNullOrWhiteSpace(poType)) {
                errors.Add("poType is required.");
            } else if (poType.Length > 1) {
                errors.Add("poType is invalid.  Must be 1 char.");
            }

            var buyerCode = formData.Get("buyerCode");
            buyerCode = HttpUtility.UrlDecode(buyerCode);
            if (string.IsNullOrWhiteSpace(buyerCode)) {
                errors.Add("buyerCode is required.");
            }

            var poDate = formData.Get("poDate");
            // poDate is not checked and is passed to the service as received, which may be null.
            poDate = HttpUtility.UrlDecode(poDate);

            var vendorNumber = formData.Get("vendorNumber");
            vendorNumber = HttpUtility.UrlDecode(vendorNumber);
            if (string.IsNullOrWhiteSpace(vendorNumber)) {
                errors.Add("Vendor Number is required.");
            } else if (vendorNumber.Length > 7) {
                errors.Add("vendorNumber is invalid.  Max length is 7 chars.");
            }

            // A missing or whitespace-only contract becomes "", so the service gets an empty
            // string rather than null. Only non-blank values face the 10-character limit.
            var contractNumber = formData.Get("contractNumber") ?? "";
            contractNumber = HttpUtility.UrlDecode(contractNumber);
            if (string.IsNullOrWhiteSpace(contractNumber)) {
                contractNumber = "";
            } else if (contractNumber.Length > 10) {
                errors.Add("contractNumber is invalid.  Max length is 10 chars.");
            }

            var shipToCode = formData.Get("shipToCode");
            shipToCode = HttpUtility.UrlDecode(shipToCode);
            if (string.IsNullOrWhiteSpace(shipToCode)) {
                errors.Add("shipToCode is required.");
            } else if (shipToCode.Length > 2) {
                errors.Add("shipToCode is invalid.  Must be 2 chars.");
            }

            // "000000" is used only when the field is absent. A supplied empty value stays empty,
            // and no format check is applied.
            var deliverByDate = formData.Get("deliverByDate") ?? "000000";
            deliverByDate = HttpUtility.UrlDecode(deliverByDate);

            var invoiceToCode = formData.Get("invoiceToCode");
            invoiceToCode = HttpUtility.UrlDecode(invoiceToCode);
            // invoiceToCode is optional, and its length is enforced only when it is non-blank.
            if (!string.IsNullOrWhiteSpace(invoiceToCode)) {
                if (invoiceToCode.Length > 2) {
                    errors.Add("invoiceToCode is invalid.  Must be 2 char.");
                }
            }

            var freight = formData.Get("freightAmount");
            freight = HttpUtility.UrlDecode(freight);
            // Freight is measured as text, not parsed as a number. "12345.678" is 9 characters and
            // passes.
            if (!string.IsNullOrWhiteSpace(freight)) {
                if (freight.Length > 9) {
                    errors.Add("freightAmount is invalid.  Must be 9 chars or less.");
                }
            }

            // On any error, no service member is set and Execute is not called.
            if (errors.Count > 0) {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            fusionService.i_action = action;
            // Here the PO number is passed as decoded, without the Helpers.FillZero step the
            // cancel endpoint applies.
            fusionService.io_ponbr = poNumber;
            fusionService.i_type = poType;
            fusionService.i_buyer = buyerCode;
            fusionService.i_podate = poDate;
            fusionService.i_vendor = vendorNumber;
            fusionService.i_contract = contractNumber;
            fusionService.i_shipto = shipToCode;
            fusionService.i_delvby = deliverByDate;
            fusionService.i_invto = invoiceToCode;
            fusionService.i_freight = freight;

            var result = fusionService.Execute();

            // Only results from Execute are logged; the validation error path returns before this
            // line.
            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }

        [HttpPost]
        [Route("CancelPOHdr2")]
        public Result PostCancelPOHeader2(FormDataCollection formData) {

            // Cancel uses the same program name as update; the two calls differ in the action
            // value and in which members are set.
            dynamic fusionService = new FusionService("PIFS006", Request);

            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var errors = new System.Collections.Generic.List<string>();

            var action = formData.Get("action");
            action = HttpUtility.UrlDecode(action);
            if (string.IsNullOrWhiteSpace(action)) {
                errors.Add("action is required.");
            } else if (action.Length > 1) {
                errors.Add("action is invalid.  Must be 1 char.");
            }

            var poNumber = formData.Get("poNumber");
            poNumber = HttpUtility.UrlDecode(poNumber);
            if (string.IsNullOrWhiteSpace(poNumber)) {
                errors.Add("poNumber is required.");
            } else {
                if (poNumber.Length > 6) {
                    errors.Add("poNumber is invalid.  Must be 6 chars or less.");
                }
                // FillZero runs even when the length check failed, but that case already has an
                // error queued, so the result is never sent.
                poNumber = Helpers.FillZero(poNumber, 6);
            }

            if (errors.Count > 0) {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            fusionService.i_action = action;
            // Only action and PO number are set for a cancel; the other header members stay
            // unassigned.
            fusionService.io_ponbr = poNumber;

            var result = fusionService.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }

    }

}
