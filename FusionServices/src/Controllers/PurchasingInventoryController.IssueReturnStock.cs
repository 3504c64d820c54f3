/*
 * Handles a POST that issues or returns stock. It reads each form field, URL-decodes it, applies
 * defaults, and checks lengths and formats, collecting every problem instead of stopping at the
 * first. If any check fails, it returns a single error result. Otherwise it copies the values onto
 * a dynamic FusionService built for "PIAPIF013", executes it, logs the result and returns it.
 * Authorization runs after the service is constructed and before any field is read.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Http;
using System.Net.Http.Formatting;
using NLog;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Dynamic;

namespace FusionServices.Controllers
{
    /// <summary>
    /// /v1/Naviline/ProductInventory
    /// </summary>
    public partial class PurchasingInventoryController : ApiController
    {
        [HttpPost]
        [Route("IssueReturnStock")]
        public Result PostIssueReturnStock(FormDataCollection formData)
        {
            // Because the variable is dynamic, property names such as STKNBR set below are bound
            // at runtime.
            dynamic service = new FusionService("PIAPIF013", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> validationErrors = new List<string>();

            string stockNumber = formData.Get("stockNumber");
            stockNumber = HttpUtility.UrlDecode(stockNumber);
            if (string.IsNullOrWhiteSpace(stockNumber))
            {
                validationErrors.Add("stockNumber is required.");
            }
            else
            {
                // The stock number must be exactly 11 characters; whitespace-only input is
                // reported as missing instead.
                if (stockNumber.Length != 11)
                {
                    validationErrors.Add("stockNumber is invalid.  Must be 11 chars.");
                }
            }


            string costCode = formData.Get("costCode");
            costCode = HttpUtility.UrlDecode(costCode);
            if (string.IsNullOrWhiteSpace(costCode))
            {
                validationErrors.Add("costCode is required.");
            }
            else
            {
                // Only lengths above 2 are rejected, so a 1-character cost code passes.
                if (costCode.Length > 2)
                {
                    validationErrors.Add("costCode is invalid.  Must be 2 chars.");
                }
            }


            string issueReturnQuantity = formData.Get("issueReturnQuantity");
            issueReturnQuantity = HttpUtility.UrlDecode(issueReturnQuantity);
            if (string.IsNullOrWhiteSpace(issueReturnQuantity))
            {
                // A blank quantity defaults to "1.00" and skips the decimal check.
                issueReturnQuantity = "1.00";
            }
            else
            {
                // The length limit counts the decimal point, so "12345678.90" is exactly 11
                // characters.
                if (!Global.IsDecimal2(issueReturnQuantity) || issueReturnQuantity.Length > 11)
                {
                    validationErrors.Add("issueReturnQuantity is invalid.  Must be 2 digit decimal.  Max length is 11 char.");
                }
            }


            string issueReturnFlag = formData.Get("issueReturnFlag") ?? "";
            issueReturnFlag = HttpUtility.UrlDecode(issueReturnFlag);
            if (string.IsNullOrWhiteSpace(issueReturnFlag))
            {
                // A blank flag defaults to "I"; any other single character is accepted without
                // checking its value.
                issueReturnFlag = "I";
            }
            else
            {
                if (issueReturnFlag.Length > 1)
                {
                    validationErrors.Add("issueReturnFlag is invalid.  Max length is 1 char.");
                }
            }


            string expenditureAcct = formData.Get("expenditureAcct");
            expenditureAcct = HttpUtility.UrlDecode(expenditureAcct);
            if (string.IsNullOrWhiteSpace(expenditureAcct))
            {
                validationErrors.Add("expenditureAcct is required.");
            }
            else
            {
                // An over-long account is passed to Helpers.Truncate with a limit of 50 instead of
                // being rejected.
                expenditureAcct = Helpers.Truncate(expenditureAcct, 50);
            }


            string rtn = formData.Get("returnValue") ?? "";
            rtn = HttpUtility.UrlDecode(rtn);
            if (string.IsNullOrWhiteSpace(rtn))
            {
                // Whitespace-only input becomes an empty string, which is what is sent as RTN.
                rtn = "";
            }
            else
            {
                if (rtn.Length > 1)
                {
                    validationErrors.Add("returnValue is invalid.  Max length is 1 char.");
                }
            }

            if (validationErrors.Count > 0)
            {
                // Messages are joined with ", ", so two missing fields give "stockNumber is
                // required., costCode is required.".
                return FusionService.ErrorResult("8888", string.Join(", ", validationErrors.ToArray()));
            }


            // Fields are set only after validation passes; each trailing note gives the field's
            // width.
            service.STKNBR = stockNumber;   // 11; P
            service.COSTCD = costCode;      // 2; P
            service.IRQTY = issueReturnQuantity;    // 11.2; P
            service.IRFLG = issueReturnFlag;   // 1; P, Default is I
            service.EXACCT = expenditureAcct;   // 50; P
            service.RTN = rtn;   // 1; P
            var result = service.Execute();
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
            return result;
        }

    }
}
