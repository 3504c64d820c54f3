/*
 * Handles a POSTed owner search form by reading each field, URL-decoding and trimming it, and then
 * either using a default when it is blank or checking it and bringing it to a fixed width. Text
 * fields are cut to a maximum length and upper-cased, and numeric fields are passed through
 * FillZero. Validation problems are collected rather than returned one at a time, so a single
 * "8888" error result reports every bad field at once. Only when no errors were found are the
 * values copied onto the dynamic service object. Execute is then called, and its result is logged
 * and returned as a Result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using NLog;

namespace FusionServices.Controllers
{
    public partial class TaxController: ApiController
    {
        [HttpPost]
        [Route("OwnerSearch")]
        public Result PostOwnerSearch(FormDataCollection formBody)
        {
            // Declared dynamic, so the upper-case properties assigned below and Execute are
            // resolved at runtime rather than checked by the compiler.
            dynamic naviline = new FusionService("TXAPII02C", Request);
            // Authorize runs before any form field is read or validated.
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());
            var errors = new List<String>();

            // A missing or whitespace-only owner name becomes an empty string. Any longer name is
            // silently cut to 30 characters with no error, unlike streetNumber or streetDir.
            string ownerName = formBody.Get("ownerName") ?? "";
            ownerName = HttpUtility.UrlDecode(ownerName).Trim();
            if (string.IsNullOrWhiteSpace(ownerName))
                ownerName = "";
            else
                ownerName = Helpers.Truncate(ownerName, 30).ToUpper();
            string streetNumber = formBody.Get("streetNumber") ?? "0000000";
            streetNumber = HttpUtility.UrlDecode(streetNumber).Trim();
            if (string.IsNullOrWhiteSpace(streetNumber))
                streetNumber = "0000000";
            else
            {
                // The check runs on the trimmed text before FillZero, so "12345678" (8 characters)
                // is reported. The value is still passed to FillZero so that processing continues
                // and later fields are also checked.
                if (!Global.IsNumeric(streetNumber) || streetNumber.Length > 7)
                   errors.Add("streetNumber must be numeric.  Max of 7 digits.");
                streetNumber = Helpers.FillZero(streetNumber, 7);
            }
            string streetDir = formBody.Get("streetDir") ?? "";
            streetDir = HttpUtility.UrlDecode(streetDir).Trim();
            if (string.IsNullOrWhiteSpace(streetDir))
                streetDir = "";
            else
            {
                // A direction of 3 or more characters adds an error, but it is still cut to 2
                // characters, so the later steps always see a bounded value.
                if (streetDir.Length > 2)
                    errors.Add("streetDir must be less than 2 chars.");
                streetDir = Helpers.Truncate(streetDir, 2).ToUpper();
            }
            string streetName = formBody.Get("streetName") ?? "";
            streetName = HttpUtility.UrlDecode(streetName).Trim();
            if (string.IsNullOrWhiteSpace(streetName))
                streetName = "";
            else
                streetName = Helpers.Truncate(streetName, 25).ToUpper();
            string streetSuffix = formBody.Get("streetSuffix") ?? "";
            streetSuffix = HttpUtility.UrlDecode(streetSuffix).Trim();
            if (string.IsNullOrWhiteSpace(streetSuffix))
                streetSuffix = "";
            else
            {
                // Only the length is checked here: a suffix of 5 or more characters is reported
                // and then cut to 4.
                if (streetSuffix.Length > 4)
                    errors.Add("streetSuffix must be less than 4 chars.");
                streetSuffix = Helpers.Truncate(streetSuffix, 4).ToUpper();
            }
            string memberName = formBody.Get("memberName") ?? "";
            memberName = HttpUtility.UrlDecode(memberName).Trim();
            if (string.IsNullOrWhiteSpace(memberName))
                memberName = "";
            else
                memberName = Helpers.Truncate(memberName, 10).ToUpper();
            // A blank page number and a blank row count fall back to "00000" and "0050", which are
            // already at their 5- and 4-digit widths.
            string pageNumber = formBody.Get("pageNumber") ?? "00000";
            pageNumber = HttpUtility.UrlDecode(pageNumber).Trim();
            if (string.IsNullOrWhiteSpace(pageNumber))
                pageNumber = "00000";
            else
            {
                if (!Global.IsNumeric(pageNumber) || pageNumber.Length > 5)
                    errors.Add("pageNumber must be numeric.  Max of 5 digits.");
                pageNumber = Helpers.FillZero(pageNumber, 5);
            }
            string rows = formBody.Get("rows") ?? "0050";
            rows = HttpUtility.UrlDecode(rows).Trim();
            if (string.IsNullOrWhiteSpace(rows))
                rows = "0050";
            else
            {
                if (!Global.IsNumeric(rows) || rows.Length > 4)
                    errors.Add("rows must be numeric.  Max of 4 digits.");
                rows = Helpers.FillZero(rows, 4);
            }
            // The form key is the plural "rollCodes", while the local variable is singular. The
            // value is cut to 40 characters without an error.
            string rollCode = formBody.Get("rollCodes") ?? "";
            rollCode = HttpUtility.UrlDecode(rollCode).Trim();
            if (string.IsNullOrWhiteSpace(rollCode))
                rollCode = "";
            else
                rollCode = Helpers.Truncate(rollCode, 40).ToUpper();

            // taxYear and lastRecord both default to "0000" and follow the same numeric,
            // at-most-4-digits rule.
            string taxYear = formBody.Get("taxYear") ?? "0000";
            taxYear = HttpUtility.UrlDecode(taxYear).Trim();
            if (string.IsNullOrWhiteSpace(taxYear))
                taxYear = "0000";
            else
            {
                if (!Global.IsNumeric(taxYear) || taxYear.Length > 4)
                    errors.Add("taxYear is invalid.  Max lenght is 4 digits.");
                taxYear = Helpers.FillZero(taxYear, 4);
            }
            string lastRecord = formBody.Get("lastRecord") ?? "0000";
            lastRecord = HttpUtility.UrlDecode(lastRecord).Trim();
            if (string.IsNullOrWhiteSpace(lastRecord))
                lastRecord = "0000";
            else
            {
                if (!Global.IsNumeric(lastRecord) || lastRecord.Length > 4)
                    errors.Add("lastRecord is invalid.  Max lenght is 4 digits.");
                lastRecord = Helpers.FillZero(lastRecord, 4);
            }
            // When blank, the flag defaults to "Y". Only its length is checked, so any single
            // character, for example "x", is accepted and becomes "X".
            string VINNumber = formBody.Get("VINNumber") ?? "Y";
            VINNumber = HttpUtility.UrlDecode(VINNumber).Trim();
            if (string.IsNullOrWhiteSpace(VINNumber))
                VINNumber = "Y";
            else
            {
                if (VINNumber.Length > 1)
                    errors.Add("VINNumber is invalid.  Must be Y/N.");
                VINNumber = VINNumber.ToUpper();
            }

            // All collected messages are joined with ", " into one error. When this returns, none
            // of the fields has been assigned to the service object.
            if (errors.Count > 0)
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));

            naviline.OWNERNM    = ownerName;
            naviline.STREET_HASHA = streetNumber;
            naviline.STREETDIR  = streetDir;
            naviline.STREETNM   = streetName;
            naviline.STREETSF   = streetSuffix;
            naviline.MBRNAME    = memberName;
            naviline.PAGEA      = pageNumber;
            naviline.ROWSA      = rows;
            naviline.ROLLCDS    = rollCode;
            naviline.TAXYEAR    = taxYear;
            naviline.LASTREC    = lastRecord;
            naviline.VINNUM     = VINNumber;

            // Execute sends the values assigned above; each property name is bound dynamically, so
            // a misspelled name only fails at runtime.
            dynamic result = naviline.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);
            // Because result is dynamic, the conversion to Result is checked at runtime rather
            // than at compile time.
            return (Result)result;
        }
    }
}
