/*
 * Checks the form fields for a new requisition header, then passes them to a FusionService object
 * created with the name "PIFUS_RQ01" and returns the result of its Execute call. Each field is
 * read from the form, URL-decoded, and checked for presence and length. Every failure is added to
 * a list instead of stopping at the first one. Only when that list is empty are the values copied
 * onto the service's dynamic input members and the call run, after which the result is logged and
 * returned.
 */
using System;
using System.Web;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web.Http;
using System.Reflection;
using Newtonsoft.Json;
using System.Web.Http.ModelBinding;
using System.Net.Http.Headers;


using NLog;

namespace FusionServices.Controllers
{
    public partial class PurchasingInventoryController : ApiController
    {
        [HttpPost]
        [Route("CreateReqHdr")]
        public Result PostCreateReqHeader(FormDataCollection formData)
        {
            // The service is created before authorization and validation, but its input members
            // are assigned only after every check passes.
            dynamic ws = new FusionService("PIFUS_RQ01", this.Request);
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());

            // Gathers every validation message so the caller gets all problems back in one
            // response.
            List<string> errMsgs = new List<string>();

            //Get parameters
            String action = formData.Get("action");

            // Decoding comes before the length check, so limits apply to the decoded text: "%41"
            // is three characters raw but decodes to "A" and passes the one-character rule.
            if (action != null) { action = HttpUtility.UrlDecode(action); }
            if (String.IsNullOrWhiteSpace(action))
            {
                errMsgs.Add("action is required.");
            }
            else if (action.Length > 1)
            {
                errMsgs.Add("action is invalid.  Must be 1 char.");
            }

            String reqNumber = formData.Get("reqNumber");

            if (reqNumber != null) { reqNumber = HttpUtility.UrlDecode(reqNumber); }
            if (String.IsNullOrWhiteSpace(reqNumber))
            {
                errMsgs.Add("reqNumber is required when accessing via 3rd party.");
            }
            else if (reqNumber.Length > 30)
            {
                errMsgs.Add("reqNumber is invalid.  Must be 30 chars or less.");
            }

            String reqType = formData.Get("reqType");

            if (reqType != null) { reqType = HttpUtility.UrlDecode(reqType); }
            if (String.IsNullOrWhiteSpace(reqType))
            {
                errMsgs.Add("reqType is required.");
            }
            else if (reqType.Length > 1)
            {
                errMsgs.Add("reqType is invalid.  Must be 1 char.");
            }

            String reasonDesc = formData.Get("reasonDesc");

            if (reasonDesc != null) { reasonDesc = HttpUtility.UrlDecode(reasonDesc); }
            if (String.IsNullOrWhiteSpace(reasonDesc))
            {
                errMsgs.Add("reasonDesc is required.");
            }

            // A missing reqBy becomes an empty string, so the whitespace check below reports it as
            // required.
            String reqBy = formData.Get("reqBy") ?? "";

            if (reqBy != null) { reqBy = HttpUtility.UrlDecode(reqBy); }
            if (String.IsNullOrWhiteSpace(reqBy))
            {
                errMsgs.Add("reqBy is required.");
            }

            // reqDate is optional and is never validated, so it may reach the service as null.
            String reqDate = formData.Get("reqDate");

            if (reqDate != null) { reqDate = HttpUtility.UrlDecode(reqDate); }

            String vendorNumber = formData.Get("vendorNumber") ?? "";

            if (vendorNumber != null) { vendorNumber = HttpUtility.UrlDecode(vendorNumber); }
            // A blank or whitespace-only vendorNumber becomes an empty string, so the service gets
            // "" rather than spaces. Only a non-blank value longer than seven characters is an
            // error.
            if (String.IsNullOrWhiteSpace(vendorNumber))
            {
                vendorNumber = "";
            }
            else if (vendorNumber.Length > 7)
            {
                errMsgs.Add("vendorNumber is invalid.  Max length is 7 chars.");
            }

            String contractNumber = formData.Get("contractNumber") ?? "";

            if (contractNumber != null) { contractNumber = HttpUtility.UrlDecode(contractNumber); }
            // Uses the same normalisation as vendorNumber, with a ten-character limit.
            if (String.IsNullOrWhiteSpace(contractNumber))
            {
                contractNumber = "";
            }
            else if (contractNumber.Length > 10)
            {
                errMsgs.Add("contractNumber is invalid.  Max length is 10 chars.");
            }

            String shipToCode = formData.Get("shipToCode");

            if (shipToCode != null) { shipToCode = HttpUtility.UrlDecode(shipToCode); }
            if (String.IsNullOrWhiteSpace(shipToCode))
            {
                errMsgs.Add("shipToCode is required.");
            }
            else if (shipToCode.Length > 2)
            {
                errMsgs.Add("shipToCode is invalid.  Must be 2 chars.");
            }

            String deliverByDate = formData.Get("deliverByDate");

            if (deliverByDate != null) { deliverByDate = HttpUtility.UrlDecode(deliverByDate); }
            if (String.IsNullOrWhiteSpace(deliverByDate))
            {
                errMsgs.Add("deliveryDate is required.");
            }
            // A whitespace-only value such as "  " is not empty, so it reaches the format check as
            // well as the required check above and can add two messages.
            if (!String.IsNullOrEmpty(deliverByDate))
            {
                if (!Global.IsValidMMddyy(deliverByDate))
                {
                    errMsgs.Add("deliverByDate must be a valid date in format: MMddyy");
                }
            }

            String fiscalYearCode = formData.Get("fiscalYearCode");

            if (fiscalYearCode != null) { fiscalYearCode = HttpUtility.UrlDecode(fiscalYearCode); }
            if (String.IsNullOrWhiteSpace(fiscalYearCode))
            {
                errMsgs.Add("fiscalYearCode is required.");
            }
            else if (fiscalYearCode.Length > 1)
            {
                errMsgs.Add("fiscalYearCode is invalid.  Must be 1 char.");
            }
            
            // Errors
            if (errMsgs.Count > 0)
            {
                // The messages are joined with ", " under code "8888". For example, a missing
                // action and reqType give "action is required., reqType is required.". No input
                // members are set on this path.
                return FusionService.ErrorResult("8888", string.Join(", ", errMsgs.ToArray()));
            }

            //Run procedure
            ws.i_action = action;
            // The form's reqNumber is assigned to the member named i_3req_HASH.
            ws.i_3req_HASH = reqNumber;
            ws.i_reqtype = reqType;
            ws.i_reason = reasonDesc;
            ws.i_by = reqBy;
            ws.i_date = reqDate;
            ws.i_vendor = vendorNumber;
            ws.i_contract = contractNumber;
            ws.i_shipto = shipToCode;
            ws.i_delvby = deliverByDate;
            ws.i_fisyr = fiscalYearCode;
            var rslt = ws.Execute();
            Global.LogInfo(classLogger, ControllerContext, rslt);
            // Execute is called on a dynamic object, so its return value is dynamic and is cast to
            // Result here.
            return (Result)rslt;
        }

    }
}
