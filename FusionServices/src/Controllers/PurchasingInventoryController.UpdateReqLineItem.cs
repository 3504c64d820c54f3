/*
 * Handles the POST route UpdateReqLineItem. It builds a FusionService for PIFUS_RQ02, authorizes
 * the caller, then reads and URL-decodes twenty-one form fields. Each field is checked for
 * presence and length, and quantity and cost are also checked as numbers. Every failure goes into
 * one list instead of stopping at the first. If any check fails, one 8888 error result listing
 * them all is returned. Otherwise the values are copied onto the dynamic service object, Execute
 * runs, and its result is logged and returned.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Xml.XPath;
using IBM.Data.DB2.iSeries;
using NLog;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;

namespace FusionServices.Controllers
{
    public partial class PurchasingInventoryController : ApiController
    {

        #region Methods

        /* METHOD Update requisition line item: UpdateReqLineItem                                                                  * */
        /* STORED PROCEDURE PIFUS_RQ02                                                                                          * */
        [HttpPost]
        [Route("UpdateReqLineItem")]
        public Result PostUpdateReqLineItem(FormDataCollection formData)
        {
            // Declared dynamic, so every member assigned below and the Execute call are bound at
            // runtime, and a misspelled member name is not caught by the compiler.
            dynamic fusion = new FusionService("PIFUS_RQ02", Request);
            // Runs before any form field is read, so validation only happens once this call has
            // returned.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Collects every validation message so the caller gets all problems in one response
            // rather than one per request.
            var listOfErrors = new List<string>();

            #region Validation
            // REQUIRED AND LIMITED DATA
            string action = formData.Get("action");
            // UrlDecode passes null through as null, so a missing field still reaches the
            // IsNullOrWhiteSpace check; together with the length test, action must be exactly one
            // non-blank character.
            action = HttpUtility.UrlDecode(action);
            if (string.IsNullOrWhiteSpace(action)) listOfErrors.Add("action is required.");
            else if (action.Length > 1) listOfErrors.Add("action is invalid.  Must be 1 char.");

            // REQUIRED AND LIMITED DATA
            string reqNumber = formData.Get("reqNumber");
            // Length is measured after decoding, so "12+34" becomes "12 34" (five characters) and
            // "%41" counts as the single character "A".
            reqNumber = HttpUtility.UrlDecode(reqNumber);
            if (string.IsNullOrWhiteSpace(reqNumber)) listOfErrors.Add("reqNumber is required.");
            else if (reqNumber.Length > 30) listOfErrors.Add("reqNumber is invalid.  Must be 30 chars or less.");

            // REQUIRED AND LIMITED DATA
            string reqLineNumber = formData.Get("reqLineNumber");
            // This field and the other required ones have no ?? default, so an absent field fails
            // here as required instead of being filled in.
            reqLineNumber = HttpUtility.UrlDecode(reqLineNumber);
            if (string.IsNullOrWhiteSpace(reqLineNumber)) listOfErrors.Add("reqLineNumber is required.");
            else
            {
                if (reqLineNumber.Length > 3)
                    listOfErrors.Add("reqLineNumber is invalid.  Must be 3 chars or less.");
                // FillZero runs even when the length check above has already failed, but any
                // recorded error makes the method return before the value is used.
                reqLineNumber = Helpers.FillZero(reqLineNumber, 3);
            }

            // REQUIRED AND LIMITED DATA
            string commodityCode = formData.Get("commodityCode");
            // Only the upper bound is enforced, so one to three non-blank characters pass.
            commodityCode = HttpUtility.UrlDecode(commodityCode);
            if (string.IsNullOrWhiteSpace(commodityCode))
                listOfErrors.Add("commodityCode is required.");
            else if (commodityCode.Length > 3)
                listOfErrors.Add("commodityCode is invalid.  Max length is 3 chars.");

            // REQUIRED AND LIMITED DATA
            string subCommodityCode = formData.Get("subCommodityCode");
            // Same one-to-three rule as commodityCode.
            subCommodityCode = HttpUtility.UrlDecode(subCommodityCode);
            if (string.IsNullOrWhiteSpace(subCommodityCode))
                listOfErrors.Add("subCommodityCode is required.");
            else if (subCommodityCode.Length > 3) listOfErrors.Add("subCommodityCode is invalid.  Max length is 3 chars.");

            // OPTIONAL AND LIMITED DATA
            string itemNumber = formData.Get("itemNumber") ?? "     ";
            // Optional fields get a fixed default through ?? only when the field is absent. A
            // field sent as an empty string stays empty, because ?? does not replace it.
            itemNumber = HttpUtility.UrlDecode(itemNumber);
            // The five-space default is exactly at the limit, so an absent itemNumber always
            // passes.
            if (itemNumber.Length > 5) listOfErrors.Add("itemNumber is invalid.  Max length is 5 chars.");

            // OPTIONAL AND LIMITED DATA
            string itemDesc = formData.Get("itemDesc") ?? "";
            itemDesc = HttpUtility.UrlDecode(itemDesc);
            // An empty description passes, since only length above 50 is rejected.
            if (itemDesc.Length > 50) listOfErrors.Add("itemDesc is invalid.  Max length is 50 chars.");

            // OPTIONAL AND LIMITED DATA
            string vendorPartNumber = formData.Get("vendorPartNumber") ?? "";
            vendorPartNumber = HttpUtility.UrlDecode(vendorPartNumber);
            // Same rule as itemDesc, with a 20-character limit.
            if (vendorPartNumber.Length > 20) listOfErrors.Add("vendorPartNumber is invalid.  Max length is 20 chars.");

            // REQUIRED AND LIMITED DATA
            string shipToCode = formData.Get("shipToCode");
            // Despite the message, only length above 2 is rejected, so a one-character code is
            // accepted.
            shipToCode = HttpUtility.UrlDecode(shipToCode);
            if (string.IsNullOrWhiteSpace(shipToCode))
                listOfErrors.Add("shipToCode is required.");
            else if (shipToCode.Length > 2)
                listOfErrors.Add("shipToCode is invalid.  Must be 2 chars.");

            // REQUIRED AND LIMITED DATA
            string itemQuantity = formData.Get("itemQuantity");
            // Both a non-numeric value and one longer than 9 characters produce the same message.
            itemQuantity = HttpUtility.UrlDecode(itemQuantity);
            if (string.IsNullOrWhiteSpace(itemQuantity)) listOfErrors.Add("itemQuantity is required.");
            else
            {
                // Global.IsNumeric is only reached for non-blank input, because the required check
                // handles null and whitespace first.
                if ((!Global.IsNumeric(itemQuantity)) || (itemQuantity.Length > 9))
                    listOfErrors.Add("itemQuantity is invalid.  Must be 9 chars or less.");

                // The fill width matches the 9-character limit checked above.
                itemQuantity = Helpers.FillZero(itemQuantity, 9);
            }

            // REQUIRED AND LIMITED DATA
            string itemUnitOfMeasure = formData.Get("itemUnitOfMeasure");
            // One to three non-blank characters are accepted.
            itemUnitOfMeasure = HttpUtility.UrlDecode(itemUnitOfMeasure);
            if (string.IsNullOrWhiteSpace(itemUnitOfMeasure)) listOfErrors.Add("itemUnitOfMeasure is required.");
            else if (itemUnitOfMeasure.Length > 3)
                listOfErrors.Add("itemUnitOfMeasure is invalid.  Must be 3 chars or less.");

            // REQUIRED AND LIMITED DATA
            string itemCost = formData.Get("itemCost");
            // Handled the same way as itemQuantity, but with an 11-character limit and fill width.
            itemCost = HttpUtility.UrlDecode(itemCost);
            if (string.IsNullOrWhiteSpace(itemCost)) listOfErrors.Add("itemCost is required.");
            else
            {
                if ((!Global.IsNumeric(itemCost)) || (itemCost.Length > 11))
                    listOfErrors.Add("itemCost is invalid.  Must be 11 chars or less.");

                itemCost = Helpers.FillZero(itemCost, 11);
            }

            // OPTIONAL AND LIMITED DATA
            string accountNumber = formData.Get("accountNumber") ?? "";
            // Empty is allowed and is sent on as an empty string.
            accountNumber = HttpUtility.UrlDecode(accountNumber);
            if (accountNumber.Length > 50) listOfErrors.Add("accountNumber is invalid.  Max length is 50 chars.");

            // OPTIONAL AND LIMITED DATA
            string projectNumber = formData.Get("projectNumber") ?? "    ";
            // The default is four spaces, within the six-character limit.
            projectNumber = HttpUtility.UrlDecode(projectNumber);
            if (projectNumber.Length > 6) listOfErrors.Add("projectNumber is invalid.  Max length is 6 chars.");

            // OPTIONAL AND LIMITED DATA
            string fleetCostCode = formData.Get("fleetCostCode") ?? "  ";
            // The two-space default sits exactly at the limit.
            fleetCostCode = HttpUtility.UrlDecode(fleetCostCode);
            if (fleetCostCode.Length > 2) listOfErrors.Add("fleetCostCode is invalid.  Max length is 2 chars.");

            // OPTIONAL AND LIMITED DATA
            string fleetEquipNum = formData.Get("fleetEquipNum") ?? "00000";
            // The five-zero default sits exactly at the limit.
            fleetEquipNum = HttpUtility.UrlDecode(fleetEquipNum);
            if (fleetEquipNum.Length > 5) listOfErrors.Add("fleetEquipNum is invalid.  Max length is 5 chars.");

            // OPTIONAL AND LIMITED DATA
            string fleetJobNum = formData.Get("fleetJobNum") ?? "000000";
            // The six-zero default is one character under the seven-character limit, so a supplied
            // value may be longer than the default.
            fleetJobNum = HttpUtility.UrlDecode(fleetJobNum);
            if (fleetJobNum.Length > 7) listOfErrors.Add("fleetJobNum is invalid.  Max length is 7 chars.");

            // OPTIONAL AND LIMITED DATA
            string fleetJobRepairNum = formData.Get("fleetJobRepairNum") ?? "00000";
            // The five-zero default sits exactly at the limit.
            fleetJobRepairNum = HttpUtility.UrlDecode(fleetJobRepairNum);
            if (fleetJobRepairNum.Length > 5) listOfErrors.Add("fleetJobRepairNum is invalid.  Max length is 5 chars.");

            // OPTIONAL AND LIMITED DATA
            string fleetWorkOrderNum = formData.Get("fleetWorkOrderNum") ?? "         ";
            // The nine-space default sits exactly at the limit.
            fleetWorkOrderNum = HttpUtility.UrlDecode(fleetWorkOrderNum);
            if (fleetWorkOrderNum.Length > 9)
                listOfErrors.Add("fleetWorkOrderNum is invalid.  Max length is 9 chars.");

            // OPTIONAL AND LIMITED DATA
            string fleetWorkOrderJobNum = formData.Get("fleetWorkOrderJobNum") ?? "000";
            // The three-zero default sits exactly at the limit.
            fleetWorkOrderJobNum = HttpUtility.UrlDecode(fleetWorkOrderJobNum);
            if (fleetWorkOrderJobNum.Length > 3)
                listOfErrors.Add("fleetWorkOrderJobNum is invalid.  Max length is 3 chars.");

            // OPTIONAL AND LIMITED DATA
            string returnCredit = formData.Get("returnCredit") ?? "";
            // Empty or a single character passes.
            returnCredit = HttpUtility.UrlDecode(returnCredit);
            if (returnCredit.Length > 1) listOfErrors.Add("returnCredit is invalid.  Max length is 1 char.");

            // Messages are joined with ", ". For example, missing action and reqNumber give
            // "action is required., reqNumber is required.". This early return skips the LogInfo
            // call at the end.
            if (listOfErrors.Count > 0)
                return (FusionService.ErrorResult("8888", string.Join(", ", listOfErrors)));

            #endregion

            // Only values that passed every check get here, already decoded, defaulted or filled.
            fusion.i_action = action;
            fusion.i_3req_HASH = reqNumber;
            fusion.i_3line_HASH = reqLineNumber;
            fusion.i_com = commodityCode;
            fusion.i_subcom = subCommodityCode;
            fusion.i_item_HASH = itemNumber;
            fusion.i_itemdesc = itemDesc;
            fusion.i_vpart_HASH = vendorPartNumber;
            fusion.i_shipto = shipToCode;
            fusion.i_qty = itemQuantity;
            fusion.i_uom = itemUnitOfMeasure;
            fusion.i_uc = itemCost;
            fusion.i_acct_HASH = accountNumber;
            fusion.i_proj_HASH = projectNumber;
            fusion.i_costcd = fleetCostCode;
            fusion.i_eqp_HASH = fleetEquipNum;
            fusion.i_job_HASH = fleetJobNum;
            fusion.i_repair_HASH = fleetJobRepairNum;
            fusion.i_wrkord_HASH = fleetWorkOrderNum;
            fusion.i_jobord_HASH = fleetWorkOrderJobNum;
            fusion.i_rtrncred = returnCredit;

            // Only successful validation reaches this point, and its result is logged with the
            // controller context before being returned unchanged.
            var result = fusion.Execute();
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }

        #endregion Methods

    }

}
