/*
 * Reads form-posted fields for an additional charge, URL-decodes them, checks lengths, fills
 * defaults and reshapes the numeric values into zero-filled fixed-width digit strings. Every
 * problem is added to one list instead of stopping at the first, and if any exist a single error
 * result with code "8888" reports them joined by commas. Only when the list is empty are the
 * values copied onto the dynamic FusionService object, which is then executed. Its result is
 * logged and returned. Authorization runs after the service object is built but before any form
 * field is read.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Configuration;
using System.Web.Http;
using System.Web.Http.ExceptionHandling;
using NLog;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {

        [HttpPost]
        [Route("ExploreAddtlCharge")]
        public Result PostExploreAddtlCharge([FromBody] FormDataCollection formData)
        {
            // Declared dynamic, so the field assignments near the end are bound at run time rather
            // than checked by the compiler.
            dynamic service = new FusionService("K6APII22", this.Request);

            // Custom authorization (throws not authorized exception, if fails)
            FusionService.Authorize(this.Request, MethodInfo.GetCurrentMethod());

            // Collects every validation message. A field can add more than one: a bad
            // grossReceipts may add both the amount and the length message.
            List<string> errors = new List<string>();
            string businessName;
            string licenseClass;
            string exemption;
            string grossReceipts;
            string code;
            string description;
            string type;
            string unitCharge;
            string unitMeasure;
            string quantity;

            // Extract query param values from form data, validate, and place in holding variable if present
            businessName = formData.Get("businessName") ?? "";
            // Text fields are decoded and then trimmed. grossReceipts, unitCharge and quantity are
            // decoded but never trimmed.
            businessName = HttpUtility.UrlDecode(businessName).Trim();

            if (string.IsNullOrWhiteSpace(businessName))
            {
                businessName = "";
            }
            else
            {
                // businessName is optional, and a value longer than 30 is cut down rather than
                // rejected.
                businessName = Helpers.Truncate(businessName, 30);
            }

            licenseClass = formData.Get("licenseClass") ?? "";
            licenseClass = HttpUtility.UrlDecode(licenseClass).Trim();

            if (string.IsNullOrWhiteSpace(licenseClass))
            {
                errors.Add("licenseClass is required.");
            }
            else
            {
                // Even an over-long value is still uppercased below, but any error returns before
                // it is used.
                if (licenseClass.Length > 7)
                {
                    errors.Add("licenseClass is invalid.  Max length is 7 char.");
                }
                licenseClass = licenseClass.ToUpper();
            }

            exemption = formData.Get("exemption") ?? "";
            exemption = HttpUtility.UrlDecode(exemption).Trim();

            // exemption is optional, and a blank value becomes an empty string.
            if (string.IsNullOrWhiteSpace(exemption))
            {
                exemption = "";
            }
            else
            {
                if (exemption.Length > 2)
                {
                    errors.Add("exemption is invalid.  Max length is 2 char.");
                }
                exemption = exemption.ToUpper();
            }

            grossReceipts = formData.Get("grossReceipts") ?? "";
            grossReceipts = HttpUtility.UrlDecode(grossReceipts);

            if (string.IsNullOrWhiteSpace(grossReceipts))
            {
                // A blank amount is treated as zero and then filled to the same 11-character width
                // as a supplied amount.
                grossReceipts = "0";
                grossReceipts = Helpers.FillZero(grossReceipts, 11);
            }
            else
            {
                if (!Global.IsAmount(grossReceipts))
                {
                    errors.Add("grossReceipts is invalid.  Must be dollar amount. Ex. $12.34.   Max length is 11 digits.");
                }

                // This runs even when Global.IsAmount failed, and the 11 limit is checked against
                // the string it returns, not against the raw input.
                grossReceipts = Global.RemoveDecimal(grossReceipts);
                if (grossReceipts.Length > 11)
                {
                    errors.Add("grossReceipts is invalid.  Max length is 11 digits.");
                }
                grossReceipts = Helpers.FillZero(grossReceipts, 11);
            }

            code = formData.Get("code") ?? "";
            code = HttpUtility.UrlDecode(code).Trim();

            // The else-if means code adds at most one message. Unlike most other fields it is not
            // uppercased.
            if (string.IsNullOrWhiteSpace(code))
            {
                errors.Add("code is required.");
            }
            else if (code.Length > 10)
            {
                errors.Add("code is invalid.  Max length is 10 char.");
            }

            description = formData.Get("description") ?? "";
            description = HttpUtility.UrlDecode(description).Trim();

            if (string.IsNullOrWhiteSpace(description))
            {
                errors.Add("description is required.");
            }
            else
            {
                // description is required, and a value longer than 40 is truncated rather than
                // rejected.
                description = Helpers.Truncate(description, 40);
            }

            type = formData.Get("type") ?? "";
            type = HttpUtility.UrlDecode(type).Trim();

            if (string.IsNullOrWhiteSpace(type))
            {
                // Defaults to "CHG" when blank. A supplied value is limited to 3 characters and
                // uppercased.
                type = "CHG";
            }
            else
            {
                if (type.Length > 3)
                {
                    errors.Add("type is invalid.  Max length is 3 char.");
                }
                type = type.ToUpper();
            }

            unitCharge = formData.Get("unitCharge") ?? "";
            unitCharge = HttpUtility.UrlDecode(unitCharge);

            if (string.IsNullOrWhiteSpace(unitCharge))
            {
                errors.Add("unitCharge is required.");
            }
            else
            {
                unitCharge = Global.RemoveDollar(unitCharge);
                if (unitCharge.Contains("."))
                {
                    int idx = unitCharge.IndexOf(".");
                    string whole = unitCharge.Substring(0, idx);
                    string fraction = unitCharge.Substring(idx + 1);
                    // Splits at the first '.' and pads each side to 5, making a fixed 5.5 layout:
                    // "12.5" gives "00012" + "50000" = "0001250000". The fraction is right-padded,
                    // so "12.5" and "12.05" produce different digits.
                    unitCharge = Helpers.FillZero(whole, 5) + fraction.PadRight(5, '0');
                }
                else
                {
                    unitCharge = Helpers.FillZero(unitCharge, 5) + "00000";
                }
                // Without a decimal point the value is read as whole units, so "12" becomes
                // "0001200000".
                if (unitCharge.Length > 10)
                {
                    // This is reached when the fraction has more than 5 digits, since PadRight
                    // never shortens. For example "12.123456" gives "00012" plus "123456", which
                    // is 11 characters.
                    errors.Add("unitCharge is invalid.  Max length is 10 digits, with 5 decimal places.  Ex 12345.67890");
                }
                unitCharge = Helpers.FillZero(unitCharge, 10);
            }

            unitMeasure = formData.Get("unitMeasure") ?? "";
            unitMeasure = HttpUtility.UrlDecode(unitMeasure).Trim();

            if (string.IsNullOrWhiteSpace(unitMeasure))
            {
                // Defaults to "EA" when blank. A supplied value is limited to 2 characters and
                // uppercased.
                unitMeasure = "EA";
            }
            else
            {
                if (unitMeasure.Length > 2)
                {
                    errors.Add("unitMeasure is invalid.  Max length is 2 char.");
                }
                unitMeasure = unitMeasure.ToUpper();
            }

            quantity = formData.Get("quantity") ?? "";
            quantity = HttpUtility.UrlDecode(quantity);

            if (string.IsNullOrWhiteSpace(quantity))
            {
                errors.Add("quantity is required.");
            }
            else
            {
                quantity = Global.RemoveDollar(quantity);
                if (quantity.Contains("."))
                {
                    int idx = quantity.IndexOf(".");
                    string whole = quantity.Substring(0, idx);
                    string fraction = quantity.Substring(idx + 1);
                    // Uses the same split as unitCharge but with a 7.2 layout. "3.5" gives
                    // "0000003" + "50" = "000000350", so one decimal digit counts as tenths.
                    quantity = Helpers.FillZero(whole, 7) + fraction.PadRight(2, '0');
                }
                else
                {
                    // A whole number gets two zero decimals, so "4" becomes "000000400".
                    quantity = Helpers.FillZero(quantity, 7) + "00";
                }
                // Too long when the fraction has more than 2 digits: "1.234" gives "0000001" +
                // "234", which is 10 characters.
                if (quantity.Length > 9)
                {
                    errors.Add("quantity is invalid.  Max length is 9 digits, with 2 decimal places.  Ex 12345.67");
                }
                quantity = Helpers.FillZero(quantity, 9);
            }

            if (errors.Count > 0)
            {
                // Returning here keeps Execute from running on invalid input, because no service
                // field has been set yet.
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // FUNCTN and RNWPRD are fixed values, not taken from the form.
            service.FUNCTN = "C";
            service.JOBNAM = businessName;
            service.CLASS = licenseClass;
            service.EXEMPT = exemption;
            service.GRCPTS = grossReceipts;
            service.RNWPRD = "Y";
            service.OUTCDE = code;
            service.OUTDSC = description;
            service.OUTTYP = type;
            service.UNTCHG = unitCharge;
            service.UNTOFM = unitMeasure;
            service.QUANTY = quantity;

            // The result of Execute is logged through classLogger with the controller context and
            // returned unchanged.
            var result = service.Execute();

            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }

    }
}
