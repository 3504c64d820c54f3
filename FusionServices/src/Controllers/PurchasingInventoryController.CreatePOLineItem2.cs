/*
 * Adds a purchase-order line item from a POST form. Each field is read, URL-decoded and checked
 * for presence and length, and every problem is collected before anything runs. If any check
 * fails, a single error result with code "8888" lists all the messages, joined by commas.
 * Otherwise the values are copied onto a dynamic FusionService built for "PIFS007". Its Execute
 * result is logged through the shared classLogger of the partial controller class and then
 * returned.
 */
#pragma warning disable 1591

using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Net.Http;
using System.Net.Http.Formatting;


using IBM.Data.DB2.iSeries;
using Newtonsoft.Json;
using System.Web.Http;
using NLog;
using NLog.Config;
using NLog.Targets;

using FusionServices;

namespace FusionServices.Controllers
{
    public partial class PurchasingInventoryController : ApiController
    {
        [Route("CreatePOLineItem2")]
        [HttpPost]
        public Result PostCreatePOLineItem2(FormDataCollection formData)
        {
            // The service object is created before authorization and input parsing. Because it is
            // typed dynamic, the property names set on it further down are resolved at runtime
            // rather than checked by the compiler.
            dynamic fs = new FusionService("PIFS007", Request);
            // GetCurrentMethod passes this action's MethodBase, so Authorize receives the method
            // being called rather than a name string.
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            //assign the values

            // **Required Parameters
            List<string> input_errors = new List<string>();
            // A missing action becomes "A", but a field sent empty is not null, so it skips the
            // default and fails the whitespace check below. HttpUtility.UrlDecode also turns '+'
            // into a space, so a literal plus in any field arrives as a space.
            string i_action = formData.Get("action") ?? "A"; i_action = System.Web.HttpUtility.UrlDecode(i_action);
            if (String.IsNullOrWhiteSpace(i_action))
            {
                input_errors.Add("action is required.");
            }
            else if (i_action.Length > 1)
            {
                input_errors.Add("action is invalid.  Must be 1 char.");
            }

            // A missing poNumber stays null through the decode and is caught by
            // IsNullOrWhiteSpace, giving the "required" message.
            string i_ponbr = formData.Get("poNumber"); i_ponbr = System.Web.HttpUtility.UrlDecode(i_ponbr);
            if (String.IsNullOrWhiteSpace(i_ponbr))
            {
                input_errors.Add("poNumber is required.");
            }
            else
            {
                // The length is tested on the raw value before Helpers.FillZero runs, so the
                // six-character limit applies to what the caller sent.
                if (i_ponbr.Length > 6)
                {
                    input_errors.Add("poNumber is invalid.  Must be 6 chars or less.");
                }
                // FillZero runs even when the length check has failed. Its output is used only
                // when no errors were collected, because the error return comes first.
                i_ponbr = Helpers.FillZero(i_ponbr, 6);
            }

            string i_bldg = formData.Get("buildingCode"); i_bldg = System.Web.HttpUtility.UrlDecode(i_bldg);
            if (String.IsNullOrWhiteSpace(i_bldg))
            {
                input_errors.Add("buildingCode is required.");
            }
            else if (i_bldg.Length > 2)
            {
                input_errors.Add("buildingCode is invalid.  Max length is 2 chars.");
            }

            string i_com = formData.Get("commodityCode"); i_com = System.Web.HttpUtility.UrlDecode(i_com);
            if (String.IsNullOrWhiteSpace(i_com))
            {
                input_errors.Add("commodityCode is required.");
            }
            else if (i_com.Length > 3)
            {
                input_errors.Add("commodityCode is invalid.  Max length is 3 chars.");
            }

            string i_subcom = formData.Get("subCommodityCode"); i_subcom = System.Web.HttpUtility.UrlDecode(i_subcom);
            if (String.IsNullOrWhiteSpace(i_subcom))
            {
                input_errors.Add("subCommodityCode is required.");
            }
            else if (i_subcom.Length > 3)
            {
                input_errors.Add("subCommodityCode is invalid.  Max length is 3 chars.");
            }

            // Optional fields default to "" so their Length checks cannot meet null, and the
            // service receives empty strings for omitted fields.
            string i_item_HASH = formData.Get("itemNumber")??""; i_item_HASH = System.Web.HttpUtility.UrlDecode(i_item_HASH);
            if (i_item_HASH.Length > 5)
            {
                input_errors.Add("itemNumber is invalid.  Max length is 5 chars.");
            }

            string i_itemdesc = formData.Get("itemDesc") ?? ""; i_itemdesc = System.Web.HttpUtility.UrlDecode(i_itemdesc);
            if (i_itemdesc.Length > 50)
            {
                input_errors.Add("itemDesc is invalid.  Max length is 50 chars.");
            }

            string i_costcd = formData.Get("chargeCostCode") ?? ""; i_costcd = System.Web.HttpUtility.UrlDecode(i_costcd);
            if (i_costcd.Length > 2)
            {
                input_errors.Add("chargeCostCode is invalid.  Must be 2 chars.");
            }

            // Unlike the optional fields, quantity has no default, so an absent field yields the
            // "required" message.
            string i_qty = formData.Get("itemQuantity"); i_qty = System.Web.HttpUtility.UrlDecode(i_qty);
            if (String.IsNullOrWhiteSpace(i_qty))
            {
                input_errors.Add("itemQuantity is required.");
            }
            else
            {
                // A non-numeric value and an over-long one both produce the same message, which
                // mentions only the length. For example, "12a" is reported as longer than 9 chars
                // even though it has 3.
                if (!Global.IsNumeric(i_qty) || i_qty.Length > 9)
                {
                    input_errors.Add("itemQuantity is invalid.  Must be 9 chars or less.");
                }

                // Width 9 matches the length limit above. A valid quantity of up to 9 characters
                // is handed to the service in its FillZero form, not as sent.
                i_qty = Helpers.FillZero(i_qty, 9);
            }

            string i_uom = formData.Get("itemUnitOfMeasure"); i_uom = System.Web.HttpUtility.UrlDecode(i_uom);
            if (String.IsNullOrWhiteSpace(i_uom))
            {
                input_errors.Add("itemUnitOfMeasure is required.");
            }
            else if (i_uom.Length > 3)
            {
                input_errors.Add("itemUnitOfMeasure is invalid.  Must be 3 chars or less.");
            }

            string i_uc = formData.Get("itemCost"); i_uc = System.Web.HttpUtility.UrlDecode(i_uc);
            if (String.IsNullOrWhiteSpace(i_uc))
            {
                input_errors.Add("itemCost is required.");
            }
            else
            {
                // The 11-character limit counts every character of the decoded string as given,
                // not digits alone.
                if (!Global.IsNumeric(i_uc) || i_uc.Length > 11)
                {
                    input_errors.Add("itemCost is invalid.  Must be 11 chars or less.");
                }
                // As with quantity, the FillZero form is what reaches the service, so itemCost is
                // never passed raw.
                i_uc = Helpers.FillZero(i_uc, 11);
            }

            string i_acct_HASH = formData.Get("accountNumber") ?? ""; i_acct_HASH = System.Web.HttpUtility.UrlDecode(i_acct_HASH);
            if (i_acct_HASH.Length > 50)
            {
                input_errors.Add("accountNumber is invalid.  Max length is 50 chars.");
            }

            string i_proj_HASH = formData.Get("projectNumber") ?? ""; i_proj_HASH = System.Web.HttpUtility.UrlDecode(i_proj_HASH);
            if (i_proj_HASH.Length > 6)
            {
                input_errors.Add("projectNumber is invalid.  Max length is 6 chars.");
            }

            string i_eqp_HASH = formData.Get("fleetEquipNum") ?? ""; i_eqp_HASH = System.Web.HttpUtility.UrlDecode(i_eqp_HASH);
            if (i_eqp_HASH.Length > 5)
            {
                input_errors.Add("fleetEquipNum is invalid.  Max length is 5 chars.");
            }

            string i_job_HASH = formData.Get("fleetJobNum") ?? ""; i_job_HASH = System.Web.HttpUtility.UrlDecode(i_job_HASH);
            if (i_job_HASH.Length > 7)
            {
                input_errors.Add("fleetJobNum is invalid.  Max length is 7 chars.");
            }

            string i_repair_HASH = formData.Get("fleetJobRepairNum") ?? ""; i_repair_HASH = System.Web.HttpUtility.UrlDecode(i_repair_HASH);
            if (i_repair_HASH.Length > 5)
            {
                input_errors.Add("fleetJobRepairNum is invalid.  Max length is 5 chars.");
            }

            string i_wrkord_HASH = formData.Get("fleetWorkOrderNum") ?? ""; i_wrkord_HASH = System.Web.HttpUtility.UrlDecode(i_wrkord_HASH);
            if (i_wrkord_HASH.Length > 9)
            {
                input_errors.Add("fleetWorkOrderNum is invalid.  Max length is 9 chars.");
            }

            string i_jobord_HASH = formData.Get("fleetWorkOrderJobNum") ?? ""; i_jobord_HASH = System.Web.HttpUtility.UrlDecode(i_jobord_HASH);
            if (i_jobord_HASH.Length > 3)
            {
                input_errors.Add("fleetWorkOrderJobNum is invalid.  Max length is 3 chars.");
            }

            string i_rtrncred = formData.Get("returnCredit") ?? ""; i_rtrncred = HttpUtility.UrlDecode(i_rtrncred);
            if (i_rtrncred.Length > 1)
            {
                input_errors.Add("returnCredit is invalid.  Max length is 1 char.");
            }

            string i_reqn = formData.Get("reqNumber") ?? ""; i_reqn = System.Web.HttpUtility.UrlDecode(i_reqn);
            if (i_reqn.Length > 10)
            {
                input_errors.Add("reqNumber is invalid.  Max length is 10 char.");
            }

            // Collecting errors first means a caller with several bad fields sees all of them in
            // one response, not just the first.
            if (input_errors.Count > 0)
            {
                // This path returns before Execute and before the logging call, so rejected input
                // is not written to the info log.
                return FusionService.ErrorResult("8888", string.Join(", ", input_errors.ToArray()));
            }

            //assign values
            fs.i_action = i_action;
            // poNumber is assigned in its FillZero form. reqNumber is set next, though it was
            // validated last.
            fs.i_ponbr = i_ponbr;
            fs.i_reqn = i_reqn;
            fs.i_bldg = i_bldg;
            fs.i_com = i_com;
            fs.i_subcom = i_subcom;
            fs.i_item_HASH = i_item_HASH;
            fs.i_itemdesc = i_itemdesc;
            // i_qty and i_uc also carry their FillZero forms. The other fields keep their decoded
            // text unchanged.
            fs.i_qty = i_qty;
            fs.i_uom = i_uom;
            fs.i_uc = i_uc;
            fs.i_acct_HASH = i_acct_HASH;
            fs.i_proj_HASH = i_proj_HASH;
            fs.i_costcd = i_costcd;
            fs.i_eqp_HASH = i_eqp_HASH;
            fs.i_job_HASH = i_job_HASH;
            fs.i_repair_HASH = i_repair_HASH;
            fs.i_wrkord_HASH = i_wrkord_HASH;
            fs.i_jobord_HASH = i_jobord_HASH;
            fs.i_rtrncred = i_rtrncred;

            // Execute runs only after every field has passed validation. Its dynamic result is
            // converted to Result when returned.
            dynamic result = fs.Execute();

            // Only successful executions reach this logging call. Error results from the
            // validation step are never passed to it.
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;

        }
    }
}
