/*
 * Handles a POST that updates one purchase-order line item. Each form field is read, URL-decoded
 * and checked for presence and length, and a few fields must also be numeric. Every failure goes
 * into one list, so a bad request gets all its problems back in a single error result instead of
 * stopping at the first. Only when the list is empty are the values copied onto the dynamic
 * service object, executed, logged and returned. The service is built and the authorization call
 * is made before any field is read.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using Newtonsoft.Json;
using NLog;
using System.ServiceModel.Channels;
using System.Data.OleDb;
using IBM.Data.DB2.iSeries;
using System.Web.UI;
using Newtonsoft.Json.Linq;

namespace FusionServices.Controllers
{
    /// <summary>
    /// Methods for pruchasing inventory module.
    /// </summary>
    public partial class PurchasingInventoryController : ApiController
    {
        /// <summary>
        /// Exposed as POST at the "UpdatePOLineItem" route, taking url-encoded form fields rather
        /// than a JSON body.
        /// </summary>
        [HttpPost]
        [Route("UpdatePOLineItem")]
        public Result PostUpdatePOLineItem(FormDataCollection formData)
        {
            // Typed as dynamic, so the i_ properties set further down are bound only at run time,
            // and a misspelled name is not caught by the compiler.
            dynamic service = new FusionService("PIFUS_PO03", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());
            
            // Collects every validation message; nothing returns early until the single check at
            // the end of validation.
            List<string> errors = new List<string>();

            // The "U" default applies only when the field is missing; a field sent empty gives ""
            // and fails the required check below.
            string action = formData.Get("action") ?? "U";
            action = HttpUtility.UrlDecode(action);
            if (String.IsNullOrWhiteSpace(action))
                errors.Add("action is required.");
            else if (action.Length > 1)
                errors.Add("action is invalid.  Must be 1 char.");

            string poNumber = formData.Get("poNumber");
            // Decoding comes before the checks, so lengths count decoded characters: "%31%32"
            // becomes "12", which is 2 characters, not 6.
            poNumber = HttpUtility.UrlDecode(poNumber);
            if (String.IsNullOrWhiteSpace(poNumber))
                errors.Add("poNumber is required.");
            else
            {
                // The length error is recorded, but processing carries on with Helpers.FillZero;
                // because errors are acted on only after all fields, an over-length value never
                // reaches the service.
                if (poNumber.Length > 6)
                    errors.Add("poNumber is invalid.  Must be 6 chars or less.");
                poNumber = Helpers.FillZero(poNumber, 6);
            }

            string poLineNumber = formData.Get("poLineNumber");
            poLineNumber = HttpUtility.UrlDecode(poLineNumber);
            if (String.IsNullOrWhiteSpace(poLineNumber))
                errors.Add("poLineNumber is required.");
            else
            {
                if (poLineNumber.Length > 3)
                    errors.Add("poLineNumber is invalid.  Must be 3 chars or less.");
                // Line numbers go through Helpers.FillZero with width 3, matching the 3-character
                // limit checked above.
                poLineNumber = Helpers.FillZero(poLineNumber, 3);
            }

            string buildingCode = formData.Get("buildingCode");
            buildingCode = HttpUtility.UrlDecode(buildingCode);
            // Whitespace-only counts as missing, so " " gives "buildingCode is required." rather
            // than a length error.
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

            // Optional fields default to "" so the Length checks never see null, and empty strings
            // are passed to the service as they are.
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
            // Empty is accepted here; only values longer than 2 characters are rejected.
            if (chargeCostCode.Length > 2)
                errors.Add("chargeCostCode is invalid.  Must be 2 chars.");

            string itemQuantity = formData.Get("itemQuantity");
            itemQuantity = HttpUtility.UrlDecode(itemQuantity);
            if (String.IsNullOrWhiteSpace(itemQuantity))
                errors.Add("itemQuantity is required.");
            else
            {
                // Both failures share one message: "1234567890" fails on length (10 > 9), and a
                // value rejected by Global.IsNumeric fails even when it is short.
                if (!Global.IsNumeric(itemQuantity) || itemQuantity.Length > 9)
                    errors.Add("itemQuantity is invalid.  Must be 9 chars or less.");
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
                // Same rule as itemQuantity with an 11-character limit and FillZero width 11.
                if (!Global.IsNumeric(itemCost) || itemCost.Length > 11)
                    errors.Add("itemCost is invalid.  Must be 11 chars or less.");
                itemCost = Helpers.FillZero(itemCost, 11);
            }

            string accountNumber = formData.Get("accountNumber") ?? "";
            accountNumber = HttpUtility.UrlDecode(accountNumber);
            if (accountNumber.Length > 50)
                errors.Add("accountNumber is invalid.  Max length is 50 chars.");

            string projectNumber = formData.Get("projectNumber") ?? "";
            projectNumber = HttpUtility.UrlDecode(projectNumber);
            // Optional fields like this one are checked only for length, so any characters within
            // the limit are accepted.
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
            // Accepts an empty value or exactly one character.
            if (returnCredit.Length > 1)
                errors.Add("returnCredit is invalid.  Max length is 1 char.");

            // Messages are joined with ", " under code "8888"; a request missing poNumber and
            // buildingCode returns "poNumber is required., buildingCode is required.".
            if (errors.Count > 0) return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));

            // From here on every value has passed validation, and the padded forms of poNumber,
            // poLineNumber, itemQuantity and itemCost are the ones sent.
            service.i_action = action;
            service.i_ponbr = poNumber;
            service.i_line_HASH = poLineNumber;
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
            // chargeCostCode is assigned between the project and fleet fields, not in the order
            // the form fields were read; only the property name links each value to its input.
            service.i_costcd = chargeCostCode;
            service.i_eqp_HASH = fleetEquipNum;
            service.i_job_HASH = fleetJobNum;
            service.i_repair_HASH = fleetJobRepairNum;
            service.i_wrkord_HASH = fleetWorkOrderNum;
            service.i_jobord_HASH = fleetWorkOrderJobNum;
            service.i_rtrncred = returnCredit;
            // The dynamic result is converted to Result at the return statement by the runtime
            // binder, so a mismatched type fails at run time.
            dynamic result = service.Execute();
            // The result is logged before it is returned, so the log entry matches what the caller
            // receives.
            Global.LogInfo(classLogger, this.ControllerContext, result);
            return result;
        }
    }
}
