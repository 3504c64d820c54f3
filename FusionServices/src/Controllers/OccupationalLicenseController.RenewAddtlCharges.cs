/*
 * Handles a POST that adds a charge line to a license renewal: it reads each form field,
 * URL-decodes it, checks it and rewrites it into a fixed-width string, then passes the strings to
 * a backend program through a dynamic proxy. Every field check adds its messages to one shared
 * list instead of returning early, so the caller gets all problems in one response. The proxy is
 * built and authorization runs before any field is read. The proxy fields are set, and Execute is
 * called, only when that list is empty. The backend result is logged and returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;
using IBM.Data.DB2.iSeries;
using CS_threescale;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {
        // POST v{id:int}/Naviline/OccupationalLicense/RenewAddtlCharges
        //
        // Renew/Update Occupational License - Adjust LP liability for the Rate.
        // NOTE:  This is done by inserting into A/T file.
        //
        // Required fields are: licenseYear, licenseNumber, code, description, unitCharge, quantity
        [HttpPost]
        [Route("RenewAddtlCharges")]
        public Result PostRenewAddtlCharges([FromBody]FormDataCollection formData)
        {
            // The proxy is bound to the request here, but nothing is sent until Execute at the
            // end, so a request that fails validation never reaches the backend.
            dynamic proxy = new FusionService("K6APII09B", Request);

            //Existing authorization method:
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Collects every validation message. Checks keep going after a failure, and later
            // normalization may still run on a value already known to be invalid; the result is
            // discarded because the error return comes first.
            var errors = new List<string>();


            //Get the posted Form params and Validate:
            //Year
            var licenseYear = (formData.Get("licenseYear") ?? "");
            // The year is trimmed after decoding, while licenseNumber, grossReceipts, unitCharge
            // and quantity are not.
            licenseYear = HttpUtility.UrlDecode(licenseYear).Trim();
            if (String.IsNullOrWhiteSpace(licenseYear))
            {
                errors.Add("licenseYear is required.");
            }
            else
            {
                //truncate to last two digits, ex 2022 becomes 22
                if (licenseYear.Length == 4)
                {
                    var len = licenseYear.Length;
                    // Only an exact four-character year is shortened. A three- or five-character
                    // year is left whole and then fails the length check below.
                    licenseYear = licenseYear.Substring(len - 2, 2);
                }

                if (!Global.IsNumeric(licenseYear) || licenseYear.Length > 2)
                {
                    errors.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // Padding runs even when the year was just rejected; the padded value is only used
                // if no errors were collected.
                licenseYear = Helpers.FillZero(licenseYear, 2);
            }

            //Number
            var licenseNumber = (formData.Get("licenseNumber") ?? "");
            licenseNumber = HttpUtility.UrlDecode(licenseNumber);
            if (String.IsNullOrWhiteSpace(licenseNumber))
            {
                errors.Add("licenseNumber is required.");
            }
            else
            {
                // Unlike the year, the number was not trimmed, so surrounding spaces go into these
                // checks as they are.
                if (!Global.IsNumeric(licenseNumber) || licenseNumber.Length > 8)
                {
                    errors.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                licenseNumber = Helpers.FillZero(licenseNumber, 8);
            }

            //GrossReceipts, optional, default is 0
            var grossReceipts = (formData.Get("grossReceipts") ?? "");
            grossReceipts = HttpUtility.UrlDecode(grossReceipts);
            if (String.IsNullOrWhiteSpace(grossReceipts))
            {
                grossReceipts = "0";
                // The default is padded to the same 11-character width as a supplied amount, so
                // the backend field always gets 11 characters.
                grossReceipts = Helpers.FillZero(grossReceipts, 11);
            }
            else
            {
                if (!Global.IsAmount(grossReceipts))
                {
                    errors.Add("grossReceipts is invalid.  Must be dollar amount. Ex. $12.34.   Max length is 11 digits.");
                }
                // The decimal point is removed before the length check, so "$123.45" is measured
                // as its digits only. A value can collect both the format error and the length
                // error.
                grossReceipts = Global.RemoveDecimal(grossReceipts);
                if (grossReceipts.Length > 11)
                {
                    errors.Add("grossReceipts is invalid.  Max length is 11 digits.");
                }
                grossReceipts = Helpers.FillZero(grossReceipts, 11);
            }

            //RenewOn, optional - MMddyyyy format, default is set to 0.
            var renewDate = (formData.Get("renewDate") ?? "");
            renewDate = HttpUtility.UrlDecode(renewDate).Trim();
            if (String.IsNullOrWhiteSpace(renewDate))
            {
                renewDate = "0";
                // A missing renew date becomes eight zeros rather than a real date. The expire
                // date below is handled the same way.
                renewDate = Helpers.FillZero(renewDate, 8);
            }
            else
            {
                //Expect MMddyyyy
                if (!Global.IsValidMMddyyyy(renewDate))
                {
                    errors.Add("renewDate is invalid.  Must be date in format MMddyyyy.  Max length is 8 digits.");
                }
                renewDate = Helpers.FillZero(renewDate, 8);
            }

            //Exception Date / ExpirationDate - MMddyyyy format, default is set to 0
            var expireDate = (formData.Get("expireDate") ?? "");
            expireDate = HttpUtility.UrlDecode(expireDate).Trim();
            if (String.IsNullOrWhiteSpace(expireDate))
            {
                expireDate = "0";
                expireDate = Helpers.FillZero(expireDate, 8);
            }
            else
            {
                //Expect MMddyyyy
                if (!Global.IsValidMMddyyyy(expireDate))
                {
                    errors.Add("expireDate is invalid.  Must be date in format MMddyyyy.  Max length is 8 digits.");
                }
                expireDate = Helpers.FillZero(expireDate, 8);
            }

            //Code - char 10, required
            var code = (formData.Get("code") ?? "");
            code = HttpUtility.UrlDecode(code).Trim();
            if (String.IsNullOrWhiteSpace(code))
            {
                // The code is trimmed and length-checked, but it is not padded or upper-cased
                // before it is sent.
                errors.Add("code is required.");
            }
            else if (code.Length > 10)
            {
                errors.Add("code is invalid.  Max length is 10 char.");
            }

            //Description - char 40, required
            var description = (formData.Get("description") ?? "");
            description = HttpUtility.UrlDecode(description).Trim();
            if (String.IsNullOrWhiteSpace(description))
            {
                errors.Add("description is required.");
            }
            else
            {
                // A description longer than 40 characters is cut to 40 rather than rejected,
                // unlike code, which is rejected over 10.
                description = Helpers.Truncate(description, 40);
            }

            //Type - char 3, optional, default is CHG ‘Charge’
            var type = (formData.Get("type") ?? "");
            type = HttpUtility.UrlDecode(type).Trim();
            if (String.IsNullOrWhiteSpace(type))
            {
                type = "CHG"; //Charge
            }
            else
            {
                if (type.Length > 3)
                {
                    errors.Add("type is invalid.  Max length is 3 char.");
                }
                // Upper-casing happens after the length check, so an over-long type is upper-cased
                // too, but it is never sent because of the error.
                type = type.ToUpper();
            }

            //UnitCharge - ddddd.5dp, required   
            var unitCharge = (formData.Get("unitCharge") ?? "");
            unitCharge = HttpUtility.UrlDecode(unitCharge);
            if (String.IsNullOrWhiteSpace(unitCharge))
            {
                errors.Add("unitCharge is required.");
            }
            else
            {
                //ddddd.5dp
                //Ex. 41260.35000
                //Dollars limited to 5 digits.
                //Cents is 5-position decimal

                unitCharge = Global.RemoveDollar(unitCharge);
                if (unitCharge.Contains("."))
                {
                    // The split uses the first point only; everything after it is treated as the
                    // fraction.
                    var decloc = unitCharge.IndexOf(".");
                    var dollarval = unitCharge.Substring(0, decloc);
                    var centval = unitCharge.Substring(decloc + 1);
                    // With a decimal point, dollars pad to 5 on the left and the fraction pads to 5
                    // on the right with no point kept, e.g. "12.5" gives "00012" + "50000" =
                    // "0001250000".
                    unitCharge = Helpers.FillZero(dollarval, 5) + centval.PadRight(5, '0');
                }
                else
                {
                    // With no point the value is whole dollars, e.g. "250" gives "00250" + "00000"
                    // = "0025000000".
                    unitCharge = Helpers.FillZero(unitCharge, 5) + "00000";
                }
                // Dollars longer than 5 digits or a fraction longer than 5 digits push the joined
                // value past 10 characters and fail here. A value with no point is treated as whole
                // dollars.
                if (unitCharge.Length > 10)
                {
                    errors.Add("unitCharge is invalid.  Max length is 10 digits, with 5 decimal places.  Ex 12345.67890");
                }
                // A value that passed the length check is already 10 characters, so this padding
                // only matters for the unused invalid case.
                unitCharge = Helpers.FillZero(unitCharge, 10);
            }

            //UnitMeasure - char 2, optional, default is EA
            var unitMeasure = (formData.Get("unitMeasure") ?? "");
            unitMeasure = HttpUtility.UrlDecode(unitMeasure).Trim();
            if (String.IsNullOrWhiteSpace(unitMeasure))
            {
                unitMeasure = "EA"; //Each
            }
            else
            {
                if (unitMeasure.Length > 2)
                {
                    errors.Add("unitMeasure is invalid.  Max length is 2 char.");
                }
                unitMeasure = unitMeasure.ToUpper();
            }

            //Quantity - ddddddd.99, required
            var quantity = (formData.Get("quantity") ?? "");
            quantity = HttpUtility.UrlDecode(quantity);
            if (String.IsNullOrWhiteSpace(quantity))
            {
                errors.Add("quantity is required.");
            }
            else
            {
                //Expect this:
                //ddddddd.99 7.2 9 pos
                //max is 9,999,999.99
                quantity = Global.RemoveDollar(quantity);
                if (quantity.Contains("."))
                {
                    var decloc = quantity.IndexOf(".");
                    var wholeQty = quantity.Substring(0, decloc);
                    var fractionQty = quantity.Substring(decloc + 1);
                    // Whole part pads to 7 and the fraction to 2, giving 9 characters with the
                    // point dropped, e.g. "3.5" gives "0000003" + "50" = "000000350".
                    quantity = Helpers.FillZero(wholeQty, 7) + fractionQty.PadRight(2, '0');
                }
                else
                {
                    // A quantity with no point is whole units, e.g. "7" gives "0000007" + "00" =
                    // "000000700", which means 7.00.
                    quantity = Helpers.FillZero(quantity, 7) + "00";
                }
                // A whole part over 7 digits or a fraction over 2 digits pushes the joined value
                // past 9 characters, e.g. "12345678.5" gives 10 characters and is rejected.
                if (quantity.Length > 9)
                {
                    errors.Add("quantity is invalid.  Max length is 9 digits, with 2 decimal places.  Ex 12345.67");
                }
                quantity = Helpers.FillZero(quantity, 9);
            }

            //RenewPeriod - optional, char 1, default is Y
            var renewPeriod = (formData.Get("renewPeriod") ?? "");
            renewPeriod = HttpUtility.UrlDecode(renewPeriod).Trim();
            if (String.IsNullOrWhiteSpace(renewPeriod))
            {
                // When the field is missing the default "Y" is used; a supplied value is
                // upper-cased after its length check, so "y" is also sent as "Y".
                renewPeriod = "Y"; 
            }
            else
            {
                if (renewPeriod.Length > 1)
                {
                    errors.Add("renewPeriod is invalid.  Max length is 1 char.");
                }
                renewPeriod = renewPeriod.ToUpper();
            }


            if (errors.Count > 0)
            {
                // All messages go back in one error result joined with ", ", e.g. "licenseYear is
                // required., code is required." when both are missing.
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }


            // Each proxy field gets the normalized string from above: years, numbers, amounts and
            // dates are zero-filled to fixed widths, and text fields are trimmed and, where shown,
            // upper-cased.
            proxy.AT_AT_LICYER = licenseYear;
            proxy.AT_AT_LICNO = licenseNumber;
            // The function value is always "C" for this endpoint, whatever the form contains.
            proxy.AT_AT_FUNCTN = "C";
            proxy.AT_AT_GRCPTS = grossReceipts;
            proxy.AT_AT_RENDAT = renewDate;
            proxy.AT_AT_OUTCDE = code;
            proxy.AT_AT_OUTDSC = description;
            proxy.AT_AT_OUTTYP = type;
            proxy.AT_AT_UNTCHG = unitCharge;
            proxy.AT_AT_UNTOFM = unitMeasure;
            proxy.AT_AT_QUANTY = quantity;
            proxy.AT_AT_EXPDTE = expireDate;
            proxy.AT_AT_RNWPRD = renewPeriod;
            // Execute is resolved at run time through the dynamic proxy, and its result is
            // converted to the Result return type only at the return below.
            dynamic results = proxy.Execute();

            // The backend result is logged with the controller context before it is returned, so
            // failed backend calls are logged too, not only successful ones.
            Global.LogInfo(classLogger, ControllerContext, results);


            return results;
        }



    }


}
