/*
 * Validates the form fields of two POST endpoints, Commodities and CommSubComm, and passes them to
 * a dynamic FusionService call. Each action builds the service object and authorizes the request,
 * then checks each field into a shared error list or gives it a default. Any error returns a
 * single "8888" error result. Otherwise it sets the service properties, runs Execute, logs the
 * result and casts it to Result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Web.Http.Results;
using System.Reflection;
using System.Net.Http.Formatting;
using NLog;

namespace FusionServices.Controllers
{
    public partial class PurchasingInventoryController : ApiController
    {
        //Returns Classes and Commodities
        [HttpPost]
        [Route("Commodities")]
        public Result PostCommodities(FormDataCollection formData)
        {
            // fs is dynamic, so the properties assigned below are bound only at runtime; the
            // string argument is what separates this call from the "PIC2G006" call in
            // PostCommSubComm.
            dynamic fs = new FusionService("PIC2G005", Request);

            // The current method is passed by reflection, so Authorize sees this exact action and
            // its attributes.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Errors are gathered, not returned at the first failure, so one response lists every
            // bad field.
            var errMsg = new List<string>();

            // A missing field becomes "" through ??, is URL-decoded, and if still blank falls back
            // to company "000".
            var companyNumber = formData.Get("companyNumber") ?? "";
            companyNumber = HttpUtility.UrlDecode(companyNumber);
            if (string.IsNullOrWhiteSpace(companyNumber))
            {
                companyNumber = "000";
            }
            else
            {
                // Length is checked on the raw value before FillZero is called with width 3: "12"
                // passes, "1234" is rejected. FillZero still runs on invalid input, but the early
                // return below discards the value.
                if (!Global.IsNumeric(companyNumber) || companyNumber.Length > 3)
                    errMsg.Add("companyNumber is invalid.  Must be numeric.  Max of 3 digits.");
                companyNumber = Helpers.FillZero(companyNumber, 3);
            }

            var order = formData.Get("order") ?? "";
            order = HttpUtility.UrlDecode(order);
            if (string.IsNullOrWhiteSpace(order))
            {
                order = "";
            }
            else
            {
                // Only the length is checked, so any single character is accepted; upper-casing
                // makes "a" and "A" send the same value.
                if (order.Length > 1)
                    errMsg.Add("order is invalid.  Max of 1 char.");
                order = order.ToUpper();
            }

            var rows = formData.Get("rows") ?? "";
            rows = HttpUtility.UrlDecode(rows);
            if (string.IsNullOrWhiteSpace(rows))
            {
                // A blank rows value defaults to "9999", the largest value that fits the 4-digit
                // limit.
                rows = "9999";
            }
            else
            {
                if (!Global.IsNumeric(rows) || rows.Length > 4)
                    errMsg.Add("rows is invalid.  Must be numeric.  Max of 4 digits.");
                rows = Helpers.FillZero(rows, 4);
            }

            var pageNumber = formData.Get("pageNumber") ?? "";
            pageNumber = HttpUtility.UrlDecode(pageNumber);
            if (string.IsNullOrWhiteSpace(pageNumber))
            {
                // A blank page defaults to "00001", which already has the 5-digit width used
                // below.
                pageNumber = "00001";
            }
            else
            {
                if (!Global.IsNumeric(pageNumber) || pageNumber.Length > 5)
                    errMsg.Add("pageNumber is invalid.  Must be numeric.  Max of 5 digits.");
                pageNumber = Helpers.FillZero(pageNumber, 5);
            }

            if (errMsg.Count > 0)
            {
                // Returns before any property is set on fs, so Execute never runs with rejected
                // input; messages are joined with ", ", e.g. "order is invalid.  Max of 1 char.,
                // rows is invalid.  Must be numeric.  Max of 4 digits."
                return FusionService.ErrorResult("8888", string.Join(", ", errMsg.ToArray()));
            }

            fs.AT_AT_CONO = companyNumber;
            fs.ORDER = order;
            fs.ROWS = rows;
            fs.PAGEN = pageNumber;

            // The result is dynamic; it is logged as returned and then cast to Result at runtime.
            var wcfResult = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, wcfResult);

            return (Result)wcfResult;
        }

        //Returns Classes, Commodities, Sub Commodities, Classcodes, Subcommoditycodes and Commoditycodes
        [HttpPost]
        [Route("CommSubComm")]
        public Result PostCommSubComm(FormDataCollection formData)
        {
            // Follows the same steps as PostCommodities, with a required vendor number added.
            dynamic fs = new FusionService("PIC2G006", Request);

            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var errMsg = new List<string>();

            var companyNumber = formData.Get("companyNumber") ?? "";
            companyNumber = HttpUtility.UrlDecode(companyNumber);
            if (string.IsNullOrWhiteSpace(companyNumber))
            {
                companyNumber = "000";
            }
            else
            {
                if (!Global.IsNumeric(companyNumber) || companyNumber.Length > 3)
                    errMsg.Add("companyNumber is invalid.  Must be numeric.  Max of 3 digits.");
                companyNumber = Helpers.FillZero(companyNumber, 3);
            }

            // There is no ?? fallback here; UrlDecode returns null for null, and
            // IsNullOrWhiteSpace treats that as missing, so an absent vendorNumber is reported as
            // required, not given a default.
            var vendorNumber = formData.Get("vendorNumber");
            vendorNumber = HttpUtility.UrlDecode(vendorNumber);
            if (string.IsNullOrWhiteSpace(vendorNumber))
            {
                errMsg.Add("vendorNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(vendorNumber) || vendorNumber.Length > 10)
                    errMsg.Add("vendorNumber is invalid.  Must be numeric.  Max of 10 digits.");
                vendorNumber = Helpers.FillZero(vendorNumber, 10);
            }

            var order = formData.Get("order") ?? "";
            order = HttpUtility.UrlDecode(order);
            if (string.IsNullOrWhiteSpace(order))
            {
                order = "";
            }
            else
            {
                if (order.Length > 1)
                    errMsg.Add("order is invalid.  Max of 1 char.");
                order = order.ToUpper();
            }

            var rows = formData.Get("rows") ?? "";
            rows = HttpUtility.UrlDecode(rows);
            if (string.IsNullOrWhiteSpace(rows))
            {
                rows = "9999";
            }
            else
            {
                if (!Global.IsNumeric(rows) || rows.Length > 4)
                    errMsg.Add("rows is invalid.  Must be numeric.  Max of 4 digits.");
                rows = Helpers.FillZero(rows, 4);
            }
            var pageNumber = formData.Get("pageNumber") ?? "";
            pageNumber = HttpUtility.UrlDecode(pageNumber);
            if (string.IsNullOrWhiteSpace(pageNumber))
            {
                pageNumber = "00001";
            }
            else
            {
                if (!Global.IsNumeric(pageNumber) || pageNumber.Length > 5)
                    errMsg.Add("pageNumber is invalid.  Must be numeric.  Max of 5 digits.");
                pageNumber = Helpers.FillZero(pageNumber, 5);
            }

            if (errMsg.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errMsg.ToArray()));
            }

            fs.AT_AT_CONO = companyNumber;
            // The validated vendor number is sent in AT_AT_NSV_HASH, the one property
            // PostCommodities does not set.
            fs.AT_AT_NSV_HASH = vendorNumber;
            fs.ORDER = order;
            fs.ROWS = rows;
            fs.PAGEN = pageNumber;

            var wcfResult = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, wcfResult);

            return (Result)wcfResult;
        }
    }
}
