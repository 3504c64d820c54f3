/*
 * Validates the renewal fee form fields, turns them into fixed-width strings, and then runs three
 * calls against the same FusionService program in a fixed order. Every validation problem is
 * collected, and if there are any the method returns one error result with code "8888" without
 * calling the service. Otherwise it runs function "X" with license year and number, then "G" with
 * the renewal date added, and finally "T" with gross receipts, renewal period and applicant
 * contact fields. Each call uses its own FusionService instance, and the three share only the
 * normalized year and license number. Only the "T" call's result is logged and returned.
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
        [HttpPost]
        [Route("RenewBaseFees")]
        public Result PostRenewBaseFees([FromBody]FormDataCollection formData)
        {
            // This instance is not used until the final "T" call; the "X" and "G" calls build
            // their own instances.
            dynamic fusion = new FusionService("K6APII09B", this.Request);
            // Authorization runs before any form value is read.
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());
            // Errors are collected rather than returned at once, so one response lists every bad
            // field.
            List<String> errors = new List<string>();
            

            //parameters
            String licenseYear = formData.Get("licenseYear") ?? "";               //AT_AT_LICYER
            licenseYear = HttpUtility.UrlDecode(licenseYear);
            if (String.IsNullOrWhiteSpace(licenseYear)) { errors.Add("licenseYear is required."); }
            else
            {
                // A four-digit year keeps only its last two digits, so "2024" becomes "24" and
                // passes the two-digit limit checked next.
                if (licenseYear.Length == 4)
                {
                    Int32 licenseYearLen = licenseYear.Length;
                    licenseYear = licenseYear.Substring(licenseYearLen - 2, 2);
                }
                if (!Global.IsNumeric(licenseYear) || licenseYear.Length > 2) { errors.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits."); }
                // FillZero runs even after an error was added, which is harmless because any error
                // ends the method before a service call.
                licenseYear = Helpers.FillZero(licenseYear, 2);
            }


            String licenseNumber = formData.Get("licenseNumber") ?? "";           //AT_AT_LICNO
            licenseNumber = HttpUtility.UrlDecode(licenseNumber);
            if (String.IsNullOrWhiteSpace(licenseNumber)) { errors.Add("licenseNumber is required."); }
            else
            {
                // The length limit is checked before FillZero brings the value to width 8, so a
                // nine-digit number is rejected.
                if (!Global.IsNumeric(licenseNumber) || licenseNumber.Length > 8) { errors.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits."); }
                licenseNumber = Helpers.FillZero(licenseNumber, 8);
            }                                                                    




            String grossReceipts = formData.Get("grossReceipts") ?? "";            //AT_AT_GRCPTS
            grossReceipts = HttpUtility.UrlDecode(grossReceipts);
            if (String.IsNullOrWhiteSpace(grossReceipts)) { errors.Add("grossReceipts is required."); }
            else
            {
                // IsAmount checks the dollar format first, and RemoveDecimal then changes the
                // value, so the 11-digit limit below applies to the value after removal rather
                // than to the text as sent.
                if (!Global.IsAmount(grossReceipts)) { errors.Add("grossReceipts is invalid.  Must be dollar amount. Ex. $12.34.   Max length is 11 digits."); }
                grossReceipts = Global.RemoveDecimal(grossReceipts);
                if (grossReceipts.Length > 11) { errors.Add("grossReceipts is invalid.  Max length is 11 digits."); }
                grossReceipts = Helpers.FillZero(grossReceipts, 11);
            }
            

            String renewPeriod = formData.Get("renewPeriod") ?? "";               //AT_AT_RNWPRD
            renewPeriod = HttpUtility.UrlDecode(renewPeriod);
            // renewPeriod is the only required-looking field that does not error when missing; it
            // defaults to "Y".
            if (String.IsNullOrWhiteSpace(renewPeriod)) { renewPeriod = "Y"; }
            else
            {
                if (renewPeriod.Length == 4)
                {
                    Int32 renewPeriodLen = renewPeriod.Length;
                    renewPeriod = renewPeriod.Substring(renewPeriodLen - 2, 2);
                }
                // After this check the value is upper-cased, so "q" is sent as "Q".
                if (renewPeriod.Length > 1) { errors.Add("renewPeriod is invalid.  Max length is 1 char."); }
                renewPeriod = renewPeriod.ToUpper();
            }
            


            String renewDate = formData.Get("renewDate") ?? "";                    //AT_AT_RENDAT
            renewDate = HttpUtility.UrlDecode(renewDate).Trim();
            if (String.IsNullOrWhiteSpace(renewDate))
            {
                // A missing renewal date becomes today's local date in MMddyyyy form, which is
                // already 8 characters.
                renewDate = DateTime.Now.ToString("MMddyyyy");
                renewDate = Helpers.FillZero(renewDate, 8);
            }
            else
            {
                // A date that fails this check still goes through FillZero, but the collected
                // error stops the request later.
                if (!Global.IsValidMMddyyyy(renewDate)) { errors.Add("renewDate is invalid.  Must be date in format MMddyyyy.  Max length is 8 digits."); }
                renewDate = Helpers.FillZero(renewDate, 8);
            }            



            //optional parameters
            String description = formData.Get("description") ?? "";
            // The optional fields are decoded, trimmed and truncated to their width, and blanks
            // become "". They never add an error.
            description = HttpUtility.UrlDecode(description).Trim();
            if (String.IsNullOrWhiteSpace(description)) { description = ""; }
            else { description = Helpers.Truncate(description, 40); } 


            // Applicant name and the three address lines are cut to 30 characters, zip to 9, area
            // code to 3, phone to 7 and email to 50.
            String applicantName = formData.Get("applicantName") ?? "";                 //AT_AT_APLNAM
            applicantName = HttpUtility.UrlDecode(applicantName).Trim();                
            if (String.IsNullOrWhiteSpace(applicantName)) { applicantName = ""; }
            else { applicantName = Helpers.Truncate(applicantName, 30); }

            String address1Val = formData.Get("address1Val") ?? "";                 //AT_AT_APLAD1
            address1Val = HttpUtility.UrlDecode(address1Val).Trim();
            if (String.IsNullOrWhiteSpace(address1Val)) { address1Val = ""; }
            else { address1Val = Helpers.Truncate(address1Val, 30); }

            String address2 = formData.Get("address2") ?? "";                       //AT_AT_APLAD2
            address2 = HttpUtility.UrlDecode(address2).Trim();
            if (String.IsNullOrWhiteSpace(address2)) { address2 = ""; }
            else { address2 = Helpers.Truncate(address2, 30); }

            String address3 = formData.Get("address3") ?? "";                       //AT_AT_APLAD3
            address3 = HttpUtility.UrlDecode(address3).Trim();
            if (String.IsNullOrWhiteSpace(address3)) { address3 = ""; }
            else { address3 = Helpers.Truncate(address3, 30); }

            String addressZip = formData.Get("addressZip") ?? "";                   //AT_AT_APLZIP
            addressZip = HttpUtility.UrlDecode(addressZip).Trim();
            if (String.IsNullOrWhiteSpace(addressZip)) { addressZip = ""; }
            else { addressZip = Helpers.Truncate(addressZip, 9); }

            String areaCode = formData.Get("areaCode") ?? "";                       //AT_AT_APLPAC
            areaCode = HttpUtility.UrlDecode(areaCode).Trim();
            if (String.IsNullOrWhiteSpace(areaCode)) { areaCode = ""; }
            else { areaCode = Helpers.Truncate(areaCode, 3); }

            String phoneNumber = formData.Get("phoneNumber") ?? "";                 //AT_AT_APLPHN
            phoneNumber = HttpUtility.UrlDecode(phoneNumber).Trim();
            if (String.IsNullOrWhiteSpace(phoneNumber)) { phoneNumber = ""; }
            else { phoneNumber = Helpers.Truncate(phoneNumber, 7); }

            String email = formData.Get("email") ?? "";                             //AT_AT_APLEML
            email = HttpUtility.UrlDecode(email).Trim();
            if (String.IsNullOrWhiteSpace(email)) { email = ""; }
            else { email = Helpers.Truncate(email, 50); }


            // All messages are joined with ", " into one text, so two bad fields give "licenseYear
            // is required., licenseNumber is required.".
            if (errors.Count > 0) { return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray())); }



            //Prep AppThree record
            dynamic clearService = new FusionService("K6APII09B", this.Request);
            clearService.AT_AT_LICYER = licenseYear;
            clearService.AT_AT_LICNO = licenseNumber;
            // The first call sends only year, number and function code, and its result is not
            // read.
            clearService.AT_AT_FUNCTN = "X"; //Always use X in this instance
            clearService.Execute();

            ////Update some core fields
            dynamic generateService = new FusionService("K6APII09B", this.Request);
            generateService.AT_AT_LICYER = licenseYear;
            generateService.AT_AT_LICNO = licenseNumber;
            // The second call repeats year and number with function "G" and also carries the
            // renewal date, which is sent on no other call.
            generateService.AT_AT_FUNCTN = "G";         //G = Generate Transaction, but do not update the Cash Receipt Journal          

            

            // renewDate here is either the validated MMddyyyy input or today's date from the
            // default.
            generateService.AT_AT_RENDAT = renewDate;
            generateService.Execute();

            /////UPDATE1AT
            ////set values
            fusion.AT_AT_LICYER = licenseYear;
            fusion.AT_AT_LICNO = licenseNumber;
            // The third call reuses the instance created at the top of the method and switches the
            // function to "T".
            fusion.AT_AT_FUNCTN = "T";

            // grossReceipts is the zero-filled value after decimal removal, and renewPeriod is one
            // upper-case character or the default "Y".
            fusion.AT_AT_GRCPTS = grossReceipts;                        //parameter
            fusion.AT_AT_RNWPRD = renewPeriod;
            // Empty optional fields are sent as "" rather than left unset.
            fusion.AT_AT_APLNAM = applicantName;                        //optional parameter
            fusion.AT_AT_APLAD1 = address1Val;
            fusion.AT_AT_APLAD2 = address2;
            fusion.AT_AT_APLAD3 = address3;
            fusion.AT_AT_APLZIP = addressZip;
            fusion.AT_AT_APLPAC = areaCode;
            fusion.AT_AT_APLPHN = phoneNumber;
            fusion.AT_AT_APLEML = email;

            ////update database
            dynamic result = fusion.Execute();

            ////END Set values

            Global.LogInfo(classLogger, this.ControllerContext, result);



            // The client gets only the "T" call's result, which is the same value passed to the
            // log call above.
            return result;
        }

    }//end class
}
