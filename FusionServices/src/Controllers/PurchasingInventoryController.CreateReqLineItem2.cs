/*
 * Validates a requisition line item posted as form data and then passes it to a backend service
 * object. The endpoint builds a dynamic FusionService with the program id and the request, then
 * authorizes the call. It reads each field, URL-decodes it and checks it for presence, length or
 * number format, collecting every problem in one list. If any check fails, it returns a single
 * "8888" error. Otherwise it copies the values onto the service object's i_ properties, executes
 * it, logs the result and returns it.
 */
using NLog;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    // Purpose:   API controller of Naviline
    // Scope:     Fusion Commercial Functionality

    public partial class PurchasingInventoryController : ApiController
    {
        [HttpPost, Route("CreateReqLineItem2")]
        public Result PostCreateReqLineItem2(FormDataCollection formData)
        {
            // Because o is dynamic, the property names assigned further down are resolved only at
            // run time, so a misspelled name is not caught by the compiler.
            dynamic o = new FusionService("PIFS005", Request);

            // The reflection info for this action is passed to Authorize along with the request.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Errors are collected rather than returned at the first failure, so the caller sees
            // every invalid field in one response.
            List<string> errorMessages = new List<string>();


            string action = formData.Get("action");
            // HttpUtility.UrlDecode passes null through, so a missing field still reaches the
            // IsNullOrWhiteSpace check. Decoding also turns '+' into a space. All length limits
            // apply to the decoded text, not the raw form value.
            action = HttpUtility.UrlDecode(action);
            // A value of only spaces counts as missing. The length check runs only once a value is
            // present, so one field never produces both messages.
            if (string.IsNullOrWhiteSpace(action))
                errorMessages.Add("action is required.");
            else if (action.Length > 1)
                errorMessages.Add("action is invalid.  Must be 1 char.");

            string reqNumber = formData.Get("reqNumber");
            reqNumber = HttpUtility.UrlDecode(reqNumber);
            if (string.IsNullOrWhiteSpace(reqNumber))
                errorMessages.Add("reqNumber is required.");
            else if (reqNumber.Length > 30)
                errorMessages.Add("reqNumber is invalid.  Must be 30 chars or less.");


            // Commodity and SubCommodity
            string commodityCode = formData.Get("commodityCode");
            commodityCode = HttpUtility.UrlDecode(commodityCode);
            if (string.IsNullOrWhiteSpace(commodityCode))
                errorMessages.Add("commodityCode is required.");
            else if (commodityCode.Length > 3)
                errorMessages.Add("commodityCode is invalid.  Max length is 3 chars.");

            string subCommodityCode = formData.Get("subCommodityCode");
            subCommodityCode = HttpUtility.UrlDecode(subCommodityCode);
            if (string.IsNullOrWhiteSpace(subCommodityCode))
                errorMessages.Add("subCommodityCode is required.");
            else if (subCommodityCode.Length > 3)
                errorMessages.Add("subCommodityCode is invalid.  Max length is 3 chars.");



            // ItemNumber, ItemDescription, VendorPartNumber
            string itemNumber = formData.Get("itemNumber") ?? "";
            // The ?? "" on the read above makes this field optional. A missing value becomes an
            // empty string, so .Length cannot throw, and the empty string is sent to the service.
            itemNumber = HttpUtility.UrlDecode(itemNumber);
            if (itemNumber.Length > 5)
                errorMessages.Add("itemNumber is invalid.  Max length is 5 chars.");

            string itemDesc = formData.Get("itemDesc") ?? "";
            itemDesc = HttpUtility.UrlDecode(itemDesc);
            if (itemDesc.Length > 50)
                errorMessages.Add("itemDesc is invalid.  Max length is 50 chars.");

            string vendorPartNumber = formData.Get("vendorPartNumber") ?? "";
            vendorPartNumber = HttpUtility.UrlDecode(vendorPartNumber);
            if (vendorPartNumber.Length > 20)
                errorMessages.Add("vendorPartNumber is invalid.  Max length is 20 chars.");



            // ShipToCd, Qty, UOM
            string shipToCode = formData.Get("shipToCode");
            shipToCode = HttpUtility.UrlDecode(shipToCode);
            // shipToCode accepts one or two characters, even though the message says it must be 2.
            if (string.IsNullOrWhiteSpace(shipToCode))
                errorMessages.Add("shipToCode is required.");
            else if (shipToCode.Length > 2)
                errorMessages.Add("shipToCode is invalid.  Must be 2 chars.");

            string itemQuantity = formData.Get("itemQuantity");
            itemQuantity = HttpUtility.UrlDecode(itemQuantity);
            if (string.IsNullOrWhiteSpace(itemQuantity))
                errorMessages.Add("itemQuantity is required.");
            else
            {
                // Both the numeric test and the 9-character limit apply to the decoded text before
                // padding, and either failure adds the same message.
                if (!Global.IsNumeric(itemQuantity) || itemQuantity.Length > 9)
                    errorMessages.Add("itemQuantity is invalid.  Must be 9 chars or less.");
                // Padding runs even when the check above failed. That padded value is never used,
                // because the error return happens before any assignment.
                itemQuantity = Helpers.FillZero(itemQuantity, 9);
            }

            string itemUnitOfMeasure = formData.Get("itemUnitOfMeasure");
            itemUnitOfMeasure = HttpUtility.UrlDecode(itemUnitOfMeasure);
            if (string.IsNullOrWhiteSpace(itemUnitOfMeasure))
                errorMessages.Add("itemUnitOfMeasure is required.");
            else if (itemUnitOfMeasure.Length > 3)
                errorMessages.Add("itemUnitOfMeasure is invalid.  Must be 3 chars or less.");


            // ItemCost Account Project CostCode Equipment Job Repair WorkOrder WorkOrderJob ReturnCredit
            string itemCost = formData.Get("itemCost");
            itemCost = HttpUtility.UrlDecode(itemCost);
            if (string.IsNullOrWhiteSpace(itemCost))
                errorMessages.Add("itemCost is required.");
            else
            {
                // itemCost follows the same pattern as itemQuantity, but with an 11-character
                // limit checked before FillZero.
                if (!Global.IsNumeric(itemCost) || itemCost.Length > 11)
                    errorMessages.Add("itemCost is invalid.  Must be 11 chars or less.");
                itemCost = Helpers.FillZero(itemCost, 11);
            }

            string accountNumber = formData.Get("accountNumber") ?? "";
            accountNumber = HttpUtility.UrlDecode(accountNumber);
            if (accountNumber.Length > 50)
                errorMessages.Add("accountNumber is invalid.  Max length is 50 chars.");

            string projectNumber = formData.Get("projectNumber") ?? "";
            projectNumber = HttpUtility.UrlDecode(projectNumber);
            if (projectNumber.Length > 6)
                errorMessages.Add("projectNumber is invalid.  Max length is 6 chars.");

            string fleetCostCode = formData.Get("fleetCostCode") ?? "";
            fleetCostCode = HttpUtility.UrlDecode(fleetCostCode);
            if (fleetCostCode.Length > 2)
                errorMessages.Add("fleetCostCode is invalid.  Max length is 2 chars.");

            string fleetEquipNum = formData.Get("fleetEquipNum") ?? "";
            fleetEquipNum = HttpUtility.UrlDecode(fleetEquipNum);
            if (fleetEquipNum.Length > 5)
                errorMessages.Add("fleetEquipNum is invalid.  Max length is 5 chars.");

            string fleetJobNum = formData.Get("fleetJobNum") ?? "";
            fleetJobNum = HttpUtility.UrlDecode(fleetJobNum);
            if (fleetJobNum.Length > 7)
                errorMessages.Add("fleetJobNum is invalid.  Max length is 7 chars.");

            string fleetJobRepairNum = formData.Get("fleetJobRepairNum") ?? "";
            fleetJobRepairNum = HttpUtility.UrlDecode(fleetJobRepairNum);
            if (fleetJobRepairNum.Length > 5)
                errorMessages.Add("fleetJobRepairNum is invalid.  Max length is 5 chars.");

            string fleetWorkOrderNum = formData.Get("fleetWorkOrderNum") ?? "";
            fleetWorkOrderNum = HttpUtility.UrlDecode(fleetWorkOrderNum);
            if (fleetWorkOrderNum.Length > 9)
                errorMessages.Add("fleetWorkOrderNum is invalid.  Max length is 9 chars.");

            string fleetWorkOrderJobNum = formData.Get("fleetWorkOrderJobNum") ?? "";
            fleetWorkOrderJobNum = HttpUtility.UrlDecode(fleetWorkOrderJobNum);
            if (fleetWorkOrderJobNum.Length > 3)
                errorMessages.Add("fleetWorkOrderJobNum is invalid.  Max length is 3 chars.");

            string returnCredit = formData.Get("returnCredit") ?? "";
            returnCredit = HttpUtility.UrlDecode(returnCredit);
            if (returnCredit.Length > 1)
                errorMessages.Add("returnCredit is invalid.  Max length is 1 char.");


            // The messages are joined with ", ". For example, if only action is missing and
            // commodityCode is "ABCD", the text is "action is required., commodityCode is invalid.
            // Max length is 3 chars.". This early return skips Execute and the logging below.
            if (errorMessages.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", errorMessages.ToArray()));

            // prepare input parameters
            o.i_action = action;
            // Each form field maps to one i_ property. itemQuantity and itemCost are assigned in
            // their FillZero form, and optional fields hold "" when they were not posted.
            o.i_req_HASH = reqNumber;
            o.i_com = commodityCode;
            o.i_subcom = subCommodityCode;
            o.i_item_HASH = itemNumber;
            o.i_itemdesc = itemDesc;
            o.i_vpart_HASH = vendorPartNumber;
            o.i_shipto = shipToCode;
            o.i_qty = itemQuantity;
            o.i_uom = itemUnitOfMeasure;
            o.i_uc = itemCost;
            o.i_acct_HASH = accountNumber;
            o.i_proj_HASH = projectNumber;
            o.i_costcd = fleetCostCode;
            o.i_eqp_HASH = fleetEquipNum;
            o.i_job_HASH = fleetJobNum;
            o.i_repair_HASH = fleetJobRepairNum;
            o.i_wrkord_HASH = fleetWorkOrderNum;
            o.i_jobord_HASH = fleetWorkOrderJobNum;
            o.i_rtrncred = returnCredit;

            // Execute is called only after every field has passed validation. Its dynamic result
            // is converted to Result at run time on return.
            var result = o.Execute();

            // Only results from Execute are logged here. Validation failures returned earlier do
            // not pass through this call.
            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
    }
}
