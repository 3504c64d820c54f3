/*
 * Handles a POST that adds a line item to an existing requisition. The handler creates a
 * FusionService bound to "PIFUS_RQ02" and the request, authorizes the caller, and then reads and
 * checks each form field in turn, gathering every problem into one list. If any field fails, it
 * returns a single error result and never touches the service. Otherwise it copies the checked
 * values onto the service's dynamic members, runs Execute, logs the outcome and returns that
 * outcome to the caller.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;
using System.Web.Http.Results;
using IBM.Data.DB2.iSeries;
using NLog;


namespace FusionServices.Controllers
{

    public partial class PurchasingInventoryController : ApiController
    {

        #region ***Requisition Processing***
        [HttpPost]
        [Route("CreateReqLineItem")]
        public Result PostCreateReqLineItem(FormDataCollection formData)
        {
            //This API is used to create line-items within an existing requisition.
            #region Authentication
            dynamic service = new FusionService("PIFUS_RQ02", Request);
             FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            #endregion
            #region Validation
            // Every check below appends to this list instead of returning early, so one response
            // reports all bad fields together.
            List<string> errors = new List<string>();
            string action = formData.Get("action");
            // Each value goes through UrlDecode before its checks, so length limits apply to the
            // decoded text. For example, "A%2FB" becomes "A/B" and counts as 3 characters, not 5.
            action = HttpUtility.UrlDecode(action);
            // Required fields rely on IsNullOrWhiteSpace to catch a missing key (null) before
            // Length is read. A value of only spaces also counts as missing.
            if (String.IsNullOrWhiteSpace(action))
            {
                errors.Add("action is required.");
            }
            else
            {
                // Values longer than one character are rejected. A blank value has already been
                // caught above, so a valid action is exactly one non-blank character.
                if (action.Length > 1)
                {
                    errors.Add("action is invalid.  Must be 1 char.");
                }
            }
            string reqNumber = formData.Get("reqNumber");
            reqNumber = HttpUtility.UrlDecode(reqNumber);
            if (String.IsNullOrWhiteSpace(reqNumber))
            {
                errors.Add("reqNumber is required.");
            }
            else
            {
                if (reqNumber.Length > 30)
                {
                    errors.Add("reqNumber is invalid.  Must be 30 chars or less.");
                }
            }
            string reqLineNumber = formData.Get("reqLineNumber");
            reqLineNumber = HttpUtility.UrlDecode(reqLineNumber);
            if (String.IsNullOrWhiteSpace(reqLineNumber))
            {
                errors.Add("reqLineNumber is required.");
            }
            else
            {
                if (reqLineNumber.Length > 3)
                {
                    errors.Add("reqLineNumber is invalid.  Must be 3 chars or less.");
                }
                // FillZero is applied with width 3 even when the length check above has just
                // failed. This does no harm, because any error returns at the end of validation
                // before the value is stored.
                reqLineNumber = Helpers.FillZero(reqLineNumber, 3);
            }
            string commodityCode = formData.Get("commodityCode");
            commodityCode = HttpUtility.UrlDecode(commodityCode);
            if (String.IsNullOrWhiteSpace(commodityCode))
            {
                errors.Add("commodityCode is required.");
            }
            else
            {
                if (commodityCode.Length > 3)
                {
                    errors.Add("commodityCode is invalid.  Max length is 3 chars.");
                }
            }
            string subCommodityCode = formData.Get("subCommodityCode");
            subCommodityCode = HttpUtility.UrlDecode(subCommodityCode);
            if (String.IsNullOrWhiteSpace(subCommodityCode))
            {
                errors.Add("subCommodityCode is required.");
            }
            else
            {
                if (subCommodityCode.Length > 3)
                {
                    errors.Add("subCommodityCode is invalid.  Max length is 3 chars.");
                }
            }
            // Optional fields default to an empty string when absent, so their Length checks
            // cannot meet a null, and an empty string is what reaches the service.
            string itemNumber = formData.Get("itemNumber") ?? "";
            itemNumber = HttpUtility.UrlDecode(itemNumber);
            if (itemNumber.Length > 5)
            {
                errors.Add("itemNumber is invalid.  Max length is 5 chars.");
            }
            string itemDesc = formData.Get("itemDesc") ?? "";
            itemDesc = HttpUtility.UrlDecode(itemDesc);
            if (itemDesc.Length > 50)
            {
                errors.Add("itemDesc is invalid.  Max length is 50 chars.");
            }
            string vendorPartNumber = formData.Get("vendorPartNumber") ?? "";
            vendorPartNumber = HttpUtility.UrlDecode(vendorPartNumber);
            if (vendorPartNumber.Length > 20)
            {
                errors.Add("vendorPartNumber is invalid.  Max length is 20 chars.");
            }
            string shipToCode = formData.Get("shipToCode");
            shipToCode = HttpUtility.UrlDecode(shipToCode);
            if (String.IsNullOrWhiteSpace(shipToCode))
            {
                errors.Add("shipToCode is required.");
            }
            else
            {
                if (shipToCode.Length > 2)
                {
                    errors.Add("shipToCode is invalid.  Must be 2 chars.");
                }
            }
            string itemQuantity = formData.Get("itemQuantity");
            itemQuantity = HttpUtility.UrlDecode(itemQuantity);
            if (String.IsNullOrWhiteSpace(itemQuantity))
            {
                errors.Add("itemQuantity is required.");
            }
            else
            {
                // The quantity must pass Global.IsNumeric and be at most 9 characters. Both
                // failures share one message, even though that message names only the length.
                if (!Global.IsNumeric(itemQuantity) || itemQuantity.Length > 9)
                {
                    errors.Add("itemQuantity is invalid.  Must be 9 chars or less.");
                }
                // FillZero is applied with width 9, matching the length limit checked just above.
                itemQuantity = Helpers.FillZero(itemQuantity, 9);
            }
            string itemUnitOfMeasure = formData.Get("itemUnitOfMeasure");
            itemUnitOfMeasure = HttpUtility.UrlDecode(itemUnitOfMeasure);
            if (String.IsNullOrWhiteSpace(itemUnitOfMeasure))
            {
                errors.Add("itemUnitOfMeasure is required.");
            }
            else
            {
                if (itemUnitOfMeasure.Length > 3)
                {
                    errors.Add("itemUnitOfMeasure is invalid.  Must be 3 chars or less.");
                }
            }
            string itemCost = formData.Get("itemCost");
            itemCost = HttpUtility.UrlDecode(itemCost);
            if (String.IsNullOrWhiteSpace(itemCost))
            {
                errors.Add("itemCost is required.");
            }
            else
            {
                // Same pattern as the quantity, but with an 11-character limit and an 11-character
                // FillZero width.
                if (!Global.IsNumeric(itemCost) || itemCost.Length > 11)
                {
                    errors.Add("itemCost is invalid.  Must be 11 chars or less.");
                }
                itemCost = Helpers.FillZero(itemCost, 11);
            }
            string accountNumber = formData.Get("accountNumber") ?? "";
            accountNumber = HttpUtility.UrlDecode(accountNumber);
            // The account number allows up to 50 characters, far more than the other code fields.
            if (accountNumber.Length > 50)
            {
                errors.Add("accountNumber is invalid.  Max length is 50 chars.");
            }
            string projectNumber = formData.Get("projectNumber") ?? "";
            projectNumber = HttpUtility.UrlDecode(projectNumber);
            if (projectNumber.Length > 6)
            {
                errors.Add("projectNumber is invalid.  Max length is 6 chars.");
            }
            string fleetCostCode = formData.Get("fleetCostCode") ?? "";
            fleetCostCode = HttpUtility.UrlDecode(fleetCostCode);
            if (fleetCostCode.Length > 2)
            {
                errors.Add("fleetCostCode is invalid.  Max length is 2 chars.");
            }
            string fleetEquipNum = formData.Get("fleetEquipNum") ?? "";
            fleetEquipNum = HttpUtility.UrlDecode(fleetEquipNum);
            if (fleetEquipNum.Length > 5)
            {
                errors.Add("fleetEquipNum is invalid.  Max length is 5 chars.");
            }
            string fleetJobNum = formData.Get("fleetJobNum") ?? "";
            fleetJobNum = HttpUtility.UrlDecode(fleetJobNum);
            if (fleetJobNum.Length > 7)
            {
                errors.Add("fleetJobNum is invalid.  Max length is 7 chars.");
            }
            string fleetJobRepairNum = formData.Get("fleetJobRepairNum") ?? "";
            fleetJobRepairNum = HttpUtility.UrlDecode(fleetJobRepairNum);
            if (fleetJobRepairNum.Length > 5)
            {
                errors.Add("fleetJobRepairNum is invalid.  Max length is 5 chars.");
            }
            string fleetWorkOrderNum = formData.Get("fleetWorkOrderNum") ?? "";
            fleetWorkOrderNum = HttpUtility.UrlDecode(fleetWorkOrderNum);
            if (fleetWorkOrderNum.Length > 9)
            {
                errors.Add("fleetWorkOrderNum is invalid.  Max length is 9 chars.");
            }
            string fleetWorkOrderJobNum = formData.Get("fleetWorkOrderJobNum") ?? "";
            fleetWorkOrderJobNum = HttpUtility.UrlDecode(fleetWorkOrderJobNum);
            if (fleetWorkOrderJobNum.Length > 3)
            {
                errors.Add("fleetWorkOrderJobNum is invalid.  Max length is 3 chars.");
            }
            string returnCredit = formData.Get("returnCredit") ?? "";
            returnCredit = HttpUtility.UrlDecode(returnCredit);
            // The return credit value is optional, but when it is present it must be a single
            // character.
            if (returnCredit.Length > 1)
            {
                errors.Add("returnCredit is invalid.  Max length is 1 char.");
            }
            // Messages are joined with ", " into one error with code "8888". For example, a
            // request missing both action and reqNumber yields "action is required., reqNumber is
            // required.".
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }
            #endregion
            // Values are assigned through dynamic members, so these names are bound only at
            // runtime and the compiler does not check them against FusionService. Every field is
            // set here, including optional ones that are empty strings.
            service.i_action = action;
            service.i_3req_HASH = reqNumber;
            service.i_3line_HASH = reqLineNumber;
            service.i_com = commodityCode;
            service.i_subcom = subCommodityCode;
            service.i_item_HASH = itemNumber;
            service.i_itemdesc = itemDesc;
            service.i_vpart_HASH = vendorPartNumber;
            service.i_shipto = shipToCode;
            service.i_qty = itemQuantity;
            service.i_uom = itemUnitOfMeasure;
            service.i_uc = itemCost;
            service.i_acct_HASH = accountNumber;
            service.i_proj_HASH = projectNumber;
            service.i_costcd = fleetCostCode;
            service.i_eqp_HASH = fleetEquipNum;
            service.i_job_HASH = fleetJobNum;
            service.i_repair_HASH = fleetJobRepairNum;
            service.i_wrkord_HASH = fleetWorkOrderNum;
            service.i_jobord_HASH = fleetWorkOrderJobNum;
            service.i_rtrncred = returnCredit;
            // Execute runs only after all members are set. Its dynamic result is logged and then
            // converted to Result when it is returned.
            dynamic result = service.Execute();
            // Log the results
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }
        #endregion
    }
}
