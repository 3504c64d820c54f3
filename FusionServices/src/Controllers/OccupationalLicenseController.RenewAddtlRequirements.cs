/*
 * Accepts a posted form of license, receipt, charge, quantity and date fields, and URL-decodes,
 * validates and reshapes each one into a fixed-width or defaulted string. Field checks do not stop
 * parsing: every field is examined and its messages go into one list, so a caller gets all faults
 * at once. Only when that list is empty are the values copied onto the dynamic FusionService
 * context and Execute called, so an invalid form never reaches Execute. The executed result is
 * logged and then returned as the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Reflection;
using System.Web.Http.Results;
using NLog;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {


        #region POST

        /// <summary>
        /// Returns either an error Result built from the joined messages or the Result from
        /// ctx.Execute. A field missing from the form is read as an empty string through the ??
        /// fallbacks.
        /// </summary>
        [HttpPost, Route("RenewAddtlRequirements")]
        public Result PostRenewAddtlRequirements([FromBody]FormDataCollection formData)
        {
            // The context is created before authorization and validation, but its fields are set
            // only after every check below has passed.
            dynamic ctx = new FusionService("K6APII09B", this.Request);
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());

            List<string> listErrors = new List<string>();

            string licenseYear = formData.Get("licenseYear") ?? "";
            licenseYear = HttpUtility.UrlDecode(licenseYear).Trim();
            if (string.IsNullOrWhiteSpace(licenseYear))
            {
                listErrors.Add("licenseYear is required.");
            }
            else
            {
                // A four-digit year keeps only its last two digits, so "2024" becomes "24". Any
                // other length is checked as given, so "124" fails the two-digit limit.
                if (licenseYear.Length == 4)
                {
                    int len = licenseYear.Length;
                    licenseYear = licenseYear.Substring(len - 2, 2);
                }
                if (!Global.IsNumeric(licenseYear) || licenseYear.Length > 2)
                {
                    listErrors.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                // Padding runs even when an error was just recorded; that value is discarded by
                // the error return near the end.
                licenseYear = Helpers.FillZero(licenseYear, 2);

            }

            string licenseNum = formData.Get("licenseNumber") ?? "";
            licenseNum = HttpUtility.UrlDecode(licenseNum);
            if (string.IsNullOrWhiteSpace(licenseNum))
            {
                listErrors.Add("licenseNumber is required.");
            }
            else
            {
                // Unlike most text fields here, licenseNumber is not trimmed before these checks.
                if (!Global.IsNumeric(licenseNum) || licenseNum.Length > 8)
                {
                    listErrors.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }

                licenseNum = Helpers.FillZero(licenseNum, 8);

            }

            string gross = formData.Get("grossReceipts") ?? "";
            gross = HttpUtility.UrlDecode(gross);
            // A missing gross receipts value is not an error; it defaults to zero padded to eleven
            // digits.
            if (string.IsNullOrWhiteSpace(gross))
            {
                gross = 0.ToString();
                gross = Helpers.FillZero(gross, 11);
            }
            else
            {
                if (!Global.IsAmount(gross))
                {
                    listErrors.Add("grossReceipts is invalid.  Must be dollar amount. Ex. $12.34.   Max length is 11 digits.");
                }

                gross = Global.RemoveDecimal(gross);
                // The 11-digit limit is checked on what RemoveDecimal returns, before padding, so
                // FillZero cannot hide an overlong value.
                if (gross.Length > 11)
                {
                    listErrors.Add("grossReceipts is invalid.  Max length is 11 digits.");
                }

                gross = Helpers.FillZero(gross, 11);

            }

            string renewDate = formData.Get("renewDate") ?? "";
            renewDate = HttpUtility.UrlDecode(renewDate).Trim();
            // An empty renewDate defaults to eight zero digits, whereas an empty expireDate below
            // stays an empty string.
            if (string.IsNullOrWhiteSpace(renewDate))
            {
                renewDate = 0.ToString();
                renewDate = Helpers.FillZero(renewDate, 8);
            }
            else
            {
                if (!Global.IsValidMMddyyyy(renewDate))
                {
                    listErrors.Add("renewDate is invalid.  Must be date in format MMddyyyy.  Max length is 8 digits.");
                }

                renewDate = Helpers.FillZero(renewDate, 8);

            }

            string code = formData.Get("code") ?? "";
            code = HttpUtility.UrlDecode(code).Trim();
            // An overlong code is rejected rather than truncated, unlike description and
            // documentNum, which are silently cut.
            if (string.IsNullOrWhiteSpace(code))
            {
                listErrors.Add("code is required.");
            }
            else if (code.Length > 10)
            {
                listErrors.Add("code is invalid.  Max length is 10 char.");
            }

            string description = formData.Get("description") ?? "";
            description = HttpUtility.UrlDecode(description).Trim();
            if (string.IsNullOrWhiteSpace(description))
            {
                listErrors.Add("description is required.");
            }
            else
            {
                // Descriptions longer than 40 characters are shortened without any error being
                // reported.
                description = Helpers.Truncate(description, 40);
            }

            string type = formData.Get("type") ?? "";
            type = HttpUtility.UrlDecode(type).Trim();
            // An empty type defaults to REQ. A supplied value is upper-cased after the length
            // check, and upper-casing does not change its length.
            if (string.IsNullOrWhiteSpace(type))
            {
                type = "REQ";
            }
            else
            {
                if (type.Length > 3)
                {
                    listErrors.Add("type is invalid.  Max length is 3 char.");
                }

                type = type.ToUpper();

            }

            string unitCharge = formData.Get("unitCharge") ?? "";
            unitCharge = HttpUtility.UrlDecode(unitCharge);
            if (string.IsNullOrWhiteSpace(unitCharge))
            {
                unitCharge = "0";
                unitCharge = Helpers.FillZero(unitCharge, 10);
            }
            else
            {
                unitCharge = Global.RemoveDollar(unitCharge);
                // Integer and fraction parts are padded to five digits each, e.g. "12.5" becomes
                // "00012" + "50000" = "0001250000"; the fraction is padded on the right, so ".5"
                // and ".50000" yield the same digits.
                if (unitCharge.Contains("."))
                {
                    int idx = unitCharge.IndexOf(".");
                    string whole = unitCharge.Substring(0, idx);
                    string fraction = unitCharge.Substring(idx + 1);
                    unitCharge = Helpers.FillZero(whole, 5) + fraction.PadRight(5, '0');
                }
                else
                {
                    unitCharge = Helpers.FillZero(unitCharge, 5) + "00000";
                }
                // The length is always at least 10 now, so this only catches a part longer than
                // five digits.
                if (unitCharge.Length > 10)
                {
                    listErrors.Add("unitCharge is invalid.  Max length is 10 digits, with 5 decimal places.  Ex 12345.67890");
                }

                unitCharge = Helpers.FillZero(unitCharge, 10);

            }

            string unitMeasure = formData.Get("unitMeasure") ?? "";
            unitMeasure = HttpUtility.UrlDecode(unitMeasure).Trim();
            if (string.IsNullOrWhiteSpace(unitMeasure))
            {
                unitMeasure = "";
            }
            else
            {
                if (unitMeasure.Length > 2)
                {
                    listErrors.Add("unitMeasure is invalid.  Max length is 2 char.");
                }

                unitMeasure = unitMeasure.ToUpper();

            }

            string qty = formData.Get("quantity") ?? "";
            qty = HttpUtility.UrlDecode(qty);
            // An empty quantity becomes nine zero digits, the same width that a supplied value
            // reaches after the split below.
            if (string.IsNullOrWhiteSpace(qty))
            {
                qty = "0";
                qty = Helpers.FillZero(qty, 9);
            }
            else
            {
                qty = Global.RemoveDollar(qty);
                // Same split as unitCharge but seven integer and two fraction digits, e.g. "3.5"
                // becomes "0000003" + "50" = "000000350".
                if (qty.Contains("."))
                {
                    int idx = qty.IndexOf(".");
                    string whole = qty.Substring(0, idx);
                    string fraction = qty.Substring(idx + 1);
                    qty = Helpers.FillZero(whole, 7) + fraction.PadRight(2, '0');
                }
                else
                {
                    qty = Helpers.FillZero(qty, 7) + "00";
                }
                // PadRight never shortens the fraction, so "3.456" gives "0000003" + "456" = ten
                // characters and is rejected. An integer part over seven digits fails the same
                // way.
                if (qty.Length > 9)
                {
                    listErrors.Add("quantity is invalid.  Max length is 9 digits, with 2 decimal places.  Ex 12345.67");
                }

                qty = Helpers.FillZero(qty, 9);

            }

            string docNum = formData.Get("documentNum") ?? "";
            docNum = HttpUtility.UrlDecode(docNum).Trim();
            // documentNum is optional; a supplied value is cut to 15 characters without an error.
            if (string.IsNullOrWhiteSpace(docNum))
            {
                docNum = "";
            }
            else
            {
                docNum = Helpers.Truncate(docNum, 15);
            }

            string expireDate = formData.Get("expireDate") ?? "";
            expireDate = HttpUtility.UrlDecode(expireDate).Trim();
            if (string.IsNullOrWhiteSpace(expireDate))
            {
                expireDate = "";
            }
            else
            {
                // expireDate is optional, but when present it must pass the same MMddyyyy check as
                // renewDate.
                if (!Global.IsValidMMddyyyy(expireDate))
                {
                    listErrors.Add("expireDate is invalid.  Must be date in format MMddyyyy.  Max length is 8 digits.");
                }

                expireDate = Helpers.FillZero(expireDate, 8);

            }

            string renewPeriod = formData.Get("renewPeriod") ?? "";
            renewPeriod = HttpUtility.UrlDecode(renewPeriod).Trim();
            // An empty renewPeriod defaults to Y; otherwise only a single character is accepted,
            // and it is upper-cased.
            if (string.IsNullOrWhiteSpace(renewPeriod))
            {
                renewPeriod = "Y";
            }
            else
            {
                if (renewPeriod.Length > 1)
                {
                    listErrors.Add("renewPeriod is invalid.  Max length is 1 char.");
                }

                renewPeriod = renewPeriod.ToUpper();
            }

            // All messages return in one error result, joined with a comma and space, e.g. "code
            // is required., description is required.".
            if (listErrors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", listErrors.ToArray()));
            }

            // The function field is fixed to "R" on every call. The remaining fields take the
            // padded, truncated or defaulted strings built above, in the widths those steps
            // produced.
            ctx.AT_AT_FUNCTN = "R";
            ctx.AT_AT_LICYER = licenseYear;
            ctx.AT_AT_LICNO = licenseNum;
            ctx.AT_AT_GRCPTS = gross;
            ctx.AT_AT_RENDAT = renewDate;
            ctx.AT_AT_OUTCDE = code;
            ctx.AT_AT_OUTDSC = description;
            ctx.AT_AT_OUTTYP = type;
            ctx.AT_AT_UNTCHG = unitCharge;
            ctx.AT_AT_UNTOFM = unitMeasure;
            ctx.AT_AT_QUANTY = qty;
            ctx.AT_AT_DOCMNT = docNum;
            ctx.AT_AT_EXPDTE = expireDate;
            ctx.AT_AT_RNWPRD = renewPeriod;

            // Execute runs only after every field is set. Its dynamic result is logged with the
            // controller context before the cast to Result, so a value that is not a Result fails
            // at that cast at runtime.
            dynamic data = ctx.Execute();

            Global.LogInfo(classLogger, this.ControllerContext, data);

            return (Result)data;
        }

        #endregion
    }
}
