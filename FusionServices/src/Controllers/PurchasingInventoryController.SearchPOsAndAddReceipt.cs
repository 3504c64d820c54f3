/*
 * Exposes four POST endpoints that check URL-decoded form fields and pass them to a FusionService
 * transaction: searching purchase orders by number (two variants), a search that sends only an
 * action code, and adding a receipt. Each handler builds its transaction, authorizes the current
 * method, and collects every validation message before deciding anything. If any message exists,
 * it returns a single "8888" error result with the messages joined by ", ". Otherwise it assigns
 * the inputs as dynamic members, executes the transaction, logs the result with the controller
 * context, and returns it.
 */
using CS_threescale;
using IBM.Data.DB2.iSeries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.Web;
using System.Web.Http;
using Newtonsoft.Json;

namespace FusionServices.Controllers
{
    public partial class PurchasingInventoryController : ApiController
    {

        #region Instance Methods

        /// <summary>
        /// Search Purchase Orders for specific PO
        /// </summary>
        /// <param name="formData"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("SearchPOByNumber")]
        public Result PostSearchPOByNumber(FormDataCollection formData)
        {
            // The transaction is dynamic, so the i_* members assigned later are resolved only at
            // run time, and a misspelled member name is not caught at compile time.
            dynamic transaction = new FusionService("PIFUS_PO01", Request);

            // Authorize specific method on Action Controller
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());


            /**********************************************************/

            var errorMessages = new List<string>();


            // Get returns null for a missing field, and UrlDecode leaves null as null, so a
            // missing field falls into the "required" branch below.
            var action = formData.Get("action");
            action = HttpUtility.UrlDecode(action);
            // After decoding, action must be exactly one character that is not whitespace: empty,
            // missing or blank input fails as required, and two or more characters fail as
            // invalid.
            if (string.IsNullOrWhiteSpace(action)) { errorMessages.Add("action is required."); } else if (action.Length > 1) { errorMessages.Add("action is invalid.  Must be 1 char."); }

            var poNbr = formData.Get("poNumber");
            poNbr = HttpUtility.UrlDecode(poNbr);
            // Here poNumber is optional; a blank or missing value skips validation and padding and
            // is sent as received.
            if (!string.IsNullOrWhiteSpace(poNbr))
            {
                // The length is checked before padding, so 1 to 6 numeric characters pass and
                // "1234567" is rejected.
                if (!Global.IsNumeric(poNbr) || poNbr.Length > 6) errorMessages.Add("poNumber is invalid.  Must be 6 chars or less.");
                // Padding runs even after an error was added, but the early return below then
                // discards the padded value.
                poNbr = Helpers.FillZero(poNbr, 6);
            }


            // All fields are checked first, so one response reports every problem, for example
            // "action is required., poNumber is invalid.  Must be 6 chars or less.".
            if (errorMessages.Count > 0) return FusionService.ErrorResult("8888", string.Join(", ", errorMessages.ToArray()));

            /**********************************************************/

            transaction.i_action = action;
            transaction.i_ponbr = poNbr;

            // Only this point reaches the transaction; every earlier exit returns the local error
            // result.
            var returnData = transaction.Execute();
            Global.LogInfo(classLogger, base.ControllerContext, returnData);
            return returnData;
        }


        /// <summary>
        /// search purchase orders suitable for receipt by number
        /// </summary>
        /// <param name="formData"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("SearchPOByNumber2")]
        public Result PostSearchPOByNumber2(FormDataCollection formData)
        {
            // This variant uses its own transaction name and, below, a different input member
            // (i_pono) and Execute2 instead of Execute.
            dynamic transaction = new FusionService("PIFS010", Request);

            // Authorize specific method on Action Controller
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());


            /**********************************************************/

            var errorMessages = new List<string>();

            var poNbr = formData.Get("poNumber");
            poNbr = HttpUtility.UrlDecode(poNbr);
            // Unlike SearchPOByNumber, poNumber is required here.
            if (string.IsNullOrWhiteSpace(poNbr)) {   errorMessages.Add("poNumber is required."); } else {
                if (!Global.IsNumeric(poNbr) || poNbr.Length > 6) errorMessages.Add("poNumber is invalid.  Must be 6 chars or less.");
                poNbr = Helpers.FillZero(poNbr, 6);
            }

            if (errorMessages.Count > 0) return FusionService.ErrorResult("8888", string.Join(", ", errorMessages.ToArray()));

            /**********************************************************/

            transaction.i_pono = poNbr;

            // Execute2 is called where the other handlers call Execute; the result is logged and
            // returned unchanged.
            var returnData = transaction.Execute2();
            Global.LogInfo(classLogger, base.ControllerContext, returnData);
            return returnData;
        }



        /// <summary>
        /// Search Purchase Orders for specific Date
        /// </summary>
        /// <param name="formData"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("SearchPOByDate")]
        public Result PostSearchPOByDate(FormDataCollection formData)
        {
            // This is the same transaction name as SearchPOByNumber, but only i_action is set; no
            // date or PO number field is read from the form.
            dynamic transaction = new FusionService("PIFUS_PO01", Request);

            // Authorize specific method on Action Controller
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());


            /**********************************************************/

            var errorMessages = new List<string>();


            var action = formData.Get("action");
            action = HttpUtility.UrlDecode(action);
            // The action rule matches SearchPOByNumber: exactly one non-blank character.
            if (string.IsNullOrWhiteSpace(action)) { errorMessages.Add("action is required."); } else if (action.Length > 1) { errorMessages.Add("action is invalid.  Must be 1 char."); }


            if (errorMessages.Count > 0) return FusionService.ErrorResult("8888", string.Join(", ", errorMessages.ToArray()));
            /**********************************************************/

            transaction.i_action = action;

            var returnData = transaction.Execute();
            Global.LogInfo(classLogger, base.ControllerContext, returnData);
            return returnData;
        }


        /// <summary>
        /// Insert PO Receipt
        /// </summary>
        /// <param name="formData"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("AddReceipt")]
        public Result PostAddReceipt(FormDataCollection formData)
        {
            // The receipt is built from four inputs: the padded PO number, who received it, an
            // optional date, and the line-quantity text.
            dynamic transaction = new FusionService("PIFUS_RC01", Request);

            // Authorize specific method on Action Controller
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());


            /**********************************************************/

            var errorMessages = new List<string>();

            var poNbr = formData.Get("poNumber");
            poNbr = HttpUtility.UrlDecode(poNbr);
            // poNumber is required and then validated and padded as in the search endpoints.
            if (string.IsNullOrWhiteSpace(poNbr)) { errorMessages.Add("poNumber is required."); } else
            {
                if (!Global.IsNumeric(poNbr) || poNbr.Length > 6) errorMessages.Add("poNumber is invalid.  Must be 6 chars or less.");
                poNbr = Helpers.FillZero(poNbr, 6);
            }

            var rcvBy = formData.Get("rcvBy");
            rcvBy = HttpUtility.UrlDecode(rcvBy);
            // rcvBy must be 1 to 15 characters after decoding.
            if (string.IsNullOrWhiteSpace(rcvBy)) { errorMessages.Add("rcvBy is required."); } else if (rcvBy.Length > 15) { errorMessages.Add("rcvBy is invalid.  Must be 15 chars or less."); }

            var rcvDate = formData.Get("rcvDate");
            rcvDate = HttpUtility.UrlDecode(rcvDate);
            // Only a null or empty rcvDate skips the MMddyy check; a whitespace-only value still
            // goes to IsValidMMddyy.
            if (!string.IsNullOrEmpty(rcvDate) && !Global.IsValidMMddyy(rcvDate)) errorMessages.Add("rcvDate must be a valid date in format: MMddyy");

            var lineQty = formData.Get("lineQuantity");
            lineQty = HttpUtility.UrlDecode(lineQty);
            // lineQuantity is checked only for presence and a 1200-character limit; its contents
            // are not parsed here.
            if (string.IsNullOrWhiteSpace(lineQty)) { errorMessages.Add("lineQuantity is required."); } else if (lineQty.Length > 1200) { errorMessages.Add("lineQuantity is invalid.  Must be 1200 chars or less."); }

            if (errorMessages.Count > 0) return FusionService.ErrorResult("8888", string.Join(", ", errorMessages.ToArray()));

            /**********************************************************/

            transaction.i_ponbr = poNbr;
            transaction.i_rcvby = rcvBy;
            // rcvDate is passed as decoded, so an omitted date reaches the transaction as null or
            // empty.
            transaction.i_rcvdate = rcvDate;
            transaction.i_lineqty = lineQty;

            var returnData = transaction.Execute();
            Global.LogInfo(classLogger, base.ControllerContext, returnData);
            return returnData;
        }
        #endregion


    }
}
