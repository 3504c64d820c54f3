/*
 * Validates a posted purchase-order line item and, when every field passes, copies the fields onto
 * a FusionService created for "PIFUS_PO03" and returns what its Execute call produces. Each field
 * is read from the form, URL-decoded and checked for presence, length and, for quantity and cost,
 * numeric form. Failures are gathered into one list rather than ending at the first. Only after
 * all checks does the method either return one error result listing every message, or assign all
 * inputs to the service, execute it, log the result and return it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using NLog;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web.Http.Filters;
using Newtonsoft.Json;

namespace FusionServices.Controllers
{
    public partial class PurchasingInventoryController : ApiController
    {

        [HttpPost, Route("CreatePOLineItem")]
        public Result PostCreatePOLineItem(FormDataCollection formData)
        {
            // service is dynamic, so the i_ member names below are bound only at run time; a
            // misspelled name compiles and fails only when this action is called.
            dynamic service = new FusionService("PIFUS_PO03", Request);

            // Authorization is checked with the current method's MethodBase after the service
            // object is built but before any form field is read.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Holds every failed check so the caller sees all problems in one response; if it is
            // non-empty at the end, no service member is ever set.
            List<string> errors = new List<string>();

            // A missing action defaults to "A", but a field that is present and blank becomes ""
            // and is reported as required.
            string action = formData.Get("action") ?? "A";
            // Length limits below apply to the decoded text; for example "%41" decodes to "A" and
            // counts as one character.
            action = HttpUtility.UrlDecode(action);
            if (String.IsNullOrWhiteSpace(action))
                errors.Add("action is required.");
            else if (action.Length > 1)
                errors.Add("action is invalid.  Must be 1 char.");

            // A missing poNumber stays null through UrlDecode, and IsNullOrWhiteSpace then reports
            // it as required rather than throwing.
            string poNumber = formData.Get("poNumber");
            poNumber = HttpUtility.UrlDecode(poNumber);
            if (String.IsNullOrWhiteSpace(poNumber))
                errors.Add("poNumber is required.");
            else
            {
                // For example "1234" passes, while "1234567" records an error.
                if (poNumber.Length > 6)
                    errors.Add("poNumber is invalid.  Must be 6 chars or less.");
                // Padding runs even when the length check above failed, but any recorded error
                // returns before poNumber reaches service, so an over-long value is never sent.
                poNumber = Helpers.FillZero(poNumber, 6);
            }

            string buildingCode = formData.Get("buildingCode");
            buildingCode = HttpUtility.UrlDecode(buildingCode);
            if (String.IsNullOrWhiteSpace(buildingCode))
                errors.Add("buildingCode is required.");
            else if (buildingCode.Length > 2)
                errors.Add("buildingCode is invalid.  Max length is 2 chars.");

            string commodityCode = formData.Get("commodityCode");
            commodityCode = HttpUtility.UrlDecode(commodityCode);
            if (String.IsNullOrWhiteSpace(commodityCode))
                errors.Add("commodityCode is required.");
            else if (commodityCode.Length > 3)
                errors.Add("commodityCode is invalid.  Max length is 3 chars.");

            string subCommodityCode = formData.Get("subCommodityCode");
            subCommodityCode = HttpUtility.UrlDecode(subCommodityCode);
            if (String.IsNullOrWhiteSpace(subCommodityCode))
                errors.Add("subCommodityCode is required.");
            else if (subCommodityCode.Length > 3)
                errors.Add("subCommodityCode is invalid.  Max length is 3 chars.");

            // Optional fields default to "" so that a missing field passes, Length never sees
            // null, and an empty string is what the service receives.
            string itemNumber = formData.Get("itemNumber") ?? "";
            itemNumber = HttpUtility.UrlDecode(itemNumber);
            if (itemNumber.Length > 5)
                errors.Add("itemNumber is invalid.  Max length is 5 chars.");

            string itemDesc = formData.Get("itemDesc") ?? "";
            itemDesc = HttpUtility.UrlDecode(itemDesc);
            if (itemDesc.Length > 50)
                errors.Add("itemDesc is invalid.  Max length is 50 chars.");

            string chargeCostCode = formData.Get("chargeCostCode") ?? "";
            chargeCostCode = HttpUtility.UrlDecode(chargeCostCode);
            if (chargeCostCode.Length > 2)
                errors.Add("chargeCostCode is invalid.  Must be 2 chars.");

            string itemQuantity = formData.Get("itemQuantity");
            itemQuantity = HttpUtility.UrlDecode(itemQuantity);
            if (String.IsNullOrWhiteSpace(itemQuantity))
                errors.Add("itemQuantity is required.");
            else
            {
                // A non-numeric value and an over-long one produce the same message, so "12a" is
                // reported with the length wording.
                if (Global.IsNumeric(itemQuantity) == false || itemQuantity.Length > 9)
                    errors.Add("itemQuantity is invalid.  Must be 9 chars or less.");
                // As with poNumber, this runs even after a failed check, because the error return
                // further down stops the value from reaching the service.
                itemQuantity = Helpers.FillZero(itemQuantity, 9);
            }

            string itemUnitOfMeasure = formData.Get("itemUnitOfMeasure");
            itemUnitOfMeasure = HttpUtility.UrlDecode(itemUnitOfMeasure);
            if (String.IsNullOrWhiteSpace(itemUnitOfMeasure))
                errors.Add("itemUnitOfMeasure is required.");
            else if (itemUnitOfMeasure.Length > 3)
                errors.Add("itemUnitOfMeasure is invalid.  Must be 3 chars or less.");

            string itemCost = formData.Get("itemCost");
            itemCost = HttpUtility.UrlDecode(itemCost);
            if (String.IsNullOrWhiteSpace(itemCost))
                errors.Add("itemCost is required.");
            else
            {
                // The 11-character limit counts every character of the decoded text, so any sign
                // or separator that Global.IsNumeric accepts uses up part of the width.
                if (Global.IsNumeric(itemCost) == false || itemCost.Length > 11)
                    errors.Add("itemCost is invalid.  Must be 11 chars or less.");
                // Width 11 here, like 9 for quantity and 6 for the PO number, is the same fixed
                // width passed to Helpers.FillZero as the length limit checked just above.
                itemCost = Helpers.FillZero(itemCost, 11);
            }


            string accountNumber = formData.Get("accountNumber") ?? "";
            accountNumber = HttpUtility.UrlDecode(accountNumber);
            if (accountNumber.Length > 50)
                errors.Add("accountNumber is invalid.  Max length is 50 chars.");

            string projectNumber = formData.Get("projectNumber") ?? "";
            projectNumber = HttpUtility.UrlDecode(projectNumber);
            if (projectNumber.Length > 6)
                errors.Add("projectNumber is invalid.  Max length is 6 chars.");

            string fleetEquipNum = formData.Get("fleetEquipNum") ?? "";
            fleetEquipNum = HttpUtility.UrlDecode(fleetEquipNum);
            if (fleetEquipNum.Length > 5)
                errors.Add("fleetEquipNum is invalid.  Max length is 5 chars.");

            string fleetJobNum = formData.Get("fleetJobNum") ?? "";
            fleetJobNum = HttpUtility.UrlDecode(fleetJobNum);
            if (fleetJobNum.Length > 7)
                errors.Add("fleetJobNum is invalid.  Max length is 7 chars.");

            string fleetJobRepairNum = formData.Get("fleetJobRepairNum") ?? "";
            fleetJobRepairNum = HttpUtility.UrlDecode(fleetJobRepairNum);
            if (fleetJobRepairNum.Length > 5)
                errors.Add("fleetJobRepairNum is invalid.  Max length is 5 chars.");

            string fleetWorkOrderNum = formData.Get("fleetWorkOrderNum") ?? "";
            fleetWorkOrderNum = HttpUtility.UrlDecode(fleetWorkOrderNum);
            if (fleetWorkOrderNum.Length > 9)
                errors.Add("fleetWorkOrderNum is invalid.  Max length is 9 chars.");

            string fleetWorkOrderJobNum = formData.Get("fleetWorkOrderJobNum") ?? "";
            fleetWorkOrderJobNum = HttpUtility.UrlDecode(fleetWorkOrderJobNum);
            if (fleetWorkOrderJobNum.Length > 3)
                errors.Add("fleetWorkOrderJobNum is invalid.  Max length is 3 chars.");

            string returnCredit = formData.Get("returnCredit") ?? "";
            returnCredit = HttpUtility.UrlDecode(returnCredit);
            if (returnCredit.Length > 1)
                errors.Add("returnCredit is invalid.  Max length is 1 char.");

            // All failures share the code "8888"; for example, missing poNumber and buildingCode
            // give "poNumber is required., buildingCode is required.".
            if (errors.Count > 0)
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));

            // Values reaching this point are the decoded strings, with poNumber, itemQuantity and
            // itemCost already passed through Helpers.FillZero.
            service.i_action = action;
            service.i_ponbr = poNumber;
            service.i_bldg = buildingCode;
            service.i_com = commodityCode;
            service.i_subcom = subCommodityCode;
            service.i_item_HASH = itemNumber;
            service.i_itemdesc = itemDesc;
            service.i_qty = itemQuantity;
            service.i_uom = itemUnitOfMeasure;
            service.i_uc = itemCost;
            service.i_acct_HASH = accountNumber;
            service.i_proj_HASH = projectNumber;
            service.i_costcd = chargeCostCode;
            service.i_eqp_HASH = fleetEquipNum;
            service.i_job_HASH = fleetJobNum;
            service.i_repair_HASH = fleetJobRepairNum;
            service.i_wrkord_HASH = fleetWorkOrderNum;
            service.i_jobord_HASH = fleetWorkOrderJobNum;
            service.i_rtrncred = returnCredit;

            // Execute returns dynamic, so returning it from a method typed Result is a conversion
            // checked at run time; a value that is not a Result fails there instead of at compile
            // time.
            dynamic result = service.Execute();

            // Only successful executions reach this call; the validation error return above skips
            // this logging.
            FusionServices.Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }

    }
}
