/*
 * Two POST endpoints read form fields, URL-decode and validate them, and gather every validation
 * failure into a single error result. When the input is valid, they copy the values onto a dynamic
 * FusionService object and return what its Execute call yields, after logging it. Each endpoint
 * builds its service with its own program code and calls Authorize before reading any fields.
 * Vendor and PO numbers are length-checked and then passed to Helpers.FillZero with widths 7 and
 * 6. Requisition searches also accept four optional MMDDYY date bounds.
 */
using System;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Timers;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Http.Results;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection;

namespace FusionServices.Controllers
{
    public partial class PurchasingInventoryController : ApiController
    {
        [HttpPost, Route("SearchReqs")]
        public Result PostSearchReqs(FormDataCollection formData)
        {
            // The service object is created first, then Authorize is given the request and this
            // method's reflection info.
            dynamic service = new FusionService("PIFS009", Request);FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            List<string> errors = new List<string>();

            // A missing field becomes an empty string, so the Length checks and comparisons below
            // never see null.
            string vendorNumber = formData.Get("vendorNumber") ?? "";
            vendorNumber = HttpUtility.UrlDecode(vendorNumber);
            // Length is measured after decoding, so an encoded value such as %41 counts as one
            // character.
            if(vendorNumber.Length > 7) {
                errors.Add("vendorNumber is invalid.  Must be 7 chars or less.");
            }
            // Empty values skip FillZero and stay empty when assigned to the service.
            if(vendorNumber != "") {
                vendorNumber = Helpers.FillZero(vendorNumber, 7);
            }

            string poNumber = formData.Get("poNumber") ?? "";
            poNumber = HttpUtility.UrlDecode(poNumber);
            if(poNumber.Length > 6) {
                errors.Add("poNumber is invalid.  Must be 6 chars or less.");
            }
            if(poNumber != "") {
                poNumber = Helpers.FillZero(poNumber, 6);
            }

            string reqDateFrom = formData.Get("reqDateFrom") ?? "";
            reqDateFrom = HttpUtility.UrlDecode(reqDateFrom);
            if(reqDateFrom != "") {
                // An empty date skips validation entirely; a non-empty one must pass IsValidMMddyy
                // and be at most 6 characters.
                if(!Global.IsValidMMddyy(reqDateFrom) || reqDateFrom.Length > 6) {
                    errors.Add("reqDateFrom is invalid.  Must be MMDDYY.  Max length is 6 digits.");
                }
            }

            string reqDateTo = formData.Get("reqDateTo") ?? "";
            reqDateTo = HttpUtility.UrlDecode(reqDateTo);
            if(reqDateTo != "") {
                if(!Global.IsValidMMddyy(reqDateTo) || reqDateTo.Length > 6) {
                    errors.Add("reqDateTo is invalid.  Must be MMDDYY.  Max length is 6 digits.");
                }
            }

            string editDateFrom = formData.Get("editDateFrom") ?? "";
            editDateFrom = HttpUtility.UrlDecode(editDateFrom);
            if(editDateFrom != "") {
                if(!Global.IsValidMMddyy(editDateFrom) || editDateFrom.Length > 6) {
                    errors.Add("editDateFrom is invalid.  Must be MMDDYY.  Max length is 6 digits.");
                }
            }

            string editDateTo = formData.Get("editDateTo") ?? "";
            editDateTo = HttpUtility.UrlDecode(editDateTo);
            if(editDateTo != "") {
                if(!Global.IsValidMMddyy(editDateTo) || editDateTo.Length > 6) {
                    errors.Add("editDateTo is invalid.  Must be MMDDYY.  Max length is 6 digits.");
                }
            }

            // All messages are joined with ", ", so one bad vendor and one bad PO give a single
            // result listing both, with code 8888.
            if(errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errors));
            }

            // These are members on a dynamic object, so the compiler does not check their names; a
            // misspelt member only shows up at run time.
            service.i_pono = poNumber;
            service.i_rvnd = vendorNumber;
            service.i_reqfrom = reqDateFrom;
            service.i_reqto = reqDateTo;
            service.i_edtfrom = editDateFrom;
            service.i_edtto = editDateTo;
            dynamic res = service.Execute();
            // The raw Execute result is logged with the controller context before being returned
            // unchanged.
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, res);

            return res;
        }

        [HttpPost, Route("SearchInvoices")]
        public Result PostSearchInvoices(FormDataCollection formData)
        {
            // This follows the same pattern as PostSearchReqs under program code PIFS012, but
            // checks only the vendor and PO fields.
            dynamic service = new FusionService("PIFS012", Request);FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            List<string> errors = new List<string>();

            string vendorNumber = formData.Get("vendorNumber") ?? "";
            vendorNumber = HttpUtility.UrlDecode(vendorNumber);
            if(vendorNumber.Length > 7) {
                errors.Add("vendorNumber is invalid.  Must be 7 chars or less.");
            }
            if(vendorNumber != "") {
                vendorNumber = Helpers.FillZero(vendorNumber, 7);
            }

            string poNumber = formData.Get("poNumber") ?? "";
            poNumber = HttpUtility.UrlDecode(poNumber);
            if(poNumber.Length > 6) {
                errors.Add("poNumber is invalid.  Must be 6 chars or less.");
            }
            if(poNumber != "") {
                poNumber = Helpers.FillZero(poNumber, 6);
            }

            if(errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errors));
            }

            // These values go to the _HASH members rather than to i_pono and i_rvnd as in the
            // requisition search.
            service.i_po_HASH = poNumber;
            service.i_vend_HASH = vendorNumber;
            dynamic res = service.Execute();
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, res);

            return res;
        }
    }
}
