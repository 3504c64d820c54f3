/*
 * Two POST endpoints of the tax controller read URL-encoded form fields, decode and trim them, and
 * check each against numeric and length rules. Messages from every failed check are gathered in
 * one list so that a single error result reports them all. When nothing fails, the normalized
 * values are copied onto a dynamic FusionService object, which is then executed. Its result is
 * logged and returned as is. BillInformation requires a tax ID, while every RollCodes input is
 * optional and has a default.
 */
using System.Collections.Generic;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class TaxController : ApiController
    {
        //Tax/BillInformation
        [HttpPost]
        [Route("BillInformation")]
        public Result PostBillInformation(FormDataCollection formBody)
        {
            // The service object is created before authorization, but its dynamic properties are
            // only filled after every validation check has passed.
            dynamic service = new FusionService("TXAPII05C", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            // Errors are collected rather than returned at the first failure, so the caller sees
            // every problem in one response, joined by ", ".
            List<string> errors = new List<string>();

            //tax ID
            string taxID = formBody.Get("taxID") ?? "";
            taxID = HttpUtility.UrlDecode(taxID).Trim();
            // taxID is the only required field in this endpoint. A blank value adds an error, but
            // the remaining fields are still checked so their messages can be reported too.
            if (string.IsNullOrWhiteSpace(taxID))
            {
                errors.Add("taxID is required.");
            }
            else
            {
                if (!Global.IsNumeric(taxID) || taxID.Length > 9)
                {
                    errors.Add("taxID must be numeric.  Max of 9 digits.");
                }

                // The width of 9 matches the digit limit checked above. This line also runs after
                // an error was added, but that value is never used because the method returns
                // early.
                taxID = Helpers.FillZero(taxID, 9);
            }

            //Member Name
            string memberName = formBody.Get("memberName") ?? "";
            memberName = HttpUtility.UrlDecode(memberName).Trim();
            if (string.IsNullOrWhiteSpace(memberName))
            {
                memberName = "";
            }
            else
            {
                // The member name is cut to 10 characters and then uppercased. A blank value stays
                // an empty string rather than being rejected.
                memberName = Helpers.Truncate(memberName, 10).ToUpper();
            }

            //page number actual
            string pageNumberActual = formBody.Get("pageNumber") ?? "";
            pageNumberActual = HttpUtility.UrlDecode(pageNumberActual).Trim();
            if (string.IsNullOrWhiteSpace(pageNumberActual))
            {
                pageNumberActual = "";
            }
            else
            {
                if (!Global.IsNumeric(pageNumberActual) || pageNumberActual.Length > 5)
                {
                    errors.Add("pageNumber must be numeric.  Max of 5 digits.");
                }

                pageNumberActual = Helpers.FillZero(pageNumberActual, 5);
            }

            //Rows
            string rows = formBody.Get("rows") ?? "0050";
            rows = HttpUtility.UrlDecode(rows).Trim();
            if (string.IsNullOrWhiteSpace(rows))
            {
                rows = "0050";
            }
            else
            {
                if (!Global.IsNumeric(rows) || rows.Length > 4)
                {
                    errors.Add("rows must be numeric.  Max of 4 digits.");
                }

                rows = Helpers.FillZero(rows, 4);
            }

            //tax year
            string taxYear = formBody.Get("taxYear") ?? "";
            taxYear = HttpUtility.UrlDecode(taxYear).Trim();
            if (string.IsNullOrWhiteSpace(taxYear))
            {
                taxYear = "";
            }
            else
            {
                if (!Global.IsNumeric(taxYear) || taxYear.Length > 4)
                {
                    errors.Add("taxYear is invalid.  Max lenght is 4 digits.");
                }
                taxYear = Helpers.FillZero(taxYear, 4);
            }

            //selected VIN
            string vinNumberind = formBody.Get("VINNumber") ?? "Y";
            vinNumberind = HttpUtility.UrlDecode(vinNumberind).Trim();
            if (string.IsNullOrWhiteSpace(vinNumberind))
            {
                vinNumberind = "Y";
            }
            else
            {
                // Only the length is checked here, so any single character passes and is then
                // uppercased; for example, "n" becomes "N".
                if (vinNumberind.Length > 1)
                {
                    errors.Add("VINNumber is invalid.  Must be Y/N.");
                }
                vinNumberind = vinNumberind.ToUpper();
            }

            //eff date
            string effectiveDateVal = formBody.Get("effectiveDate") ?? System.DateTime.Today.ToString("MMddyyyy");
            effectiveDateVal = HttpUtility.UrlDecode(effectiveDateVal);
            if (string.IsNullOrWhiteSpace(effectiveDateVal))
            {
               effectiveDateVal = System.DateTime.Today.ToString("MMddyyyy");
            }
            else
            {
                if (!Global.IsValidMMddyyyy(effectiveDateVal))
                {
                    errors.Add("effectiveDateVal is invalid.  Must be a date in format: MMddyyyy");
                }
            }

            // Validation failures stop here, before any service property is set or Execute runs.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            //setup naviline
            service.TAXIDA = taxID;
            service.MBRNAME = memberName;
            service.PAGEA = pageNumberActual;
            service.ROWSA = rows;
            service.TAXYEAR = taxYear;
            service.VINNUM = vinNumberind;
            service.EFFDAT = effectiveDateVal;

            dynamic results = service.Execute();

            // The result is logged together with the controller context before it is returned
            // unchanged.
            Global.LogInfo(classLogger, ControllerContext, results);

            return results;
        }

        //tax/RollCodes
        [HttpPost]
        [Route("RollCodes")]
        public Result PostRollCodes(FormDataCollection formBody)
        {

            // This endpoint uses a different program name and has no required field; all three of
            // its inputs are optional.
            dynamic service = new FusionService("TXAPII07", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            List<string> errors = new List<string>();

            //searchType
            string searchType = formBody.Get("searchType") ?? "";
            searchType = HttpUtility.UrlDecode(searchType).Trim();
            // A blank searchType is sent as an empty string. Any value longer than one character
            // is rejected, and the value is neither uppercased nor checked further.
            if (string.IsNullOrWhiteSpace(searchType))
            {
                searchType = "";
            }
            else if (searchType.Length > 1)
            {
                errors.Add("searchType invalid.  Max length 1 char");
            }

            //page number actual
            string pageNumberActual = formBody.Get("pageNumber") ?? "";
            pageNumberActual = HttpUtility.UrlDecode(pageNumberActual).Trim();
            if (string.IsNullOrWhiteSpace(pageNumberActual))
            {
                pageNumberActual = "";
            }
            else
            {
                if (!Global.IsNumeric(pageNumberActual) || pageNumberActual.Length > 5)
                {
                    errors.Add("pageNumber must be numeric.  Max of 5 digits.");
                }

                pageNumberActual = Helpers.FillZero(pageNumberActual, 5);
            }

            //Rows
            string rows = formBody.Get("rows") ?? "";
            rows = HttpUtility.UrlDecode(rows).Trim();
            if (string.IsNullOrWhiteSpace(rows))
            {
                // Unlike BillInformation, a blank rows value defaults to "9999", the largest
                // number that fits the four-digit width.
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

            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            //setup naviline statemnts
            service.SEARCHTYPE = searchType;
            service.PAGEA     = pageNumberActual;
            service.ROWSA     = rows;
            dynamic results   = service.Execute();

            Global.LogInfo(classLogger, ControllerContext, results);

            return results;
        }
    }

}
