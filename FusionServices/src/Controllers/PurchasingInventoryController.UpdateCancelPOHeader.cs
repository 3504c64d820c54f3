/*
 * Two POST endpoints hand purchase-order header data to the backend program "PIFUS_PO02": one
 * updates a header, the other cancels one. Each creates the dynamic FusionService and calls
 * Authorize before any form field is read. Each then URL-decodes its fields and collects every
 * validation message into one list. Any message returns a single "8888" error result. Otherwise
 * the values are copied onto the service, Execute runs, and its result is logged and returned.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;
using IBM.Data.DB2.iSeries;
using NLog;

namespace FusionServices.Controllers
{
    /// <summary>
    /// ProductInventory - PIFUS_PO02
    /// </summary>
    public partial class PurchasingInventoryController : ApiController
    {

        #region "PO Header"

        /// <summary>
        /// UpdatePOHeader - PIFUS_PO02 - action update - i_action = "U"
        /// </summary>
        /// <param name="formData">action=U&poNumber=000052&poType=S&buyerCode=JED&poDate=10012023&vendorNumber=000402</param>
        /// <returns></returns>
        [HttpPost]
        [Route("UpdatePOHdr")]
        public Result PostUpdatePOHeader(FormDataCollection formData)
        {
            // Both endpoints use this same program name. Only the "action" field separates them,
            // and it is checked for length only, so any single character is accepted here.
            dynamic Svc = new FusionService("PIFUS_PO02", this.Request);
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());

            //Get Form Values
            List<string> errorMessage = new List<string>();

            string i_action = formData.Get("action");
            // UrlDecode returns null for a missing field, so the null falls through to the
            // IsNullOrWhiteSpace check below.
            i_action = HttpUtility.UrlDecode(i_action);
            if (string.IsNullOrWhiteSpace(i_action))
            {
                errorMessage.Add("action is required.");
            }
            else
            {
                // Messages are collected rather than returned at once, so one response reports
                // every bad field.
                if (i_action.Length > 1) { errorMessage.Add("action is invalid.  Must be 1 char."); }
            }

            string io_ponbr = formData.Get("poNumber");
            io_ponbr = HttpUtility.UrlDecode(io_ponbr);
            if (string.IsNullOrWhiteSpace(io_ponbr))
            {
                errorMessage.Add("poNumber is required when accessing via 3rd party.");
            }
            else
            {
                // The value is passed on as sent, with no padding: "52" stays "52", unlike in the
                // cancel endpoint.
                if (io_ponbr.Length > 6) { errorMessage.Add("poNumber is invalid.  Must be 6 chars or less."); }
            }


            string i_type = formData.Get("poType");
            i_type = HttpUtility.UrlDecode(i_type);
            if (string.IsNullOrWhiteSpace(i_type))
            {
                errorMessage.Add("poType is required.");
            }
            else
            {
                if (i_type.Length > 1) { errorMessage.Add("poType is invalid.  Must be 1 char."); }
            }

            string i_buyer = formData.Get("buyerCode");
            i_buyer = HttpUtility.UrlDecode(i_buyer);
            // buyerCode is only required; no length limit is applied.
            if (string.IsNullOrWhiteSpace(i_buyer))
            {
                errorMessage.Add("buyerCode is required.");
            }


            // poDate has no presence or format check, so a missing date reaches the service as
            // null.
            string i_podate = formData.Get("poDate");
            i_podate = HttpUtility.UrlDecode(i_podate);


            string i_vendor = formData.Get("vendorNumber");
            i_vendor = HttpUtility.UrlDecode(i_vendor);
            if (string.IsNullOrWhiteSpace(i_vendor))
            {
                errorMessage.Add("Vendor Number is required.");
            }
            else
            {
                if (i_vendor.Length > 7) { errorMessage.Add("vendorNumber is invalid.  Max length is 7 chars."); }
            }

            // contractNumber is optional. Both a missing value and a blank one become "", so the
            // service always receives a string for it.
            string i_contract = formData.Get("contractNumber") ?? "";
            i_contract = HttpUtility.UrlDecode(i_contract);
            if (string.IsNullOrWhiteSpace(i_contract))
            {
                i_contract = "";
            }
            else
            {
                if (i_contract.Length > 10) { errorMessage.Add("contractNumber is invalid.  Max length is 10 chars."); }
            }

            string i_shipto = formData.Get("shipToCode");
            i_shipto = HttpUtility.UrlDecode(i_shipto);
            if (string.IsNullOrWhiteSpace(i_shipto))
            {
                errorMessage.Add("shipToCode is required.");
            }
            else
            {
                if (i_shipto.Length > 2) { errorMessage.Add("shipToCode is invalid.  Must be 2 chars."); }
            }


            // The "000000" default applies only when the field is absent. A field sent blank stays
            // blank, because there is no whitespace check here.
            string i_delvby = formData.Get("deliverByDate") ?? "000000";
            i_delvby = HttpUtility.UrlDecode(i_delvby);
            

            string i_invto = formData.Get("invoiceToCode");
            i_invto = HttpUtility.UrlDecode(i_invto);
            // invoiceToCode and freightAmount are optional. When they are missing, null is still
            // assigned to the service below.
            if (!string.IsNullOrWhiteSpace(i_invto))
            {
                if (i_invto.Length > 2) { errorMessage.Add("invoiceToCode is invalid.  Must be 2 char."); }
            }


            string i_freight = formData.Get("freightAmount");
            i_freight = HttpUtility.UrlDecode(i_freight);
            // Only the length is checked, not whether the value is numeric. For example,
            // "1234.5678" is 9 chars and passes.
            if (!string.IsNullOrWhiteSpace(i_freight))
            {
                if (i_freight.Length > 9) { errorMessage.Add("freightAmount is invalid.  Must be 9 chars or less."); }
            }

            
            //Check for errors
            if (errorMessage.Count > 0)
            {
                // The messages are joined with ", ", e.g. "action is required., poType is
                // required.".
                return FusionService.ErrorResult("8888", string.Join(", ", errorMessage.ToArray()));
            }

            //Set PIF Values
            Svc.i_action = i_action;
            // These are runtime-bound assignments on the dynamic service, so a misspelled property
            // name is not caught at compile time.
            Svc.io_ponbr = io_ponbr;
            Svc.i_type = i_type;
            Svc.i_buyer = i_buyer;
            Svc.i_podate = i_podate;
            Svc.i_vendor = i_vendor;
            Svc.i_contract = i_contract;
            Svc.i_shipto = i_shipto;
            Svc.i_delvby = i_delvby;
            Svc.i_invto = i_invto;
            Svc.i_freight = i_freight;


            //Make Call
            dynamic rtn = Svc.Execute();

            // The logging covers only results returned by Execute; validation failures return
            // earlier and are not logged here.
            Global.LogInfo(classLogger, this.ControllerContext, rtn);
            

            // rtn is dynamic and is converted to Result at runtime when returned.
            return rtn;
        }//PostUpdatePOHeader


        /// <summary>
        /// CancelPOHeader - PIFUS_PO02 - action cancel - i_action = "X"
        /// </summary>
        /// <param name="formData">action=X&poNumber=52</param>
        /// <returns></returns>
        [HttpPost]
        [Route("CancelPOHdr")]
        public Result PostCancelPOHeader(FormDataCollection formData)
        {
            // The cancel request sends only the action and the PO number to the program.
            dynamic Svc = new FusionService("PIFUS_PO02", this.Request);
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());

            //Get Form Values
            List<string> errorMessage = new List<string>();

            string i_action = formData.Get("action");
            i_action = HttpUtility.UrlDecode(i_action);
            if (string.IsNullOrWhiteSpace(i_action))
            {
                errorMessage.Add("action is required.");
            }
            else
            {
                if (i_action.Length > 1) { errorMessage.Add("action is invalid.  Must be 1 char."); }
            }

            string io_ponbr = formData.Get("poNumber");
            io_ponbr = HttpUtility.UrlDecode(io_ponbr);
            if (string.IsNullOrWhiteSpace(io_ponbr))
            {
                errorMessage.Add("poNumber is required.");
            }
            else
            {
                if (io_ponbr.Length > 6) { errorMessage.Add("poNumber is invalid.  Must be 6 chars or less."); }
                // The number goes through Helpers.FillZero with width 6, a step the update
                // endpoint skips. This also runs after a failed length check, but the error return
                // below then discards the value.
                io_ponbr = Helpers.FillZero(io_ponbr, 6);
            }


            // Same error shape as the update endpoint: code "8888" with the joined messages.
            if (errorMessage.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errorMessage.ToArray()));
            }



            //Set PIF Values
            Svc.i_action = i_action;
            Svc.io_ponbr = io_ponbr;

            //Make Call
            dynamic rtn = Svc.Execute();

            // The result is logged before returning, whatever the service reported.
            Global.LogInfo(classLogger, this.ControllerContext, rtn);
            
            return rtn;
        }//PostCancelPOHeader

        #endregion


    }
}
