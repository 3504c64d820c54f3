/*
 * Takes a license renewal posted as form fields, checks each field, and reshapes it into the
 * fixed-width values that a FusionService call expects. Every field is read with a default of
 * empty string, URL-decoded, and then rejected, defaulted, truncated or padded. Problems are
 * collected in one list, so the caller sees every bad field at once instead of only the first.
 * Only when the list is empty are the values assigned to the dynamic service object, whose Execute
 * result is logged and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {
        /// <summary>
        /// Handles POST to the RenewLicense route, with all inputs taken from the form-encoded body
        /// as one FormDataCollection.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "<Pending>")]
        [HttpPost]
        [Route("RenewLicense")]
        public Result PostRenewLicense([FromBody] FormDataCollection formData)
        {
            // The service object is dynamic, so the property names assigned near the end are
            // resolved only at run time and a misspelled name is not caught at compile time.
            dynamic fs = new FusionService("K6APII09B", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            //check input

            var errors = new List<string>();

            // The null-coalescing default turns a missing key into an empty string, so an absent
            // field and a blank field both reach the same required-field check.
            string licenseYear = formData.Get("licenseYear") ?? "";
            licenseYear = HttpUtility.UrlDecode(licenseYear).Trim();

            // year check
            if (string.IsNullOrWhiteSpace(licenseYear))
            {
                errors.Add("licenseYear is required.");
            }
            else
            {
                if (licenseYear.Length == 4)
                {
                    // A four-digit year keeps only its last two digits, so "2024" becomes "24". A
                    // three-character year is not shortened and fails the length check below.
                    licenseYear = licenseYear.Substring(licenseYear.Length - 2, 2);
                }

                if (!licenseYear.IsNumeric() || licenseYear.Length > 2)
                    errors.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                // Padding also runs when an error was just added, but that value is never sent
                // because any error ends the method before the service call.
                licenseYear = licenseYear.FillZero(2);
            }

            string licenseNumber = formData.Get("licenseNumber") ?? "";
            // Unlike the year, the license number is not trimmed, so surrounding spaces stay in
            // the value that the numeric check sees.
            licenseNumber = HttpUtility.UrlDecode(licenseNumber);

            //License number check
            if (string.IsNullOrWhiteSpace(licenseNumber))
            {
                errors.Add("licenseNumber is required.");
            }
            else
            {
                if (!licenseNumber.IsNumeric() || licenseNumber.Length > 8)
                    errors.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                licenseNumber = licenseNumber.FillZero(8);
            }

            string grossReceipts = formData.Get("grossReceipts") ?? "";
            grossReceipts = HttpUtility.UrlDecode(grossReceipts).Trim();

            //Gross Receipts check
            if (string.IsNullOrWhiteSpace(grossReceipts))
            {
                errors.Add("grossReceipts is required.");
            }
            else
            {
                if (!grossReceipts.IsAmount())
                    errors.Add("grossReceipts is invalid.  Must be dollar amount. Ex. $12.34.   Max length is 11 digits.");
                // The 11-character limit is checked after the decimal is removed, so the limit
                // counts the characters left once that step is done, not the characters as typed.
                grossReceipts = grossReceipts.RemoveDecimal();
                if (grossReceipts.Length > 11)
                    errors.Add("grossReceipts is invalid.  Max length is 11 digits.");
                grossReceipts = grossReceipts.FillZero(11);
            }

            string renewDate = formData.Get("renewDate") ?? "";
            renewDate = HttpUtility.UrlDecode(renewDate).Trim();

            //Date check
            if (string.IsNullOrWhiteSpace(renewDate))
            {
                // A blank renewal date is not left empty like the other optional fields. It
                // becomes "0" padded to 8 characters, so a value is always sent.
                renewDate = "0";
                renewDate = renewDate.FillZero(8);
            }
            else
            {
                if (!renewDate.IsValidMMddyyyy())
                    errors.Add("renewDate is invalid.  Must be date in format MMddyyyy.  Max length is 8 digits.");
                renewDate = renewDate.FillZero(8);
            }

            string code = formData.Get("code") ?? "";
            code = HttpUtility.UrlDecode(code).Trim();

            //License Code check
            if (string.IsNullOrWhiteSpace(code))
            {
                // A blank code is sent as an empty string. A code longer than 10 characters is
                // only reported and is not cut, unlike the description below.
                code = "";
            }
            else if (code.Length > 10)
            {
                errors.Add("code is invalid.  Max length is 10 char.");
            }

            string description = formData.Get("description") ?? "";
            description = HttpUtility.UrlDecode(description).Trim();

            //License Description check
            if (string.IsNullOrWhiteSpace(description))
            {
                description = "";
            }
            else
            {
                // Long descriptions are cut to 40 characters instead of rejected, so input that is
                // too long never causes an error here.
                description = description.Truncate(40);
            }

            string type = formData.Get("type") ?? "";
            type = HttpUtility.UrlDecode(type).Trim();

            //License Type check
            if (string.IsNullOrWhiteSpace(type))
            {
                type = "";
            }
            else
            {
                if (type.Length > 3)
                    errors.Add("type is invalid.  Max length is 3 char.");
                // The type is upper-cased after the length check, so the check applies to the
                // trimmed text the caller sent.
                type = type.ToUpper();
            }

            string unitCharge = formData.Get("unitCharge") ?? "";
            // Unit charge is not trimmed before RemoveDollar and the split, so any spaces count
            // toward the lengths checked below.
            unitCharge = HttpUtility.UrlDecode(unitCharge);

            //Unit Charge check
            if (string.IsNullOrWhiteSpace(unitCharge))
            {
                unitCharge = "";
            }
            else
            {
                unitCharge = unitCharge.RemoveDollar();
                if (unitCharge.Contains("."))
                {
                    // Only the first "." splits the value. A second "." stays in fraction and still
                    // counts toward the length check.
                    int pos = unitCharge.IndexOf(".");
                    string whole = unitCharge.Substring(0, pos);
                    string fraction = unitCharge.Substring(pos + 1);

                    // The whole part and the fraction are each padded to 5 characters. The
                    // whole part is left-padded and the fraction is right-padded. The result
                    // has no decimal point.
                    unitCharge = whole.FillZero(5) + fraction.PadRight(5, '0');
                }
                else
                {
                    unitCharge = unitCharge + "00000";
                }
                // The length is checked after the split, so a whole or fractional part longer than
                // 5 characters pushes the total over 10. A value with no "." gets 5 zero
                // decimal places, so it must be 5 characters or fewer.
                if (unitCharge.Length > 10)
                    errors.Add("unitCharge is invalid.  Max length is 10 digits, with 5 decimal places.  Ex 12345.67890");
                // Worked example: "12.5" splits into "12" and "5". The whole part is padded to 5
                // characters, and "5" is right-padded to "50000", giving 10 characters with no
                // point.
                unitCharge = unitCharge.FillZero(10);
            }

            string unitMeasure = formData.Get("unitMeasure") ?? "";
            unitMeasure = HttpUtility.UrlDecode(unitMeasure).Trim();

            //Unit Measure check
            if (string.IsNullOrWhiteSpace(unitMeasure))
            {
                unitMeasure = "";
            }
            else
            {
                if (unitMeasure.Length > 2)
                    errors.Add("unitMeasure is invalid.  Max length is 2 char.");
                unitMeasure = unitMeasure.ToUpper();
            }
            
            string quantity = formData.Get("quantity") ?? "";
            quantity = HttpUtility.UrlDecode(quantity);

            //Quantity check
            if (string.IsNullOrWhiteSpace(quantity))
            {
                quantity = "";
            }
            else
            {
                quantity = quantity.RemoveDollar();
                if (quantity.Contains("."))
                {
                    int pos = quantity.IndexOf(".");
                    string whole = quantity.Substring(0, pos);
                    string fraction = quantity.Substring(pos + 1);

                    // The quantity uses the same split as unit charge with 7 whole and 2
                    // fractional places. For "3.5", "3" is padded to 7 characters and "5" becomes
                    // "50", 9 in total. The fraction is never cut, so "1.234" comes to 10
                    // characters and fails the check.
                    quantity = whole.FillZero(7) + fraction.PadRight(2, '0');
                }
                else
                {
                    // Worked example: "1234567" becomes "123456700", which is exactly 9 characters
                    // and passes. "12345678" becomes 10 characters and is rejected.
                    quantity = quantity + "00";
                }
                // A quantity with no decimal point skips the split and gets 2 zero decimal
                // places before it is checked and padded as one 9-character string.
                if (quantity.Length > 9)
                    errors.Add("quantity is invalid.  Max length is 9 digits, with 2 decimal places.  Ex 12345.67");
                quantity = quantity.FillZero(9);
            }

            string documentNum = formData.Get("documentNum") ?? "";
            documentNum = HttpUtility.UrlDecode(documentNum).Trim();

            //Document Number check
            if (string.IsNullOrWhiteSpace(documentNum))
            {
                documentNum = "";
            }
            else
            {
                // The document number, like the applicant fields below, is cut to its field width
                // rather than validated, so it never adds an error.
                documentNum = documentNum.Truncate(15);
            }

            string expireDate = formData.Get("expireDate") ?? "";
            expireDate = HttpUtility.UrlDecode(expireDate).Trim();

            //Expire Date check
            if (string.IsNullOrWhiteSpace(expireDate))
            {
                expireDate = "";
            }
            else
            {
                // The expiry date is optional. A blank value is sent as an empty string, but a
                // value that is present must pass the MMddyyyy check before it is padded to 8
                // characters.
                if (!expireDate.IsValidMMddyyyy())
                    errors.Add("expireDate is invalid.  Must be date in format MMddyyyy.  Max length is 8 digits.");
                expireDate = expireDate.FillZero(8);
            }

            string renewPeriod = formData.Get("renewPeriod") ?? "";
            renewPeriod = HttpUtility.UrlDecode(renewPeriod).Trim();

            //Renew Period check
            if (string.IsNullOrWhiteSpace(renewPeriod))
            {
                // A blank renewal period defaults to "Y", so the service always gets a period
                // code. A value given by the caller must be one character and is upper-cased.
                renewPeriod = "Y";
            }
            else
            {
                if (renewPeriod.Length > 1)
                    errors.Add("renewPeriod is invalid.  Max length is 1 char.");
                renewPeriod = renewPeriod.ToUpper();
            }

            string applicantName = formData.Get("applicantName") ?? "";
            applicantName = HttpUtility.UrlDecode(applicantName).Trim();

            //Applicant Name
            if (string.IsNullOrWhiteSpace(applicantName))
            {
                applicantName = "";
            }
            else
            {
                applicantName = applicantName.Truncate(30);
            }

            string address1Val = formData.Get("address1Val") ?? "";
            address1Val = HttpUtility.UrlDecode(address1Val).Trim();

            //Applicant address 1
            if (string.IsNullOrWhiteSpace(address1Val))
            {
                address1Val = "";
            }
            else
            {
                address1Val = address1Val.Truncate(30);
            }

            string address2 = formData.Get("address2") ?? "";
            address2 = HttpUtility.UrlDecode(address2).Trim();

            //Applicant address 2
            if (string.IsNullOrWhiteSpace(address2))
            {
                address2 = "";
            }
            else
            {
                address2 = address2.Truncate(30);
            }

            string address3 = formData.Get("address3") ?? "";
            address3 = HttpUtility.UrlDecode(address3).Trim();

            //Applicant address 3
            if (string.IsNullOrWhiteSpace(address3))
            {
                address3 = "";
            }
            else
            {
                address3 = address3.Truncate(30);
            }

            string addressZip = formData.Get("addressZip") ?? "";
            addressZip = HttpUtility.UrlDecode(addressZip).Trim();

            //Zip
            if (string.IsNullOrWhiteSpace(addressZip))
            {
                addressZip = "";
            }
            else
            {
                // Zip, area code and phone are only cut to 9, 3 and 7 characters. Their characters
                // are not checked, so letters or dashes pass through.
                addressZip = addressZip.Truncate(9);
            }

            string areaCode = formData.Get("areaCode") ?? "";
            areaCode = HttpUtility.UrlDecode(areaCode).Trim();

            //area code
            if (string.IsNullOrWhiteSpace(areaCode))
            {
                areaCode = "";
            }
            else
            {
                areaCode = areaCode.Truncate(3);
            }

            string phoneNumber = formData.Get("phoneNumber") ?? "";
            phoneNumber = HttpUtility.UrlDecode(phoneNumber).Trim();

            //phone
            if (string.IsNullOrWhiteSpace(phoneNumber))
            {
                phoneNumber = "";
            }
            else
            {
                phoneNumber = phoneNumber.Truncate(7);
            }

            string email = formData.Get("email") ?? "";
            email = HttpUtility.UrlDecode(email).Trim();

            //email
            if (string.IsNullOrWhiteSpace(email))
            {
                email = "";
            }
            else
            {
                // Email is cut at 50 characters with no format check. A truncated address is sent
                // as it is.
                email = email.Truncate(50);
            }

            //check errors
            if (errors.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));

            //call naviline
            fs.AT_AT_FUNCTN = "W";
            // These assignments run only when no errors were collected, so every value has either
            // passed its check or been defaulted above. The function code was set on the line
            // before.
            fs.AT_AT_LICYER = licenseYear;
            fs.AT_AT_LICNO = licenseNumber;
            fs.AT_AT_GRCPTS = grossReceipts;
            fs.AT_AT_RENDAT = renewDate;
            fs.AT_AT_OUTCDE = code;
            fs.AT_AT_OUTDSC = description;
            fs.AT_AT_OUTTYP = type;
            fs.AT_AT_UNTCHG = unitCharge;
            fs.AT_AT_UNTOFM = unitMeasure;
            fs.AT_AT_QUANTY = quantity;
            fs.AT_AT_DOCMNT = documentNum;
            fs.AT_AT_EXPDTE = expireDate;
            fs.AT_AT_RNWPRD = renewPeriod;
            fs.AT_AT_APLNAM = applicantName;
            fs.AT_AT_APLAD1 = address1Val;
            fs.AT_AT_APLAD2 = address2;
            fs.AT_AT_APLAD3 = address3;
            fs.AT_AT_APLZIP = addressZip;
            fs.AT_AT_APLPAC = areaCode;
            fs.AT_AT_APLPHN = phoneNumber;
            fs.AT_AT_APLEML = email;

            // Execute runs the call with the properties set above. Its dynamic result is returned
            // as the method's Result without being inspected here.
            var res = fs.Execute();

            // The result is logged together with the controller context whether the call succeeded
            // or not, because the log call comes before the return and has no condition.
            Global.LogInfo(classLogger, ControllerContext, res);

            return res;
        }
    }
}
