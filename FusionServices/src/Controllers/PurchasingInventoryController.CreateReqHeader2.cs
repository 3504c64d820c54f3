/*
 * Handles a POST that creates a requisition header. It reads form fields, URL-decodes and
 * validates them, then either returns one combined error or copies the values onto a dynamic
 * FusionService built for "PIFS004", runs it and returns its result. Validation gathers every
 * failure before returning, so the caller sees all problems in one response. The service object is
 * created and Authorize is called before any field is read.
 */
using NLog;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class PurchasingInventoryController : ApiController
    {
        #region Private Properties


        #endregion Private Properties

        #region Create Requisition Header

        [HttpPost]
        [Route("CreateReqHdr2")]
        public Result PostCreateReqHeader2(FormDataCollection formData)
        {
            // naviline is dynamic, so the i_ members assigned below are bound at runtime and a
            // misspelled name is not caught at compile time.
            dynamic naviline = new FusionService("PIFS004", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            var validationMessages = new List<string>();

            var tAction = formData.Get("action");
            // A missing action defaults to "A" before decoding. Only lengths above 1 are rejected,
            // so an empty value passes.
            tAction = tAction == null ? "A" : tAction;
            tAction = HttpUtility.UrlDecode(tAction);
            if (tAction.Length > 1)
            {
                validationMessages.Add("action is invalid.  Must be 1 char.");
            }

            var tReqType = formData.Get("reqType");
            tReqType = HttpUtility.UrlDecode(tReqType);
            if (string.IsNullOrWhiteSpace(tReqType))
            {
                validationMessages.Add("reqType is required.");
            }
            else if (tReqType.Length > 1)
            {
                validationMessages.Add("reqType is invalid.  Must be 1 char.");
            }

            var reasonDesc = formData.Get("reasonDesc");
            reasonDesc = HttpUtility.UrlDecode(reasonDesc);
            if (string.IsNullOrWhiteSpace(reasonDesc))
            {
                validationMessages.Add("reasonDesc is required.");
            }

            // reasonDesc and reqBy are checked only for presence, with no length limit.
            var reqBy = formData.Get("reqBy");
            reqBy = HttpUtility.UrlDecode(reqBy);
            if (string.IsNullOrWhiteSpace(reqBy))
            {
                validationMessages.Add("reqBy is required.");
            }

            // reqDate is neither required nor checked and is passed on as received.
            var reqDate = formData.Get("reqDate");
            reqDate = HttpUtility.UrlDecode(reqDate);

            var tVendor = formData.Get("vendorNumber");
            tVendor = tVendor == null ? "" : tVendor;
            tVendor = HttpUtility.UrlDecode(tVendor);
            // vendorNumber is optional. A blank or whitespace-only value such as "   " becomes "",
            // while "12345678" (8 chars) is rejected.
            if (string.IsNullOrWhiteSpace(tVendor))
            {
                tVendor = "";
            }
            else if (tVendor.Length > 7)
            {
                validationMessages.Add("vendorNumber is invalid.  Max length is 7 chars.");
            }

            var tContract = formData.Get("contractNumber");
            tContract = tContract == null ? "" : tContract;
            tContract = HttpUtility.UrlDecode(tContract);
            // contractNumber follows the same optional rule as vendorNumber, with a 10-char limit.
            if (string.IsNullOrWhiteSpace(tContract))
            {
                tContract = "";
            }
            else if (tContract.Length > 10)
            {
                validationMessages.Add("contractNumber is invalid.  Max length is 10 chars.");
            }

            var tShipTo = formData.Get("shipToCode");
            tShipTo = HttpUtility.UrlDecode(tShipTo);
            if (string.IsNullOrWhiteSpace(tShipTo))
            {
                validationMessages.Add("shipToCode is required.");
            }
            else if (tShipTo.Length > 2)
            {
                validationMessages.Add("shipToCode is invalid.  Must be 2 chars.");
            }

            var delvDate = formData.Get("deliverByDate");
            delvDate = HttpUtility.UrlDecode(delvDate);
            if (string.IsNullOrWhiteSpace(delvDate))
            {
                validationMessages.Add("deliveryDate is required.");
            }
            // The format check runs only on a non-empty value, so a missing date adds just the
            // "required" message, not both.
            if(!string.IsNullOrEmpty(delvDate) && !Global.IsValidMMddyy(delvDate))
            {
                    validationMessages.Add("deliverByDate must be a valid date in format: MMddyy");
            }

            var tFiscalYr = formData.Get("fiscalYearCode");
            tFiscalYr = HttpUtility.UrlDecode(tFiscalYr);
            if (string.IsNullOrWhiteSpace(tFiscalYr))
            {
                validationMessages.Add("fiscalYearCode is required.");
            }
            else if (tFiscalYr.Length > 1)
            {
                validationMessages.Add("fiscalYearCode is invalid.  Must be 1 char.");
            }

            // Any failure stops here, before the service is touched. The messages are joined with
            // ", " under code "8888", e.g. "reasonDesc is required., reqBy is required." when both
            // fields are absent.
            if (validationMessages.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", validationMessages.ToArray()));
            }

            // Values reach the service only after every check has passed. Blank optional fields
            // are sent as "".
            naviline.i_action = tAction;
            naviline.i_reqtype = tReqType;
            naviline.i_reason = reasonDesc;
            naviline.i_by = reqBy;
            naviline.i_date = reqDate;
            naviline.i_vendor = tVendor;
            naviline.i_contract = tContract;
            naviline.i_shipto = tShipTo;
            naviline.i_delvby = delvDate;
            naviline.i_fisyr = tFiscalYr;

            var retVal = naviline.Execute();
            // The result is logged with the controller context and then returned unchanged.
            Global.LogInfo(classLogger, ControllerContext, retVal);
            return retVal;
        }

        #endregion Create Requisition Header
    }
}
