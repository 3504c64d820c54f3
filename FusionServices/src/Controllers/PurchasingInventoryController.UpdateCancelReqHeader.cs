/*
 * Two POST endpoints read requisition header fields from form data, URL-decode and check each one,
 * and pass them to a dynamic FusionService built for the PIFUS_RQ01 program. UpdateReqHdr checks
 * and sends eleven fields, while CancelReqHdr sends only the action and requisition number to the
 * same program. Each method builds the service and calls Authorize before reading any input. It
 * gathers every validation message rather than stopping at the first, and returns an error result
 * without executing when any message exists. On success the Execute result is logged and returned
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Net.Http.Formatting;
using Newtonsoft.Json;
using System.Linq.Expressions;
using System.Reflection;

namespace FusionServices.Controllers
{
    // ReSharper disable InconsistentNaming
    public partial class PurchasingInventoryController : ApiController
    {
        #region Naviline Purchasing Module Entries Routine

        /// <summary>
        /// Naviline Purchasing Inventory Requisition Header 
        /// </summary>
        /// <example> 
        /// /v8/Naviline/ProductInventory/UpdateReqHdr 
        /// </example>
        [HttpPost, Route("UpdateReqHdr")]
        public Result PostUpdateReqHeader(FormDataCollection formData)
        {
            dynamic fs = new FusionService("PIFUS_RQ01", Request);
            // Authorize receives this method's own MethodBase, so the check is tied to
            // PostUpdateReqHeader itself.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Collects every validation message so the caller sees all problems at once; an empty
            // list after all checks is the only path to Execute.
            List<string> reqErrors = new List<string>();

            //  Action
            string qsAction = formData.Get("action");
            // UrlDecode returns null for null input, so a missing field stays null and is caught
            // by the IsNullOrWhiteSpace test below.
            qsAction = System.Web.HttpUtility.UrlDecode(qsAction);
            // The length check runs only for non-blank values, so "AB" gets the invalid message
            // while a blank value gets only the required message.
            if (string.IsNullOrWhiteSpace(qsAction)) { reqErrors.Add("action is required."); }
            else if (qsAction.Length > 1) { reqErrors.Add("action is invalid.  Must be 1 char."); }

            //  Req Number
            string qsReqNumber = formData.Get("reqNumber");
            qsReqNumber = System.Web.HttpUtility.UrlDecode(qsReqNumber);
            if (string.IsNullOrWhiteSpace(qsReqNumber)) { reqErrors.Add("reqNumber is required."); }
            else if (qsReqNumber.Length > 30) { reqErrors.Add("reqNumber is invalid.  Must be 30 chars or less."); }

            //  Req Type
            string qsReqType = formData.Get("reqType");
            qsReqType = System.Web.HttpUtility.UrlDecode(qsReqType);
            if (string.IsNullOrWhiteSpace(qsReqType)) { reqErrors.Add("reqType is required."); }
            else if (qsReqType.Length > 1) { reqErrors.Add("reqType is invalid.  Must be 1 char."); }

            //  Req Reason
            string qsReqReason = formData.Get("reasonDesc");
            qsReqReason = System.Web.HttpUtility.UrlDecode(qsReqReason);
            if (string.IsNullOrWhiteSpace(qsReqReason)) { reqErrors.Add("reasonDesc is required."); }

            //  Req By 
            string qsReqBy = formData.Get("reqBy") ?? "";
            qsReqBy = System.Web.HttpUtility.UrlDecode(qsReqBy);
            if (string.IsNullOrWhiteSpace(qsReqBy)) { reqErrors.Add("reqBy is required."); }

            //  Req Date
            string qsReqDate = formData.Get("reqDate");
            // reqDate is decoded but has no checks, so whatever arrives, including null, is
            // assigned to i_date.
            qsReqDate = System.Web.HttpUtility.UrlDecode(qsReqDate);

            //  Vendor Number
            string qsVendorNumber = formData.Get("vendorNumber") ?? "";
            qsVendorNumber = System.Web.HttpUtility.UrlDecode(qsVendorNumber);
            // Blank vendor numbers become an empty string, which makes the field optional: "   "
            // becomes "" and passes, while "12345678" (8 chars) fails the 7-char limit.
            if (string.IsNullOrWhiteSpace(qsVendorNumber))
            {
                qsVendorNumber = "";
            }
            if(!string.IsNullOrEmpty(qsVendorNumber) && (qsVendorNumber.Length > 7)) { reqErrors.Add("vendorNumber is invalid.  Max length is 7 chars."); }

            //  Contract Number
            string qsContractNumber = formData.Get("contractNumber") ?? "";
            qsContractNumber = System.Web.HttpUtility.UrlDecode(qsContractNumber);
            // Same optional handling as the vendor number: a blank value is sent as "", and a
            // non-empty value may have at most 10 chars.
            if (string.IsNullOrWhiteSpace(qsContractNumber))
            {
                qsContractNumber = "";
            }
            if (!string.IsNullOrEmpty(qsContractNumber) && (qsContractNumber.Length > 10)) { reqErrors.Add("contractNumber is invalid.  Max length is 10 chars."); }

            //  Ship To Code
            string qsShipToCode = formData.Get("shipToCode");
            qsShipToCode = System.Web.HttpUtility.UrlDecode(qsShipToCode);
            if (string.IsNullOrWhiteSpace(qsShipToCode)) { reqErrors.Add("shipToCode is required."); }
            else if (qsShipToCode.Length > 2) { reqErrors.Add("shipToCode is invalid.  Must be 2 chars."); }

            //  Deliver By Date
            string qsDelvDateBy = formData.Get("deliverByDate");
            qsDelvDateBy = System.Web.HttpUtility.UrlDecode(qsDelvDateBy);
            if (string.IsNullOrWhiteSpace(qsDelvDateBy)) { reqErrors.Add("deliveryDate is required."); }
            // A whitespace-only value is not empty, so it gets the required message and is also
            // passed to Global.IsValidMMddyy; a missing value gets only the required message.
            if (!string.IsNullOrEmpty(qsDelvDateBy) && (!Global.IsValidMMddyy(qsDelvDateBy))) { reqErrors.Add("deliverByDate must be a valid date in format: MMddyy"); }

            //  fiscalYear
            string qsFiscalYr = formData.Get("fiscalYearCode");
            qsFiscalYr = System.Web.HttpUtility.UrlDecode(qsFiscalYr);
            if (string.IsNullOrWhiteSpace(qsFiscalYr)) { reqErrors.Add("fiscalYearCode is required."); }
            else if (qsFiscalYr.Length > 1) { reqErrors.Add("fiscalYearCode is invalid.  Must be 1 char."); }
            
            
            if (reqErrors.Count > 0)
            {
                // Messages are joined with ", ", for example "action is required., reqNumber is
                // required.", and no field is set on fs on this path.
                return FusionService.ErrorResult("8888", string.Join(", ", reqErrors.ToArray()));
            }

            // Every i_ field is assigned before Execute; the vendor and contract values may be ""
            // here, but never null.
            fs.i_action                   = qsAction;
            fs.i_3req_HASH                = qsReqNumber;
            fs.i_reqtype                  = qsReqType;
            fs.i_reason                   = qsReqReason;
            fs.i_by                       = qsReqBy;
            fs.i_date                     = qsReqDate;
            fs.i_vendor                   = qsVendorNumber;
            fs.i_contract                 = qsContractNumber;
            fs.i_shipto                   = qsShipToCode;
            fs.i_delvby                   = qsDelvDateBy;
            fs.i_fisyr                    = qsFiscalYr;

            // Execute runs with the fields set above, and its result is logged through classLogger
            // and then returned as-is.
            var result = fs.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, result);
            return result;
        }


        [HttpPost, Route("CancelReqHdr")]
        public Result PostCancelReqHeader(FormDataCollection formData)
        {
            // Uses the same program as the update endpoint, but only action and reqNumber are
            // assigned below; no other i_ field is set here.
            dynamic fs = new FusionService("PIFUS_RQ01", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            List<string> reqErrors = new List<string>();

            //  Action
            string qsAction = formData.Get("action");
            qsAction = System.Web.HttpUtility.UrlDecode(qsAction);
            if (string.IsNullOrWhiteSpace(qsAction)) { reqErrors.Add("action is required."); }
            else if (qsAction.Length > 1) { reqErrors.Add("action is invalid.  Must be 1 char."); }

            //  Req Number
            string qsReqNumber = formData.Get("reqNumber");
            qsReqNumber = System.Web.HttpUtility.UrlDecode(qsReqNumber);
            if (string.IsNullOrWhiteSpace(qsReqNumber)) { reqErrors.Add("reqNumber is required."); }
            else if (qsReqNumber.Length > 30) { reqErrors.Add("reqNumber is invalid.  Must be 30 chars or less."); }

            // Reports all errors together, as the update endpoint does, but covers only the two
            // fields checked here.
            if (reqErrors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", reqErrors.ToArray()));
            }

            fs.i_action = qsAction;
            fs.i_3req_HASH = qsReqNumber;


            var result = fs.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, result);
            return result;
        }



        #endregion
    }
    // ReSharper restore InconsistentNaming
}
