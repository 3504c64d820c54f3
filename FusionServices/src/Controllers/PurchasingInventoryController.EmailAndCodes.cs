#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using System.Web.Http.ModelBinding;
using System.Web.Http.Routing;
using Newtonsoft.Json;

using static FusionServices.Global;

#endregion

namespace FusionServices.Controllers
{
    public partial class PurchasingInventoryController : ApiController
    {
        /// <summary>Retrieve email addresses vendor.</summary>
        /// <param name="formData">...</param>
        /// <returns>Success or Fail object..</returns>
        /// <remarks>..</remarks>
        /// <response code="200">Retrieve email header values.</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="403">Forbidden</response>
        /// <response code="404">The resource cannot be found.</response>
        [HttpPost]
        [Route("EmailAddress")]
        public Result PostEmailAddress(FormDataCollection formData)
        {
            // The service object is dynamic, so the parameter names set on it below are only
            // checked when Execute runs. It is created before the API key check, so that check
            // applies to a service that already exists.
            dynamic service = new FusionService("PIC2G002", this.Request);

            //
            // Validate api key
            //
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());

            //
            // Get parameters
            //
            var errorList = new List<string>();
            //
            // Convert blanks to 000 for companyNumber  -  Max is 3 digits
            //
            var companyNumber = formData.Get("companyNumber") ?? "";
            // The request value is decoded before any check, so the length limits apply to the
            // decoded text. A missing field has already become "" through the ?? above.
            companyNumber = HttpUtility.UrlDecode(companyNumber);
            if (string.IsNullOrWhiteSpace(companyNumber))
            {
                companyNumber = "000";
            }
            else
            {
                // An invalid value is still padded below. The error list stops the call before the
                // padded value reaches the back end.
                if (!Global.IsNumeric(companyNumber) || companyNumber.Length > 3)
                {
                    errorList.Add("companyNumber is invalid.  Must be numeric.  Max of 3 digits.");
                }
                // Padded to exactly 3 characters so the back end always gets a fixed-width company
                // number.
                companyNumber = Helpers.FillZero(companyNumber, 3);
            }
            //
            // Convert blanks to empty string for vendorNumber  -  Max is 10 digits
            //
            var vendorNumber = formData.Get("vendorNumber") ?? "";
            vendorNumber = HttpUtility.UrlDecode(vendorNumber);
            if (string.IsNullOrWhiteSpace(vendorNumber))
            {
                // A whitespace-only vendor number is sent as an empty string and is not padded.
                vendorNumber = "";
            }
            else
            {
                if (!Global.IsNumeric(vendorNumber) || vendorNumber.Length > 10)
                {
                    errorList.Add("vendorNumber is invalid.  Must be numeric.  Max of 10 digits.");
                }
                // Padded to 10 characters, matching the 10-digit limit checked above.
                vendorNumber = Helpers.FillZero(vendorNumber, 10);
            }
            //
            // Validate errors
            //
            if (errorList.Count > 0)
            {
                // All field errors are collected first, so one "8888" result reports every bad
                // field at once instead of only the first.
                return FusionService.ErrorResult("8888", string.Join(", ", errorList.ToArray()));
            }

            //
            // Call database
            //  
            service.AT_AT_CONO = companyNumber;
            // The vendor number is sent in the AT_AT_NSV_HASH field.
            service.AT_AT_NSV_HASH = vendorNumber;

            dynamic results = service.Execute();

            //
            // Log exit
            //
            Global.LogInfo(PurchasingInventoryController.classLogger, base.ControllerContext, results);

            return results;
        }

        /// <summary>Retrieve minority codes.</summary>
        /// <param name="formBody">...</param>
        /// <returns>object.</returns>
        /// <remarks>
        /// companyId - For our operating companies, it will always be 110.  We'll need to get it for each operating company as they come online.
        /// </remarks>
        /// <response code = "200">Returns minority codes list.</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="403">Forbidden</response>
        /// <response code="404">The resource cannot be found.</response>
        [HttpPost]
        [Route("MinorityCodes")]
        public Result PostMinorityCodes(FormDataCollection formBody)
        {
            //
            // Initialize
            //
            dynamic service = new FusionService("PIC2G004", this.Request);

            //
            // Validate api key
            //
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());
            // ****************************************************
            //  vvvv PLEASE: No validation in this method vvvv
            // ****************************************************

            //
            // Call database
            //
            service.AT_AT_CONO = HttpUtility.UrlDecode(formBody.Get("companyNumber"));
            // No checks or padding are done in this method. Values go to the back end exactly as
            // decoded. A missing companyNumber has no ?? default, so it reaches the back end as
            // null.
            service.AT_AT_CDTP = HttpUtility.UrlDecode(formBody.Get("cdtp")??"");
            service.ORDER = HttpUtility.UrlDecode(formBody.Get("order") ?? "");
            // These defaults ("0050" rows, page "00001") differ from the PICodes endpoint, which
            // defaults rows to "9999". Supplied values are not padded here.
            service.ROWS = HttpUtility.UrlDecode(formBody.Get("rows") ?? "0050");
            service.PAGEN = HttpUtility.UrlDecode(formBody.Get("pageNumber") ?? "00001");
            // This uses the same back-end program (PIC2G004) as PostPICodes, but without that
            // method's validation.
            dynamic results = service.Execute();

            //
            // Log exit
            //
            Global.LogInfo(PurchasingInventoryController.classLogger, base.ControllerContext, results);

            return results;
        }

        /// <summary>Get Purchasing &amp; Inventory Codes for the client.</summary>
        /// <param name="formData">...</param>
        /// <returns>object.</returns>
        /// <remarks>
        /// companyId - For our operating companies, it will always be 110.  We'll need to get it for each operating company as they come online.
        /// </remarks>
        /// <response code = "200">Returns codes list.</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="403">Forbidden</response>
        /// <response code="404">The resource cannot be found.</response>
        [HttpPost]
        [Route("PICodes")]
        public Result PostPICodes(FormDataCollection formData)
        {
            //
            // Initialize
            //
            dynamic service = new FusionService("PIC2G004", this.Request);

            //
            // Validate api key
            //
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());
            var errorList = new List<string>();

            //
            // Convert blanks to 000 for companyNumber  -  Max is 3 digits
            //
            var companyNumber = formData.Get("companyNumber") ?? "";
            companyNumber = HttpUtility.UrlDecode(companyNumber);
            if (string.IsNullOrWhiteSpace(companyNumber))
            {
                companyNumber = "000";
            }
            else
            {
                if (!Global.IsNumeric(companyNumber) || companyNumber.Length > 3)
                {
                    errorList.Add("companyNumber is invalid.  Must be numeric.  Max of 3 digits.");
                }
                companyNumber = Helpers.FillZero(companyNumber, 3);
            }
            //
            // codeType
            //
            var codeType = formData.Get("codeType");
            // codeType has no ?? default. A missing field decodes to null, and the blank check
            // below treats null as missing.
            codeType = HttpUtility.UrlDecode(codeType);
            if (string.IsNullOrWhiteSpace(codeType))
            {
                errorList.Add("codeType is required");
            }
            else
            {
                // Unlike the other fields, codeType has no default, so a blank value is always an
                // error.
                if (codeType.Length > 2)
                {
                    errorList.Add("codeType is invalid.  Max of 2 chars.");
                }
                // Uppercased after the length check. The back end receives one case whatever the
                // caller sends.
                codeType = codeType.ToUpper();
            }

            //
            // Convert blanks to empty string for order  -  Max is 1 digits
            //
            var order = formData.Get("order") ?? "";
            order = HttpUtility.UrlDecode(order);
            if (string.IsNullOrWhiteSpace(order))
            {
                // A whitespace-only order is sent as an empty string.
                order = "";
            }
            else
            {
                if (order.Length > 1)
                {
                    errorList.Add("order is invalid.  Max of 1 char.");
                }
                // Order is limited to one character and uppercased, but it is not checked to be
                // numeric.
                order = order.ToUpper();
            }


            //
            // Convert blanks to "9999" for rows  -  Max is 4 digits
            //
            var rows = formData.Get("rows") ?? "";
            rows = HttpUtility.UrlDecode(rows);
            if (string.IsNullOrWhiteSpace(rows))
            {
                // A blank rows value becomes "9999", the largest 4-digit value. It is already 4
                // characters, so it needs no padding.
                rows = "9999";
            }
            else
            {
                if (!Global.IsNumeric(rows) || rows.Length > 4)
                {
                    errorList.Add("rows is invalid.  Must be numeric.  Max of 4 digits.");
                }
                // Padded to 4 characters to match the width of the "9999" default.
                rows = Helpers.FillZero(rows, 4);
            }

            //
            // Convert blanks to "00001" for pageNumber  -  Max is 5 digits
            //
            var pageNumber = formData.Get("pageNumber") ?? "";
            pageNumber = HttpUtility.UrlDecode(pageNumber);
            if (string.IsNullOrWhiteSpace(pageNumber))
            {
                // A blank page number defaults to the first page, already 5 characters wide.
                pageNumber = "00001";
            }
            else
            {
                if (!Global.IsNumeric(pageNumber) || pageNumber.Length > 5)
                {
                    errorList.Add("pageNumber is invalid.  Must be numeric.  Max of 5 digits.");
                }
                // Padded to 5 characters so supplied and default page numbers have the same width.
                pageNumber = Helpers.FillZero(pageNumber, 5);
            }

            //
            // Validate errors
            //
            if (errorList.Count > 0)
            {
                // Returns before any service field is set, so the back end is never called with
                // invalid input.
                return FusionService.ErrorResult("8888", string.Join(", ", errorList.ToArray()));
            }

            //
            // Call database
            //   
            service.AT_AT_CONO = companyNumber;
            service.AT_AT_CDTP = codeType;
            service.ORDER = order;
            service.ROWS = rows;
            service.PAGEN = pageNumber;
            // Fields are only assigned after validation passes, so Execute never sees a value that
            // failed a check.
            dynamic results = service.Execute();

            //
            // Log exit
            //
            Global.LogInfo(PurchasingInventoryController.classLogger, base.ControllerContext, results);

            return results;
        }

    }
}
