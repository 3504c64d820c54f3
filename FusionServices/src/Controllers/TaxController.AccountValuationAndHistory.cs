/*
 * Three POST endpoints each read form fields, URL-decode and trim them, check and pad them to
 * fixed widths, and pass them to a FusionService built from a program code string. Each method
 * builds the service and calls FusionService.Authorize before any field is read. Messages from
 * every failed check go into one list, so a caller sees all problems at once. If any were found, a
 * single error result with code "8888" is returned and the service never runs; otherwise it
 * executes, and the result is logged through classLogger and cast to Result.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class TaxController : ApiController
    {
        [HttpPost]
        [Route("AccountInquiry")]
        public Result PostAccountInquiry(FormDataCollection formBody)
        {
            // Declared dynamic, so the field assignments further down are resolved at run time
            // rather than checked by the compiler.
            dynamic service = new FusionService("TXAPII08A", this.Request);
            // MethodBase.GetCurrentMethod() passes this action's reflection metadata, so the check
            // can use the method itself, including its attributes.
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());

            List<string> errors = new List<string>();
            // FormDataCollection.Get returns null for a missing key; the ?? keeps UrlDecode and
            // Trim working on an empty string instead.
            var tmpTaxID = formBody.Get("taxID") ?? "";
            tmpTaxID = HttpUtility.UrlDecode(tmpTaxID).Trim();
            // A blank taxID is allowed here and is sent to the service as an empty string.
            if (string.IsNullOrWhiteSpace(tmpTaxID)) { tmpTaxID = ""; }
            else
            {
                // A failed check only records a message and the value is still padded; the padded
                // value is discarded by the error return further down.
                if (!Global.IsNumeric(tmpTaxID) || tmpTaxID.Length > 9) { errors.Add("taxID must be numeric.  Max of 9 digits."); }
                // The width 9 matches the length limit checked just above.
                tmpTaxID = Helpers.FillZero(tmpTaxID, 9);
            }
            var tmpOwnerName = formBody.Get("ownerName") ?? "";
            tmpOwnerName = HttpUtility.UrlDecode(tmpOwnerName).Trim();
            if (string.IsNullOrWhiteSpace(tmpOwnerName)) { tmpOwnerName = ""; }
            else
            {
                // The owner name gets no validation; a longer name is cut to 30 characters by
                // Helpers.Truncate and upper-cased rather than rejected.
                tmpOwnerName = Helpers.Truncate(tmpOwnerName, 30).ToUpper();
            }
            // An absent or blank taxYear becomes "0000", a value already four characters wide.
            var tmpTaxYear = formBody.Get("taxYear") ?? "0000";
            tmpTaxYear = HttpUtility.UrlDecode(tmpTaxYear).Trim();
            if (string.IsNullOrWhiteSpace(tmpTaxYear)) { tmpTaxYear = "0000"; }
            else
            {
                if (!Global.IsNumeric(tmpTaxYear) || tmpTaxYear.Length > 4) { errors.Add("taxYear is invalid.  Max lenght is 4 digits."); }
                tmpTaxYear = Helpers.FillZero(tmpTaxYear, 4);
            }
            // Defaults to "Y". Only the length is checked, so any single character is accepted and
            // upper-cased; for example "n" is sent as "N".
            var tmpVINNumber = formBody.Get("VINNumber") ?? "Y";
            tmpVINNumber = HttpUtility.UrlDecode(tmpVINNumber).Trim();
            if (string.IsNullOrWhiteSpace(tmpVINNumber)) { tmpVINNumber = "Y"; }
            else
            {
                if (tmpVINNumber.Length > 1) { errors.Add("VINNumber is invalid.  Must be Y/N."); }
                tmpVINNumber = tmpVINNumber.ToUpper();
            }
            // Messages are joined with ", ", so two failures produce one string holding both
            // texts, such as the taxID and taxYear messages.
            if (errors.Count > 0) { return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray())); }

            // Every value assigned here has passed the checks above, so each numeric field is at
            // most its checked width.
            service.AT_AT_TAXIDA = tmpTaxID;
            service.AT_AT_OWNERNM = tmpOwnerName;
            service.AT_AT_TAXYEAR = tmpTaxYear;
            service.AT_AT_VINNUM = tmpVINNumber;
            var serviceResult1 = service.Execute();

            // The raw service result is logged before it is cast to Result for the response.
            Global.LogInfo(classLogger, this.ControllerContext, serviceResult1);
            return (Result)serviceResult1;
        }
        [HttpPost]
        [Route("Valuation")]
        public Result PostValuation(FormDataCollection formBody)
        {
            // Uses a different program code from the inquiry endpoint, so its field names below
            // differ.
            dynamic service = new FusionService("TXAPII09", this.Request);
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());

            List<string> errors = new List<string>();
            var tmpTaxID = formBody.Get("taxID") ?? "";
            tmpTaxID = HttpUtility.UrlDecode(tmpTaxID).Trim();
            if (string.IsNullOrWhiteSpace(tmpTaxID)) { tmpTaxID = ""; }
            else
            {
                if (!Global.IsNumeric(tmpTaxID) || tmpTaxID.Length > 9) { errors.Add("taxID must be numeric.  Max of 9 digits."); }
                tmpTaxID = Helpers.FillZero(tmpTaxID, 9);
            }
            // The defaults "00001" and "9999" already have the widths 5 and 4 that explicit values
            // are padded to.
            var tmpPageNumber = formBody.Get("pageNumber") ?? "00001";
            tmpPageNumber = HttpUtility.UrlDecode(tmpPageNumber).Trim();
            if (string.IsNullOrWhiteSpace(tmpPageNumber)) { tmpPageNumber = "00001"; }
            else
            {
                if (!Global.IsNumeric(tmpPageNumber) || tmpPageNumber.Length > 5) { errors.Add("pageNumber must be numeric.  Max of 5 digits."); }
                tmpPageNumber = Helpers.FillZero(tmpPageNumber, 5);
            }
            var tmpRows = formBody.Get("rows") ?? "9999";
            tmpRows = HttpUtility.UrlDecode(tmpRows).Trim();
            if (string.IsNullOrWhiteSpace(tmpRows)) { tmpRows = "9999"; }
            else
            {
                if (!Global.IsNumeric(tmpRows) || tmpRows.Length > 4) { errors.Add("rows must be numeric.  Max of 4 digits."); }
                tmpRows = Helpers.FillZero(tmpRows, 4);
            }
            var tmpTaxYear = formBody.Get("taxYear") ?? "";
            tmpTaxYear = HttpUtility.UrlDecode(tmpTaxYear).Trim();
            if (string.IsNullOrWhiteSpace(tmpTaxYear))
            {
                // The valYear fallback is taken as it arrives: it skips the decoding, trimming,
                // numeric check and padding that taxYear gets.
                tmpTaxYear = formBody.Get("valYear") ?? "";
                // A whitespace-only valYear is replaced by an empty string, so a blank year
                // reaches the service as "".
                if (string.IsNullOrWhiteSpace(tmpTaxYear)) { tmpTaxYear = ""; }
            }
            else
            {
                if (!Global.IsNumeric(tmpTaxYear) || tmpTaxYear.Length > 4) { errors.Add("taxYear is invalid.  Max lenght is 4 digits."); }
                tmpTaxYear = Helpers.FillZero(tmpTaxYear, 4);
            }
            var tmpNonTotal = formBody.Get("nonTotal") ?? "Y";
            tmpNonTotal = HttpUtility.UrlDecode(tmpNonTotal).Trim();
            if (string.IsNullOrWhiteSpace(tmpNonTotal)) { tmpNonTotal = "Y"; }
            else
            {
                // As with VINNumber, only the length is checked, so any single character is
                // accepted and upper-cased.
                if (tmpNonTotal.Length > 1) { errors.Add("nonTotal is invalid.  Must be Y/N."); }
                tmpNonTotal = tmpNonTotal.ToUpper();
            }
            if (errors.Count > 0) { return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray())); }

            service.TAXIDA = tmpTaxID;
            // Whichever of taxYear or valYear was used is sent in VALYEARA.
            service.VALYEARA = tmpTaxYear;
            service.PAGEA = tmpPageNumber;
            service.ROWSA = tmpRows;
            service.NONTOTALED = tmpNonTotal;
            var serviceResult1 = service.Execute();

            Global.LogInfo(classLogger, this.ControllerContext, serviceResult1);
            return (Result)serviceResult1;
        }
        [HttpPost]
        [Route("History")]
        public Result PostHistory(FormDataCollection formBody)
        {
            dynamic service = new FusionService("TXAPII10", this.Request);
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());

            List<string> errors = new List<string>();
            var tmpTaxID = formBody.Get("taxID") ?? "";
            tmpTaxID = HttpUtility.UrlDecode(tmpTaxID).Trim();
            // Unlike the other two endpoints, a blank taxID is an error here, so History always
            // receives a taxID.
            if (string.IsNullOrWhiteSpace(tmpTaxID)) { errors.Add("taxID is required."); }
            else
            {
                if (!Global.IsNumeric(tmpTaxID) || tmpTaxID.Length > 9) { errors.Add("taxID must be numeric.  Max of 9 digits."); }
                tmpTaxID = Helpers.FillZero(tmpTaxID, 9);
            }
            var tmpPageNumber = formBody.Get("pageNumber") ?? "00001";
            tmpPageNumber = HttpUtility.UrlDecode(tmpPageNumber).Trim();
            if (string.IsNullOrWhiteSpace(tmpPageNumber)) { tmpPageNumber = "00001"; }
            else
            {
                if (!Global.IsNumeric(tmpPageNumber) || tmpPageNumber.Length > 5) { errors.Add("pageNumber must be numeric.  Max of 5 digits."); }
                tmpPageNumber = Helpers.FillZero(tmpPageNumber, 5);
            }
            var tmpRows = formBody.Get("rows") ?? "9999";
            tmpRows = HttpUtility.UrlDecode(tmpRows).Trim();
            if (string.IsNullOrWhiteSpace(tmpRows)) { tmpRows = "9999"; }
            else
            {
                if (!Global.IsNumeric(tmpRows) || tmpRows.Length > 4) { errors.Add("rows must be numeric.  Max of 4 digits."); }
                tmpRows = Helpers.FillZero(tmpRows, 4);
            }
            var tmpTaxYear = formBody.Get("taxYear") ?? "";
            tmpTaxYear = HttpUtility.UrlDecode(tmpTaxYear).Trim();
            // taxYear is also required here, with no default and no valYear fallback.
            if (string.IsNullOrWhiteSpace(tmpTaxYear)) { errors.Add("taxYear is required."); }
            else
            {
                if (!Global.IsNumeric(tmpTaxYear) || tmpTaxYear.Length > 4) { errors.Add("taxYear is invalid.  Max lenght is 4 digits."); }
                tmpTaxYear = Helpers.FillZero(tmpTaxYear, 4);
            }
            if (errors.Count > 0) { return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray())); }

            // Only four fields are sent here: there is no owner name, VIN flag or nonTotal flag
            // for this program.
            service.TAXIDA = tmpTaxID;
            service.TAXYEARA = tmpTaxYear;
            service.PAGEA = tmpPageNumber;
            service.ROWSA = tmpRows;
            var serviceResult1 = service.Execute();

            Global.LogInfo(classLogger, this.ControllerContext, serviceResult1);
            return (Result)serviceResult1;
        }
    }
}
