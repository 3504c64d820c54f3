/*
 * Handles a POST tax account search. It reads five optional form fields and URL-decodes and trims
 * each one, then validates, pads, truncates or upper-cases them as needed. If any validation
 * message was collected, it returns an error result with code 8888 and the service is never
 * called. Otherwise it copies the normalized values onto a dynamic service object bound to
 * TXAPII01, executes it, logs the result and returns that result unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Http.Controllers;
using Newtonsoft.Json.Linq;
using System.Reflection;
using NLog;

namespace FusionServices.Controllers
{
    [RoutePrefix("v3/Naviline/Tax")]
    public partial class TaxController : ApiController
    {
        [HttpPost]
        [Route("AccountSearch")]
        public Result PostAccountSearch(FormDataCollection formBody)
        {
            dynamic service = new FusionService("TXAPII01", Request);  // link to specific webservice on mainframe
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());  // Authorize based on database entry for connected token

            #region Parameters...

            // Validate request parameters
            List<string> errors = new List<string>();

            string taxid = formBody.Get("taxID") ?? "";
            taxid = HttpUtility.UrlDecode(taxid).Trim();
            // A blank or whitespace-only field becomes an empty string, so an omitted search
            // criterion reaches the service as "".
            if (string.IsNullOrWhiteSpace(taxid))
            {
                taxid = "";
            }
            else
            {
                if (!Global.IsNumeric(taxid) || taxid.Length > 9)
                {
                    errors.Add("taxID must be numeric.  Max of 9 digits.");
                }
                // Padding runs even when the check above failed, but the error return below stops
                // the value from ever being sent.
                taxid = Helpers.FillZero(taxid, 9);
            }

            string ownerName = formBody.Get("ownerName") ?? "";
            ownerName = HttpUtility.UrlDecode(ownerName).Trim();
            if (string.IsNullOrWhiteSpace(ownerName))
            {
                ownerName = "";
            }
            else
            {
                // The owner name is capped at 30 characters and upper-cased, while the street name
                // keeps its case.
                ownerName = Helpers.Truncate(ownerName, 30).ToUpper();
            }

            string streetName = formBody.Get("streetName") ?? "";
            streetName = HttpUtility.UrlDecode(streetName).Trim();
            if (string.IsNullOrWhiteSpace(streetName))
            {
                streetName = "";
            }
            else
            {
                streetName = Helpers.Truncate(streetName, 25);
            }

            string rollCodes = formBody.Get("rollCodes") ?? "";
            rollCodes = HttpUtility.UrlDecode(rollCodes).Trim();
            if (string.IsNullOrWhiteSpace(rollCodes))
            {
                rollCodes = "";
            }
            else
            {
                // Roll codes are capped at 40 characters and upper-cased.
                rollCodes = Helpers.Truncate(rollCodes, 40).ToUpper();
            }

            string taxYear = formBody.Get("taxYear") ?? "";
            taxYear = HttpUtility.UrlDecode(taxYear).Trim();
            if (string.IsNullOrWhiteSpace(taxYear))
            {
                taxYear = "";
            }
            else if (!Global.IsNumeric(taxYear) || taxYear.Length > 4)
            {
                errors.Add("taxYear is invalid.  Must be numeric.  Max of 4 digits.");
            }

            // Respond to errors...
            if (errors.Count > 0)
            {
                // Messages are joined with ", ", so a request that fails both checks reports both.
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }
            #endregion

			// Property names on the dynamic object are resolved at run time, so a misspelled name
			// is not caught at compile time.
			service.TAXIDA = taxid;
			service.OWNERNM = ownerName;
			service.STREETNM = streetName;
			service.ROLLCDS = rollCodes;
			service.TAXYEAR = taxYear;

            var dcmResult = service.Execute();

            Global.LogInfo(classLogger, ControllerContext, dcmResult);  // Log result

			return dcmResult;  // Return result
        }
    }
}
