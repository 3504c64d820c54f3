/*
 * Handles a POST to RenewCalcCharges. It reads license, gross receipts, charge, quantity and
 * applicant fields from the form body, URL-decodes each one, then checks and reshapes them into
 * fixed-width strings. Those values are copied onto a dynamic FusionService object, and the method
 * returns whatever its Execute call gives back. Every check adds to a single error list instead of
 * stopping early, so a caller gets all problems in one message. No value is assigned to the
 * service until that list is empty. Fractional amounts are sent as digit strings with implied
 * decimal places rather than a point.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using System.Linq;
using System.Reflection;

using Newtonsoft.Json;

using NLog;


namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {

        /// <summary>
        /// All input lives in locals until the end of the method, where it is copied onto the
        /// service object in one block.
        /// </summary>
        [HttpPost]
        [Route("RenewCalcCharges")]
        public Result PostRenewCalcCharges([FromBody]FormDataCollection formData)
        {

            // Because the service is dynamic, the field names assigned to it later are bound at
            // run time and are not checked by the compiler.
            dynamic service = new FusionService("K6APII09B", Request);

            // Authorization is checked against this action's own MethodInfo after the service
            // object is created and before any form field is read.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            // Each validation message below is appended here, and the list is checked only once,
            // after every field has been processed.
            List<string> errors = new List<string> { };

            // The ?? "" means a missing key reaches the decode and trim as an empty string, never
            // null.
            string licenseYear = formData.Get("licenseYear") ?? "";
            licenseYear = HttpUtility.UrlDecode(licenseYear).Trim();
            if (string.IsNullOrWhiteSpace(licenseYear))
            {
                errors.Add("licenseYear is required.");
            }
            else
            {
                // A four-character year keeps only its last two characters, so 2024 becomes 24.
                // Any other length passes through unchanged, so a three-character year then fails
                // the length check below.
                if (licenseYear.Length == 4)
                {
                    var len = licenseYear.Length;
                    licenseYear = licenseYear.Substring(len - 2, 2);
                }
                
                if (!Global.IsNumeric(licenseYear) || (licenseYear.Length > 2))
                {
                    errors.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                // The value is filled to two characters even after an error is recorded, but it is
                // only used if the error list ends up empty.
                licenseYear = Helpers.FillZero(licenseYear, 2);
            }

            string licenseNumber = formData.Get("licenseNumber") ?? "";
            licenseNumber = HttpUtility.UrlDecode(licenseNumber);
            if (string.IsNullOrWhiteSpace(licenseNumber))
            {
                errors.Add("licenseNumber is required.");
            }
            else
            {
                // The number must be numeric and at most eight characters long, and it is then
                // filled to eight.
                if (!Global.IsNumeric(licenseNumber) || (licenseNumber.Length > 8))
                {
                    errors.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }

                licenseNumber = Helpers.FillZero(licenseNumber, 8);
            }

            string grossReceipts = formData.Get("grossReceipts") ?? "";
            grossReceipts = HttpUtility.UrlDecode(grossReceipts).Trim();
            if (string.IsNullOrWhiteSpace(grossReceipts))
            {
                errors.Add("grossReceipts is required.");
            }
            else
            {

                // The amount format is checked on the raw text first. RemoveDecimal then drops the
                // point, and the remaining length is checked again, so one bad value can add two
                // messages.
                if (!Global.IsAmount(grossReceipts))
                {
                    errors.Add("grossReceipts is invalid.  Must be dollar amount. Ex. $12.34.   Max length is 11 digits.");
                }
                
                grossReceipts = Global.RemoveDecimal(grossReceipts);

                if (grossReceipts.Length > 11)
                {
                    errors.Add("grossReceipts is invalid.  Max length is 11 digits.");
                }

                grossReceipts = Helpers.FillZero(grossReceipts, 11);
            }

            string renewDate = formData.Get("renewDate") ?? "";
            renewDate = HttpUtility.UrlDecode(renewDate).Trim();
            if (string.IsNullOrWhiteSpace(renewDate))
            {
                
                // A blank renewal date is optional: it becomes "0" filled to eight characters, the
                // same width as a real MMddyyyy date.
                renewDate = "0";
                renewDate = Helpers.FillZero(renewDate, 8);
            }
            else
            {
                if (!Global.IsValidMMddyyyy(renewDate))
                {
                    errors.Add("renewDate is invalid.  Must be date in format MMddyyyy.  Max length is 8 digits.");
                }
                renewDate = Helpers.FillZero(renewDate, 8);
            }



            string code = formData.Get("code") ?? "";
            code = HttpUtility.UrlDecode(code).Trim();
            if (string.IsNullOrWhiteSpace(code))
            {
                code = "";
            }
            else
            {
                // The code is only length-checked; its content is not validated.
                if (code.Length > 10)
                {
                    errors.Add("code is invalid.  Max length is 10 char.");
                }
            }

            string description = formData.Get("description") ?? "";
            description = HttpUtility.UrlDecode(description).Trim();
            if (string.IsNullOrWhiteSpace(description))
            {
                description = "";
            }
            else
            {
                // Over-long text here and in the later free-text fields is shortened with Truncate
                // rather than rejected.
                description = Helpers.Truncate(description, 40);
            }

            string type = formData.Get("type") ?? "";
            type = HttpUtility.UrlDecode(type).Trim();
            if (string.IsNullOrWhiteSpace(type))
            {
                type = "";
            }
            else
            {
                if (type.Length > 3)
                {
                    errors.Add("type is invalid.  Max length is 3 char.");
                }
                // The type is upper-cased only after its length has been checked.
                type = type.ToUpper();
            }

            string unitCharge = formData.Get("unitCharge") ?? "";
            unitCharge = HttpUtility.UrlDecode(unitCharge);
            if (string.IsNullOrWhiteSpace(unitCharge))
            {
                // A blank unit charge becomes "0" filled to the full ten characters.
                unitCharge = "0";
                unitCharge = Helpers.FillZero(unitCharge, 10);
            }
            else
            {

                // With a decimal point, the whole part is filled to 5 and the fraction to 5. This
                // gives a 10-character value with no point. Without a point, the text is read as
                // whole units and gets five zero decimals.
                unitCharge = Global.RemoveDollar(unitCharge);
                if (unitCharge.Contains(".") == true)
                {
                    var dec_pos = unitCharge.IndexOf(".");

                    var pre_dec = unitCharge.Substring(0, dec_pos);
                    var post_dec = unitCharge.Substring(dec_pos + 1);
                    // For 12.5, the whole part 12 is filled to five and the fraction 5 becomes
                    // 50000, giving ten characters. A fraction longer than five digits, or a whole
                    // part longer than five, is not cut, so the result grows past ten and the
                    // check below reports it.
                    unitCharge = Helpers.FillZero(pre_dec, 5) + post_dec.PadRight(5, '0');
                }
                else
                {
                    unitCharge = Helpers.FillZero(unitCharge, 5) + "00000";
                }

                if(unitCharge.Length > 10)
                {
                    errors.Add("unitCharge is invalid.  Max length is 10 digits, with 5 decimal places.  Ex 12345.67890");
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
                    errors.Add("unitMeasure is invalid.  Max length is 2 char.");
                }
                // The unit of measure is upper-cased after its two-character limit has been
                // checked.
                unitMeasure = unitMeasure.ToUpper();
            }

            string quantity = formData.Get("quantity") ?? "";
            quantity = HttpUtility.UrlDecode(quantity);
            if (string.IsNullOrWhiteSpace(quantity))
            {
                // A blank quantity becomes "0" filled to nine characters, matching the width of a
                // real quantity.
                quantity = "0";
                quantity = Helpers.FillZero(quantity, 9);
            }
            else
            {

                quantity = Global.RemoveDollar(quantity);

                if (quantity.Contains(".") == true)
                {
                    var dec_pos = quantity.IndexOf(".");

                    var pre_dec = quantity.Substring(0, dec_pos);
                    var post_dec = quantity.Substring(dec_pos + 1);
                    // This uses the same split as unitCharge but with seven whole and two
                    // fractional places. For 1.5 the result is 1 filled to seven followed by 50.
                    // For 12.345 all three fraction digits are kept, giving ten characters, which
                    // fails the check below.
                    quantity = Helpers.FillZero(pre_dec, 7) + post_dec.PadRight(2, '0');
                }
                else
                {
                    // A quantity with no point is read as whole units, so 3 becomes 3 filled to
                    // seven followed by 00.
                    quantity = Helpers.FillZero(quantity, 7) + "00";
                }
                
                if (quantity.Length > 9)
                {
                    errors.Add("quantity is invalid.  Max length is 9 digits, with 2 decimal places.  Ex 12345.67");
                }

                quantity = Helpers.FillZero(quantity, 9);
            }

            string documentNum = formData.Get("documentNum") ?? "";
            documentNum = HttpUtility.UrlDecode(documentNum).Trim();
            if (string.IsNullOrWhiteSpace(documentNum))
            {
                documentNum = "";
            }
            else
            {
                documentNum = Helpers.Truncate(documentNum, 15);
            }

            string expireDate = formData.Get("expireDate") ?? "";
            expireDate = HttpUtility.UrlDecode(expireDate).Trim();
            if (string.IsNullOrWhiteSpace(expireDate))
            {

                // A blank expiry date is handled like a blank renewal date and becomes "0" filled
                // to eight characters.
                expireDate = "0";
                expireDate = Helpers.FillZero(expireDate, 8);
            }
            else
            {
                if (!Global.IsValidMMddyyyy(expireDate))
                {
                    errors.Add("expireDate is invalid.  Must be date in format MMddyyyy.  Max length is 8 digits.");
                }
                expireDate = Helpers.FillZero(expireDate, 8);
                
            }

            string renewPeriod = formData.Get("renewPeriod") ?? "";
            renewPeriod = HttpUtility.UrlDecode(renewPeriod).Trim();
            if (string.IsNullOrWhiteSpace(renewPeriod))
            {
                // A blank renewal period defaults to Y. A supplied value must be a single
                // character and is upper-cased.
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

            string applicantName = formData.Get("applicantName") ?? "";
            applicantName = HttpUtility.UrlDecode(applicantName).Trim();
            if (string.IsNullOrWhiteSpace(applicantName))
            {
                applicantName = "";
            }
            else
            {
                applicantName = Helpers.Truncate(applicantName, 30);
            }

            // This value is read from the form key address1Val, not address1.
            string address1 = formData.Get("address1Val") ?? "";
            address1 = HttpUtility.UrlDecode(address1).Trim();
            if (string.IsNullOrWhiteSpace(address1))
            {
                address1 = "";
            }
            else
            {
                address1 = Helpers.Truncate(address1, 30);
            }

            string address2 = formData.Get("address2") ?? "";
            address2 = HttpUtility.UrlDecode(address2).Trim();
            if (string.IsNullOrWhiteSpace(address2))
            {
                address2 = "";
            }
            else
            {
                address2 = Helpers.Truncate(address2, 30);
            }

            string address3 = formData.Get("address3") ?? "";
            address3 = HttpUtility.UrlDecode(address3).Trim();
            if (string.IsNullOrWhiteSpace(address3))
            {
                address3 = "";
            }
            else
            {
                address3 = Helpers.Truncate(address3, 30);
            }

            // The ZIP code is read from the key addressZip and is cut to nine characters without
            // any format check.
            string zip = formData.Get("addressZip") ?? "";
            zip = HttpUtility.UrlDecode(zip).Trim();
            if (string.IsNullOrWhiteSpace(zip))
            {
                zip = "";
            }
            else
            {
                zip = Helpers.Truncate(zip, 9);
            }


            // The area code and the phone number are separate fields of three and seven
            // characters, read from areaCode and phoneNumber.
            string areaCode = formData.Get("areaCode") ?? "";
            areaCode = HttpUtility.UrlDecode(areaCode).Trim();
            if (string.IsNullOrWhiteSpace(areaCode))
            {
                areaCode = "";
            }
            else
            {
                areaCode = Helpers.Truncate(areaCode, 3);
            }

            string phone = formData.Get("phoneNumber") ?? "";
            phone = HttpUtility.UrlDecode(phone).Trim();
            if (string.IsNullOrWhiteSpace(phone))
            {
                phone = "";
            }
            else
            {
                phone = Helpers.Truncate(phone, 7);
            }

            string email = formData.Get("email") ?? "";
            email = HttpUtility.UrlDecode(email).Trim();
            if (string.IsNullOrWhiteSpace(email))
            {
                email = "";
            }
            else
            {
                email = Helpers.Truncate(email, 50);
            }


            // All collected messages are joined with commas into one error result with code 8888,
            // and the method returns before any field is set on the service.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // The function field is fixed to T for this action, and the prepared values are then
            // copied onto the service one field at a time.
            service.AT_AT_FUNCTN = "T";
            service.AT_AT_LICYER = licenseYear;
            service.AT_AT_LICNO = licenseNumber;
            service.AT_AT_GRCPTS = grossReceipts;
            service.AT_AT_RENDAT = renewDate;

            // These three output fields are sent empty on every call.
            service.AT_AT_OUTCDE = "";
            service.AT_AT_OUTDSC = "";
            service.AT_AT_OUTTYP = "";

            service.AT_AT_UNTCHG = unitCharge;
            service.AT_AT_UNTOFM = unitMeasure;
            service.AT_AT_QUANTY = quantity;
            service.AT_AT_DOCMNT = documentNum;
            service.AT_AT_EXPDTE = expireDate;
            service.AT_AT_RNWPRD = renewPeriod;

            service.AT_AT_APLNAM = applicantName;
            service.AT_AT_APLAD1 = address1;
            service.AT_AT_APLAD2 = address2;
            service.AT_AT_APLAD3 = address3;
            service.AT_AT_APLZIP = zip;
            service.AT_AT_APLPAC = areaCode;
            service.AT_AT_APLPHN = phone;
            service.AT_AT_APLEML = email;

            // Execute runs once all fields are set, and its result is logged with the controller
            // context and then returned unchanged.
            var result = service.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
            
			
        }     
        
    }


}
