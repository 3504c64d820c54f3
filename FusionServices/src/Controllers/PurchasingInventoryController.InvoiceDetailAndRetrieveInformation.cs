/*
 * Handles three POST actions that each pass URL-decoded form fields to a FusionService program and
 * return its result. Each action builds a dynamic FusionService with its own identifier, calls
 * Authorize with the running method, then reads, decodes and length-checks the fields. Messages
 * for failed checks are collected in one list, and any message returns an "8888" error result
 * before the service sees input. Otherwise the values are set as dynamic properties and Execute
 * runs. Its result is logged through Global.LogInfo with the shared classLogger and returned
 * unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    /// <summary>
    /// Purchasing Inventory Service
    /// </summary>
    public partial class PurchasingInventoryController : ApiController
    {
        /// <summary>
        /// SearchInvoiceDetail
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("SearchInvoiceDetail")]
        public Result PostSearchInvoiceDetail(FormDataCollection formData)
        {
            // The service is created before authorization and input checks. The parameter
            // properties set near the end of the action are assigned to this same dynamic
            // instance.
            dynamic service = new FusionService("PIFS013", this.Request);

            // GetCurrentMethod hands Authorize this action's own MethodInfo, so this line needs no
            // edit when copied into another action.
            FusionService.Authorize(this.Request, MethodInfo.GetCurrentMethod());
            List<string> lstErrorParameters = new List<string>();

            string vendorNumber = formData.Get("vendorNumber") ?? "";
            // Decoding comes before the checks, so the limits apply to decoded text. For example,
            // "%41" is three characters raw but one after decoding.
            vendorNumber = System.Web.HttpUtility.UrlDecode(vendorNumber);
            if (string.IsNullOrWhiteSpace(vendorNumber))
                lstErrorParameters.Add("vendorNumber is required.");
            else if (vendorNumber.Length > 7)
                lstErrorParameters.Add("vendorNumber is invalid.  Must be 7 chars or less.");

            // FillZero runs after the length check, so validation sees the raw value. It also runs
            // when errors were already found, but those requests return before anything is
            // assigned to the service.
            vendorNumber = Helpers.FillZero(vendorNumber, 7);

            // invoiceNumber and batchNumber are checked but never passed through FillZero, so they
            // reach the service exactly as decoded.
            string invoiceNumber = formData.Get("invoiceNumber") ?? "";
            invoiceNumber = System.Web.HttpUtility.UrlDecode(invoiceNumber);
            if (string.IsNullOrWhiteSpace(invoiceNumber))
                lstErrorParameters.Add("invoiceNumber is required.");
            else if (invoiceNumber.Length > 15)
                lstErrorParameters.Add("invoiceNumber is invalid.  Must be 15 chars or less.");

            string batchNumber = formData.Get("batchNumber") ?? "";
            batchNumber = System.Web.HttpUtility.UrlDecode(batchNumber);
            if (string.IsNullOrWhiteSpace(batchNumber))
                lstErrorParameters.Add("batchNumber is required.");
            else if (batchNumber.Length > 15)
                lstErrorParameters.Add("batchNumber is invalid.  Must be 15 chars or less.");

            string seqNumber = formData.Get("seqNumber") ?? "";
            seqNumber = System.Web.HttpUtility.UrlDecode(seqNumber);
            if (string.IsNullOrWhiteSpace(seqNumber))
                lstErrorParameters.Add("seqNumber is required.");
            else if (seqNumber.Length > 7)
                lstErrorParameters.Add("seqNumber is invalid.  Must be 7 chars or less.");

            seqNumber = Helpers.FillZero(seqNumber, 7);

            string fiscalYear = formData.Get("fiscalYear") ?? "";
            fiscalYear = System.Web.HttpUtility.UrlDecode(fiscalYear);
            // The limit is on decoded length. "2024" has four characters and is rejected, while
            // "24" passes and then goes through FillZero with width 3.
            if (string.IsNullOrWhiteSpace(fiscalYear))
                lstErrorParameters.Add("fiscalYear is required.");
            else if (fiscalYear.Length > 3)
                lstErrorParameters.Add("fiscalYear is invalid.  Must be 3 chars or less.");

            fiscalYear = Helpers.FillZero(fiscalYear, 3);

            string fyPeriod = formData.Get("fyPeriod") ?? "";
            fyPeriod = System.Web.HttpUtility.UrlDecode(fyPeriod);
            if (string.IsNullOrWhiteSpace(fyPeriod))
                lstErrorParameters.Add("fyPeriod is required.");
            else if (fyPeriod.Length > 3)
                lstErrorParameters.Add("fyPeriod is invalid.  Must be 3 chars or less.");

            fyPeriod = Helpers.FillZero(fyPeriod, 3);

            // All fields are validated before any is assigned to service, so Execute never runs with
            // a partly checked set. Messages are joined with ", ", e.g. "vendorNumber is
            // required., seqNumber is required.".
            if (lstErrorParameters.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", lstErrorParameters.ToArray()));

            // Property names on the dynamic service are bound at run time, so a misspelled name
            // here is not caught by the compiler.
            service.i_vend_HASH = vendorNumber;
            service.i_inv_HASH = invoiceNumber;
            service.i_batch_HASH = batchNumber;
            service.i_trans_HASH = seqNumber;
            service.i_fy = fiscalYear;
            service.i_fyperiod = fyPeriod;
            // Execute's result goes to the log with this controller's context and is then returned
            // as is, so callers receive whatever the service produced.
            dynamic rs = service.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, rs);
            return rs;
        }

        /// <summary>
        /// RetrieveBuildingInfo
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("RetrieveBuildingInfo")]
        public Result PostRetrieveBuildingInfo(FormDataCollection formData)
        {
            dynamic service = new FusionService("PIFS014", this.Request);

            FusionService.Authorize(this.Request, MethodInfo.GetCurrentMethod());

            List<string> lstErrorParameters = new List<string>();

            // Unlike the other actions, a missing field is not replaced with "". Only a non-blank
            // value over 2 characters is rejected, so blank, missing and one-character codes pass
            // and reach I_BLDG.
            string bldgCode = formData.Get("bldgCode");
            bldgCode = System.Web.HttpUtility.UrlDecode(bldgCode);
            if (!string.IsNullOrWhiteSpace(bldgCode) && bldgCode.Length > 2)
                lstErrorParameters.Add("bldgCode is invalid.  Must be 2 chars.");

            if (lstErrorParameters.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", lstErrorParameters.ToArray()));

            service.I_BLDG = bldgCode;
            dynamic rs = service.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, rs);
            return rs;
        }

        /// <summary>
        /// RetrieveItemInformation
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("RetrieveItemInformation")]
        public Result PostRetrieveItemInformation(FormDataCollection formData)
        {
            dynamic service = new FusionService("PIFS015", this.Request);

            FusionService.Authorize(this.Request, MethodInfo.GetCurrentMethod());
            List<string> lstErrorParameters = new List<string>();

            // All four fields in this action are optional: a missing field becomes "" and only its
            // length is checked. For example, itemNumber "123456" has 6 characters, exceeds 5, and
            // is rejected. Empty strings are still sent to the service.
            string itemNumber = formData.Get("itemNumber") ?? "";
            itemNumber = System.Web.HttpUtility.UrlDecode(itemNumber);
            if (itemNumber.Length > 5)
                lstErrorParameters.Add("itemNumber is invalid.  Max length is 5 chars.");

            string bldgCode = formData.Get("bldgCode") ?? "";
            bldgCode = System.Web.HttpUtility.UrlDecode(bldgCode);
            if (bldgCode.Length > 2)
                lstErrorParameters.Add("bldgCode is invalid.  Must be 2 chars.");

            string commodityCode = formData.Get("commodityCode") ?? "";
            commodityCode = System.Web.HttpUtility.UrlDecode(commodityCode);
            if (commodityCode.Length > 3)
                lstErrorParameters.Add("commodityCode is invalid.  Max length is 3 chars.");

            string subCommodityCode = formData.Get("subCommodityCode") ?? "";
            subCommodityCode = System.Web.HttpUtility.UrlDecode(subCommodityCode);
            if (subCommodityCode.Length > 3)
                lstErrorParameters.Add("subCommodityCode is invalid.  Max length is 3 chars.");

            if (lstErrorParameters.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", lstErrorParameters.ToArray()));

            // These values go to the service without FillZero, unlike the numeric fields in the
            // invoice search.
            service.I_in = itemNumber;
            service.I_BLDG = bldgCode;
            service.I_C = commodityCode;
            service.I_SC = subCommodityCode;
            dynamic rs = service.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, rs);
            return rs;
        }
    }
}
