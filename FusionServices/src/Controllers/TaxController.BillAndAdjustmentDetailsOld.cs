/*
 * Two POST endpoints pass tax bill and adjustment queries to backend FusionService programs. Each
 * builds a dynamic FusionService for a program name, authorizes the request against the calling
 * method, copies form fields onto named service fields, runs Execute, logs the Result and returns
 * it. The bill-details endpoint first URL-decodes, trims and validates every field and fills
 * defaults and widths. If any check fails, it returns a single error result before touching the
 * service fields. The adjustment endpoint passes decoded fields through without checks.
 */
namespace FusionServices.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Net.Http.Formatting;
    using System.Reflection;
    using System.Web;
    using System.Web.Http;

    public partial class TaxController : ApiController
    {
        [HttpPost]
        [Route("BillDetails")]
        public Result PostBillDetails(FormDataCollection formBody)
        {
            // The service is built before authorization, and Authorize receives this method's
            // metadata, so access is decided per endpoint.
            dynamic svc = new FusionService("TXAPII11", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Errors are collected instead of returned on the first failure, so one response
            // reports every bad field.
            var errors = new List<String>();

            string taxId = formBody.Get("taxID") ?? "";
            taxId = HttpUtility.UrlDecode(taxId).Trim();
            if (string.IsNullOrWhiteSpace(taxId))
            {
                errors.Add("taxID is required.");
            }
            else
            {
                // Only numeric values of at most 9 characters pass. For example, "12345" is
                // accepted, while "1234567890" or "12A" adds an error.
                if (!Global.IsNumeric(taxId) || taxId.Length > 9)
                {
                    errors.Add("taxID must be numeric.  Max of 9 digits.");
                }
                // FillZero runs even after a failed check; that is harmless because any recorded
                // error returns at the error check before the value is used.
                taxId = Helpers.FillZero(taxId, 9);
            }

            string rollCode = formBody.Get("rollCodes") ?? "";
            rollCode = HttpUtility.UrlDecode(rollCode).Trim();
            if (string.IsNullOrWhiteSpace(rollCode))
            {
                errors.Add("rollCodes is required");
            }
            else
            {
                if (rollCode.Length > 2)
                {
                    errors.Add("rollCodes is invalid.  Max of 2 chars.");
                }
                rollCode = rollCode.ToUpper();
            }
            // The default "1" applies both when the field is absent and, through the blank check,
            // when it is empty.
            string period = formBody.Get("period") ?? "1";
            period = HttpUtility.UrlDecode(period).Trim();
            if (string.IsNullOrWhiteSpace(period))
            {
                period = "1";
            }
            else if (!Global.IsNumeric(period) || period.Length > 1)
            {
                errors.Add("period must be numeric.  Max of 1 digit.");
            }

            // The page defaults to "00001", already at the 5-character width; a supplied "3" goes
            // through FillZero with width 5.
            string pageNumber = formBody.Get("pageNumber") ?? "00001";
            pageNumber = HttpUtility.UrlDecode(pageNumber).Trim();
            if (string.IsNullOrWhiteSpace(pageNumber))
            {
                pageNumber = "00001";
            }
            else
            {
                if (!Global.IsNumeric(pageNumber) || pageNumber.Length > 5)
                {
                    errors.Add("pageNumber must be numeric.  Max of 5 digits.");
                }
                pageNumber = Helpers.FillZero(pageNumber, 5);
            }

            // An absent or blank rows value becomes "9999", the largest number that 4 digits
            // allow.
            string rows = formBody.Get("rows") ?? "9999";
            rows = HttpUtility.UrlDecode(rows).Trim();
            if (string.IsNullOrWhiteSpace(rows))
            {
                rows = "9999";
            }
            else
            {
                if (!Global.IsNumeric(rows) || rows.Length > 4)
                {
                    errors.Add("rows must be numeric.  Max of 4 digits.");
                }
                rows = Helpers.FillZero(rows, 4);
            }

            string taxYear = formBody.Get("taxYear") ?? "";
            taxYear = HttpUtility.UrlDecode(taxYear).Trim();
            if (string.IsNullOrWhiteSpace(taxYear))
            {
                // This is reached only when the camel-case key is missing or blank; the lowercase
                // key is then read as a second spelling.
                taxYear = formBody.Get("taxyear") ?? "";
                if (string.IsNullOrWhiteSpace(taxYear))
                {
                    errors.Add("taxYear is required.");
                }
            }
            else
            {
                if (!Global.IsNumeric(taxYear) || taxYear.Length > 4)
                {
                    errors.Add("taxYear is invalid.  Max lenght is 4 digits.");
                }

                taxYear = Helpers.FillZero(taxYear, 4);
            }

            // Any validation error yields code "8888" with the messages joined by ", ", for
            // example "taxID is required., rollCodes is required".
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            svc.TAXIDA = taxId;      // 9.0 
            svc.TAXYEARA = taxYear;  // 4.0 
            svc.ROLLCODE = rollCode; // 2.0
            svc.PERIODA = period;    // 1.0
            svc.PAGEA = pageNumber;  // 5.0
            svc.ROWSA = rows;        // 4.0
            
            // The result is logged with the controller context and then returned unchanged.
            var result = svc.Execute();
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
            return result;
        }

        [HttpPost]
        [Route("AdjustmentDetailsOld")]
        public Result PostAdjustmentDetailsOld(FormDataCollection formBody)
        {
            dynamic svc = new FusionService("TXAPII12", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // UrlDecode of a missing field gives null, which becomes an empty string. Nothing is
            // trimmed, padded or validated here, so the backend program receives the values as
            // sent.
            svc.TAXIDA     = HttpUtility.UrlDecode(formBody.Get("taxID"))        ?? ""; // 9.0 
            svc.TAXYEARA   = HttpUtility.UrlDecode(formBody.Get("taxYear"))      ?? ""; // 4.0 
            svc.ROLLCODE   = HttpUtility.UrlDecode(formBody.Get("rollCodes"))    ?? ""; // 2.0
            svc.PERIODA    = HttpUtility.UrlDecode(formBody.Get("period"))       ?? ""; // 1.0
            svc.ENTITYCD   = HttpUtility.UrlDecode(formBody.Get("entityCode"))   ?? "";
            svc.ADJDATA    = HttpUtility.UrlDecode(formBody.Get("adjustedData")) ?? "";

            var result = svc.Execute();
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
            return result;
        }
    }
}
