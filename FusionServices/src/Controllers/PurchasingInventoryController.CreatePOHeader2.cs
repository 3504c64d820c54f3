/*
 * Handles a POST that creates a purchase order header by reading form fields, URL-decoding each
 * one and checking it for presence and length, then passing them to a FusionService bound to
 * program "PIFS006". Every validation message is collected before anything returns, so a caller
 * sees all problems at once under error code 8888. Only when every check passes are the decoded
 * values copied onto the dynamic service object and executed. The execution result is logged and
 * returned unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;

using System.Net.Http.Headers;

using Newtonsoft.Json;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Reflection;

using System.ServiceModel;
using System.Xml;
namespace FusionServices.Controllers
{
    public partial class PurchasingInventoryController : ApiController
    {

        /// <summary>
        /// Called from the Universal Scan and purchase order pages.
        /// </summary>
        /// <param name="formData"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("CreatePOHdr2")]
        public Result PostCreatePOHeader2(System.Net.Http.Formatting.FormDataCollection formData)
        {
            // The service object is created and authorization is checked against the current
            // method before any form field is read.
            dynamic service = new FusionService("PIFS006", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            #region validate form data
            List<string> validations = new List<string>();
            string action = formData.Get("action");
            // A missing field decodes to null, and the whitespace test below treats null, empty
            // and blank values alike as absent.
            action = System.Web.HttpUtility.UrlDecode(action);
            if (string.IsNullOrWhiteSpace(action))
            {
                validations.Add("action is required.");
            }
            else if (action.Length > 1)
            {
                validations.Add("action is invalid.  Must be 1 char.");
            }

            // The purchase order type follows the same rule as action: it is required and at most
            // one character.
            string poType = formData.Get("poType");
            poType = System.Web.HttpUtility.UrlDecode(poType);
            if (string.IsNullOrWhiteSpace(poType))
            {
                validations.Add("poType is required.");
            }
            else if (poType.Length > 1)
            {
                validations.Add("poType is invalid.  Must be 1 char.");
            }

            string buyerCode = formData.Get("buyerCode");
            buyerCode = System.Web.HttpUtility.UrlDecode(buyerCode);
            if (string.IsNullOrWhiteSpace(buyerCode))
            {
                validations.Add("buyerCode is required.");
            }

            // The PO date is decoded but not checked here, so whatever arrives, null included, is
            // passed through to i_podate.
            string poDate = formData.Get("poDate");
            poDate = System.Web.HttpUtility.UrlDecode(poDate);

            string vendorNumber = formData.Get("vendorNumber");
            vendorNumber = System.Web.HttpUtility.UrlDecode(vendorNumber);
            if (string.IsNullOrWhiteSpace(vendorNumber))
            {
                validations.Add("Vendor Number is required.");
            }
            else if (vendorNumber.Length > 7)
            {
                validations.Add("vendorNumber is invalid.  Max length is 7 chars.");
            }

            // The contract number is optional; a missing or blank value is normalized to "", so "
            // " becomes "" and i_contract is never null.
            string contractNumber = formData.Get("contractNumber") ?? "";
            contractNumber = System.Web.HttpUtility.UrlDecode(contractNumber);
            if (string.IsNullOrWhiteSpace(contractNumber))
            {
                contractNumber = "";
            }
            else if (contractNumber.Length > 10)
            {
                validations.Add("contractNumber is invalid.  Max length is 10 chars.");
            }

            // The ship-to code is required, and any value longer than two characters is rejected.
            string shipToCode = formData.Get("shipToCode");
            shipToCode = System.Web.HttpUtility.UrlDecode(shipToCode);
            if (string.IsNullOrWhiteSpace(shipToCode))
            {
                validations.Add("shipToCode is required.");
            }
            else if (shipToCode.Length > 2)
            {
                validations.Add("shipToCode is invalid.  Must be 2 chars.");
            }

            // The "000000" default applies only when the field is absent; a field sent empty stays
            // empty after decoding.
            string delvByDateS = formData.Get("deliverByDate") ?? "000000";
            delvByDateS = System.Web.HttpUtility.UrlDecode(delvByDateS);

            string invToCode = formData.Get("invoiceToCode");
            invToCode = System.Web.HttpUtility.UrlDecode(invToCode);
            // The invoice-to code and the freight amount are optional, and their lengths are
            // checked only when they are not blank.
            if (!string.IsNullOrWhiteSpace(invToCode))
            {
                if (invToCode.Length > 2)
                {
                    validations.Add("invoiceToCode is invalid.  Must be 2 char.");
                }
            }

            string freight = formData.Get("freightAmount");
            freight = System.Web.HttpUtility.UrlDecode(freight);
            if (!string.IsNullOrWhiteSpace(freight))
            {
                // Freight is limited by character count, not parsed as a number, so "123456.78"
                // (nine characters) passes.
                if (freight.Length > 9)
                {
                    validations.Add("freightAmount is invalid.  Must be 9 chars or less.");
                }
            }

            if (validations.Count > 0)
            {
                // The messages are joined with commas, for example "action is required., poType is
                // required.".
                string errors = string.Join(", ", validations.ToArray());
                return FusionService.ErrorResult("8888", errors);
            }
         
            #endregion validate form data

            // These are dynamic assignments, so the i_ property names are resolved on the service
            // object at runtime.
            service.i_action = action;
            service.i_type = poType;
            service.i_buyer = buyerCode;
            service.i_podate = poDate;
            service.i_vendor = vendorNumber;
            service.i_contract = contractNumber;
            service.i_shipto = shipToCode;
            service.i_delvby = delvByDateS;
            service.i_invto = invToCode;
            service.i_freight = freight;
            dynamic result = service.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);


            return result;
        }

      

    }
}
