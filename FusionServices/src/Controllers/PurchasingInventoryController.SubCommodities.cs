/*
 * Two POST endpoints handle sub-commodity data: SubComm sends a paged request by company and
 * vendor, and AddCommSubComm sends a request by company, vendor, commodity and sub-commodity. Each
 * one builds a dynamic FusionService for its own program identifier and authorizes the caller
 * against the current method. Each form field is URL-decoded, defaulted or validated, and then
 * normalized. Every validation failure is gathered into one list, so a single error result reports
 * them all. Only when that list is empty are the values copied onto the service's properties,
 * after which Execute runs and its result is logged and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using NLog;
using IBM.Data.DB2.iSeries;
using System.Data.Odbc;
using System.Xml.Serialization;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;


namespace FusionServices.Controllers
{
    public partial class PurchasingInventoryController : ApiController
    {
        //command log

        [HttpPost]
        [Route("SubComm")]
        public Result PostSubComm(FormDataCollection formData)
        {
            // The service is created before validation so this same instance receives the fields
            // set further down. Because it is dynamic, the property names assigned later are bound
            // at run time and the compiler does not check them.
            dynamic fusionService = new FusionService("PIC2G006", base.Request);

            // User Authorization
            FusionService.Authorize(base.Request, System.Reflection.MethodBase.GetCurrentMethod());

            // Failures are collected instead of returned one at a time, so a caller sending a bad
            // vendor and bad rows sees both messages in one response.
            List<string> paramErrors = new List<string>();

            //Validating and converting parameters 
            string companyNumber = formData.Get("companyNumber") ?? "";
            // Decoding happens before the length check, so an encoded value is measured by its
            // decoded length.
            companyNumber = HttpUtility.UrlDecode(companyNumber);
            if (String.IsNullOrWhiteSpace(companyNumber))
            {
                //default companyNumber
                companyNumber = "000";
            }
            else
            {
                // The length is checked before FillZero runs, so a value such as "12" passes here
                // and is then widened to 3.
                if (!Global.IsNumeric(companyNumber) || companyNumber.Length > 3)
                {
                    paramErrors.Add("companyNumber is invalid.  Must be numeric.  Max of 3 digits.");
                }
                companyNumber = Helpers.FillZero(companyNumber, 3);
            }

            // Unlike the optional fields, this one has no empty-string fallback, so a missing
            // field and a blank one both end up reported as required.
            string vendorNumber = formData.Get("vendorNumber");
            vendorNumber = HttpUtility.UrlDecode(vendorNumber);
            if (String.IsNullOrWhiteSpace(vendorNumber))
            {
                paramErrors.Add("vendorNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(vendorNumber) || vendorNumber.Length > 10)
                {
                    paramErrors.Add("vendorNumber is invalid.  Must be numeric.  Max of 10 digits.");
                }
                vendorNumber = Helpers.FillZero(vendorNumber, 10);
            }

            string order = formData.Get("order") ?? "";
            order = HttpUtility.UrlDecode(order);
            // Whitespace-only input falls into this branch, so "  " becomes an empty order and is
            // not rejected.
            if (String.IsNullOrWhiteSpace(order))
            {
                //default order
                order = "";
            } 
            else
            {
                if (order.Length > 1)
                {
                    paramErrors.Add("order is invalid.  Max of 1 char.");
                }
                // Upper-casing makes "a" and "A" the same; it happens after the length check,
                // which a one-character value always passes.
                order = order.ToUpper();
            }

            string rows = formData.Get("rows") ?? "";
            rows = HttpUtility.UrlDecode(rows);
            // With no rows value the default "9999" is used, which fills all 4 allowed digits.
            if (String.IsNullOrWhiteSpace(rows))
            {
                //default rows
                rows = "9999";
            }
            else
            {
                if (!Global.IsNumeric(rows) || rows.Length > 4)
                {
                    paramErrors.Add("rows is invalid.  Must be numeric.  Max of 4 digits.");
                }
                rows = Helpers.FillZero(rows, 4);
            }

            string pageNumber = formData.Get("pageNumber") ?? "";
            pageNumber = HttpUtility.UrlDecode(pageNumber);
            // A blank page number defaults to page "00001", already 5 wide, so it does not go
            // through FillZero.
            if (String.IsNullOrWhiteSpace(pageNumber))
            {
                //default pageNumber
                pageNumber = "00001";
            }
            else
            {
                if (!Global.IsNumeric(pageNumber) || pageNumber.Length > 5)
                {
                    paramErrors.Add("pageNumber is invalid.  Must be numeric.  Max of 5 digits.");
                }
                pageNumber = Helpers.FillZero(pageNumber, 5);
            }

            //Check for invalid params
            if (paramErrors.Count > 0)
            {
                // This return happens before any property is assigned and before Execute, so
                // nothing reaches the service while input is invalid.
                return FusionService.ErrorResult("8888", String.Join(", ", paramErrors.ToArray()));
            }

            fusionService.AT_AT_CONO = companyNumber;
            fusionService.AT_AT_NSV_HASH = vendorNumber;
            fusionService.ORDER = order;
            fusionService.ROWS = rows;
            fusionService.PAGEN = pageNumber;

            // Execute runs with the five properties set above; its result is logged and then
            // returned unchanged.
            var resultObject = fusionService.Execute();
            Global.LogInfo(classLogger, ControllerContext, resultObject);
            return resultObject;
        }

        [HttpPost]
        [Route("AddCommSubComm")]
        public Result PostAddCommSubComm(FormDataCollection formData)
        {
            dynamic fusionService = new FusionService("PIC2G007", base.Request);

            // User Authorization
            FusionService.Authorize(base.Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> paramErrors = new List<string>();

            //Validating and converting parameters 
            string companyNumber = formData.Get("companyNumber") ?? "";
            companyNumber = HttpUtility.UrlDecode(companyNumber);
            if (String.IsNullOrWhiteSpace(companyNumber))
            {
                //default companyNumber
                companyNumber = "000";
            }
            else
            {
                if (!Global.IsNumeric(companyNumber) || companyNumber.Length > 3)
                {
                    paramErrors.Add("companyNumber is invalid.  Must be numeric.  Max of 3 digits.");
                }
                companyNumber = Helpers.FillZero(companyNumber, 3);
            }

            string vendorNumber = formData.Get("vendorNumber");
            vendorNumber = HttpUtility.UrlDecode(vendorNumber);
            if (String.IsNullOrWhiteSpace(vendorNumber))
            {
                paramErrors.Add("vendorNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(vendorNumber) || vendorNumber.Length > 10)
                {
                    paramErrors.Add("vendorNumber is invalid.  Must be numeric.  Max of 10 digits.");
                }
                vendorNumber = Helpers.FillZero(vendorNumber, 10);
            }

            // The commodity code is required and limited to 3 characters, but unlike the numeric
            // fields it is not checked with IsNumeric and not passed to FillZero.
            string commodityCode = formData.Get("commodityCode") ?? "";
            commodityCode = HttpUtility.UrlDecode(commodityCode);
            if (String.IsNullOrWhiteSpace(commodityCode))
            {
                paramErrors.Add("commodityCode is required.");
            }
            else
            {
                if (commodityCode.Length > 3)
                {
                    paramErrors.Add("commodityCode is invalid.  Max of 3 chars.");
                }
                commodityCode = commodityCode.ToUpper();
            }

            string subCommodityCode = formData.Get("subCommodityCode") ?? "";
            subCommodityCode = HttpUtility.UrlDecode(subCommodityCode);
            // The sub-commodity is optional; a blank value is sent as an empty string while the
            // commodity stays required.
            if (String.IsNullOrWhiteSpace(subCommodityCode))
            {
                //default subCommodityCode
                subCommodityCode = "";
            }
            else
            {
                if (subCommodityCode.Length > 3)
                {
                    paramErrors.Add("subCommodityCode is invalid.  Max of 3 chars.");
                }
                subCommodityCode = subCommodityCode.ToUpper();
            }

            //Check for invalid params
            if (paramErrors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", paramErrors.ToArray()));
            }

            // Only four properties are set here, compared with five in SubComm, because this
            // request carries no order or paging values.
            fusionService.AT_AT_CONO = companyNumber;
            fusionService.AT_AT_NSV_HASH = vendorNumber;
            fusionService.AT_AT_COM = commodityCode;
            fusionService.AT_AT_SCOM = subCommodityCode;

            var resultObject = fusionService.Execute();
            Global.LogInfo(classLogger, ControllerContext, resultObject);
            return resultObject;
        }
    }
}
