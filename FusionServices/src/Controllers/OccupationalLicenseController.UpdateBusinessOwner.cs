/*
 * Handles a POST that changes a business owner record: it reads URL-encoded form fields for the
 * business, its mailing address, its phones and its owner, then checks and normalizes each one in
 * turn. Normalizing means decoding, trimming, zero-filling numbers, cutting text to fixed widths
 * and stripping phone punctuation. Every problem goes into one error list, so a bad request gets a
 * single error result naming all of its faults. Only when that list is empty are the values copied
 * onto a dynamic OLAPII14 transaction object, which is then executed, logged and returned.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Http.Controllers;
using System.Xml.XPath;
using Newtonsoft.Json;
using NLog;
using ContentDisposition = System.Net.Mime.ContentDisposition;



namespace FusionServices.Controllers
{   
    /// <summary>
    /// Defines the REST resources exposed by FusionServices for handling Naviline Occupational License   
    /// </summary>
    public partial class OccupationalLicenseController : ApiController
    { 

        /// <summary>
        /// Creates a new Naviline OLAPII14 transaction.
        /// </summary>
        /// <param name="formData"><see cref="FormDataCollection"/></param>
        /// <returns><see cref="Result"/></returns>
        /// <remarks>action<strong>optional</strong> Valid values are A = Add, C = Change, or D = Delete. Defaults to C</remarks>
        /// <remarks>controlNumber<strong>required</strong> businessOwner number to be updated, not required on Add</remarks>
        /// <remarks>changeDate<strong>optional</strong> change date of the controlNumber in MMddyy format</remarks>
        /// <remarks>changeTime<strong>optional</strong> change time of the controlNumber in HHmmss format</remarks>
        /// <remarks>businessName<strong>optional</strong> required on Add, maximum length is 50 characters</remarks>
        /// <remarks>locationNumber<strong>required</strong></remarks>
        /// <remarks>businessAddress<strong>optional</strong></remarks>
        /// <remarks>businessCitySTZip<strong>optional</strong></remarks>
        /// <remarks>mailAddressLine1<strong>required</strong></remarks>
        /// <remarks>mailAddressLine2<strong>optional</strong></remarks>
        /// <remarks>mailCitySTZip<strong>optional</strong></remarks>
        /// <remarks>mailZipCode<strong>required</strong></remarks>
        /// <remarks>mailDeliveryPoint<strong>optional</strong></remarks>
        /// <remarks>businessAreaCode<strong>optional</strong></remarks>
        /// <remarks>businessPhone<strong>optional</strong></remarks>
        /// <remarks>emergencyAreaCode<strong>optional</strong></remarks>
        /// <remarks>emergencyPhone<strong>optional</strong></remarks>
        /// <remarks>ownerName<strong>optional</strong></remarks>
        /// <remarks>ownerAddressLine1<strong>optional</strong></remarks>
        /// <remarks>ownerAddressLine2<strong>optional</strong></remarks>
        /// <remarks>ownerAddressLine3<strong>optional</strong></remarks>
        /// <remarks>ownerCitySTZip<strong>optional</strong></remarks>
        /// <remarks>ownerZipCode<strong>required</strong></remarks>
        /// <remarks>ownerDeliveryPoint<strong>optional</strong></remarks>
        /// <remarks>ownerAreaCode<strong>optional</strong></remarks>
        /// <remarks>ownerPhone<strong>optional</strong></remarks>
        [HttpPost, Route("UpdateBusinessOwner")]
        public Result PostUpdateBusinessOwner([FromBody]FormDataCollection formData)
        {        
            // The transaction object is created before authorization and before any field is read,
            // but nothing is assigned to it until every field has passed validation.
            dynamic olapii14 = new FusionService("OLAPII14", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());    // Check token signature for validity and expiration
            // The checks below add to this list instead of returning, so one response reports
            // every problem at once. The list is tested only once, after the last field.
            List<string> errors = new List<string>();

            // A missing key falls back to an empty string, so UrlDecode and Trim never see null.
            // Every field below follows this same pattern.
            string action = formData.Get("action") ?? "";
            // Trimming before any length check means surrounding spaces never count against a
            // field's maximum.
            action = HttpUtility.UrlDecode(action).Trim();
            // A blank action becomes "C". A one-character action is upper-cased, so " a " ends up
            // as "A" and later counts as an Add.
            if (string.IsNullOrWhiteSpace(action)) { action = "C"; }
            else 
            {
                // A longer action is recorded as an error and left as it is. The request then
                // stops at the error check, so the value is never sent.
                if (action.Length > 1)
                {
                    errors.Add("action is invalid.  Max length is 1 char"); 
                }
                else
                {
                    action = action.ToUpper();
                }
            }
      
            string controlNumber = formData.Get("controlNumber") ?? "";
            controlNumber = HttpUtility.UrlDecode(controlNumber).Trim();
            // A blank control number is accepted only when the action is "A". Because the action
            // was upper-cased first, "a" also counts as an Add here.
            if (string.IsNullOrWhiteSpace(controlNumber))
            {
                if ("A" != action)
                {
                    errors.Add("controlNumber is required.");   
                }
            }
            else 
            {
                // A non-numeric or over-long value adds an error but still reaches FillZero. The
                // error check stops the request before that value could be used.
                if (!Global.IsNumeric(controlNumber) || (controlNumber.Length > 7))
                {
                    errors.Add("controlNumber is invalid.  Must be numeric.  Max length is 7 digits.");        
                }

                // FillZero is given the width 7, the same maximum allowed by the check above.
                controlNumber = Helpers.FillZero(controlNumber, 7);
            }

           // Taking the time once means a defaulted date and a defaulted time come from the same
           // instant. Two separate reads could straddle midnight and pair one day's date with the
           // next day's time.
           DateTime DateNow = DateTime.Now;
            // "MMddyy"
            string changeDate = formData.Get("changeDate") ?? "";
            changeDate = HttpUtility.UrlDecode(changeDate).Trim();
            // A blank date becomes today's local date as two-digit month, day and year, the same
            // six-character form a caller must supply.
            if (string.IsNullOrWhiteSpace(changeDate))
            {
                // If date not passed use current date
                changeDate = DateNow.ToString("MMddyy");
            }
            else
            {
                // A supplied date must pass IsValidMMddyy and be at most six characters long. It
                // is stored as given, not reformatted.
                if (!Global.IsValidMMddyy(changeDate) || (changeDate.Length > 6))
                {
                    errors.Add("changeDate is invalid.  Must be valid date in MMddyy format");        
                }     
            }

            // "HHmmss"
            string changeTime = formData.Get("changeTime") ?? "";
            changeTime = HttpUtility.UrlDecode(changeTime).Trim();
            if (string.IsNullOrWhiteSpace(changeTime))
            {
                // If time not passed use current time
                changeTime = DateNow.ToString("HHmmss");
            }
            else
            {
                // A supplied time passes when IsValidHHmmss accepts it and it is at most eight
                // characters long.
                if (!Global.IsValidHHmmss(changeTime) || (changeTime.Length > 8))
                {
                    errors.Add("changeTimeVal is invalid.  Must be valid date in HHmmss format");        
                } 
            }

            // String Values
            string businessName = formData.Get("businessName") ?? ""; 
            businessName = HttpUtility.UrlDecode(businessName).Trim();
            // A business name is needed only when the action is "A". A supplied name longer than
            // 50 characters is cut to 50 rather than reported.
            if (string.IsNullOrWhiteSpace(businessName))
            {
                businessName = "";
                if ("A" == action)  // optional on update required on add
                {
                    errors.Add("businessName is required on Add.");   
                }
            }
            else { businessName = Helpers.Truncate(businessName, 50); }

            // controlNumber validated above already
            string locationNumber = formData.Get("locationNumber") ?? ""; 
            locationNumber = HttpUtility.UrlDecode(locationNumber).Trim();
            // Unlike the control number, a location number is required for every action.
            if (string.IsNullOrWhiteSpace(locationNumber))
            {
                errors.Add("locationNumber is required.");   
            }
            else { 
                if (!Global.IsNumeric(locationNumber) || (locationNumber.Length > 9))
                {
                    errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");        
                }

                // FillZero is given the width 9, matching the nine-digit limit checked just above.
                locationNumber = Helpers.FillZero(locationNumber, 9);
            }

            string businessAddress = formData.Get("businessAddress") ?? ""; 
            businessAddress = HttpUtility.UrlDecode(businessAddress).Trim();
            // The business address is optional. Anything longer than 48 characters is cut
            // silently.
            if (string.IsNullOrWhiteSpace(businessAddress))
            {
                businessAddress = "";
            }
            else { businessAddress = Helpers.Truncate(businessAddress, 48); }

            string citySTZip = formData.Get("businessCitySTZip") ?? ""; 
            citySTZip = HttpUtility.UrlDecode(citySTZip).Trim();
            // The business city-state-zip line is optional and is cut to 40 characters.
            if (string.IsNullOrWhiteSpace(citySTZip))
            {
                citySTZip = "";
            }
            else { citySTZip = Helpers.Truncate(citySTZip, 40); }

            string businessMailAddressLine1 = formData.Get("mailAddressLine1") ?? ""; 
            businessMailAddressLine1 = HttpUtility.UrlDecode(businessMailAddressLine1).Trim();
            // The first mailing line is required for every action, and a longer value is cut to 30
            // characters.
            if (string.IsNullOrWhiteSpace(businessMailAddressLine1))
            {
                errors.Add("mailAddressLine1 is required.");   
            }
            else { businessMailAddressLine1 = Helpers.Truncate(businessMailAddressLine1, 30); }

            string businessMailAddressLine2 = formData.Get("mailAddressLine2") ?? ""; 
            businessMailAddressLine2 = HttpUtility.UrlDecode(businessMailAddressLine2).Trim();
            // The second mailing line is optional, with the same 30-character cut as the first.
            if (string.IsNullOrWhiteSpace(businessMailAddressLine2))
            {
                businessMailAddressLine2 = "";
            }
            else { businessMailAddressLine2 = Helpers.Truncate(businessMailAddressLine2, 30); }

            string businessMailCitySTZip = formData.Get("mailCitySTZip") ?? ""; 
            businessMailCitySTZip = HttpUtility.UrlDecode(businessMailCitySTZip).Trim();
            // The mailing city-state-zip line is optional and is cut to 40 characters.
            if (string.IsNullOrWhiteSpace(businessMailCitySTZip))
            {
                businessMailCitySTZip = "";
            }
            else { businessMailCitySTZip = Helpers.Truncate(businessMailCitySTZip, 40); }

            string businessMailZipCode = formData.Get("mailZipCode") ?? ""; 
            businessMailZipCode = HttpUtility.UrlDecode(businessMailZipCode).Trim();
            // Only presence and length are checked here, not the characters. "123456789" passes,
            // any ten characters fail, and the value is never truncated.
            if (string.IsNullOrWhiteSpace(businessMailZipCode))
            {
                errors.Add("mailZipCode is required.");   
            }
            else if (businessMailZipCode.Length > 9)
            {
                errors.Add("mailZipCode is invalid.  Max length is 9 char");        
            }

            string businessMailDeliveryPoint = formData.Get("mailDeliveryPoint") ?? ""; 
            businessMailDeliveryPoint = HttpUtility.UrlDecode(businessMailDeliveryPoint).Trim();
            if (string.IsNullOrWhiteSpace(businessMailDeliveryPoint))
            {
                businessMailDeliveryPoint = "";
            }
            else
            {
                // A delivery point is optional, but if given it must be numeric and at most three
                // characters.
                if (!Global.IsNumeric(businessMailDeliveryPoint) || (businessMailDeliveryPoint.Length > 3))
                {
                    errors.Add("mailDeliveryPoint is invalid.  Max length is 3 digits");        
                }

                businessMailDeliveryPoint = businessMailDeliveryPoint.ToUpper();
            }

            // Area codes are decoded but not trimmed, unlike the other fields. A non-empty value
            // is checked for digits and then cut to three characters.
            string businessAreaCode = formData.Get("businessAreaCode") ?? "";
            businessAreaCode = HttpUtility.UrlDecode(businessAreaCode);
            if (!String.IsNullOrEmpty(businessAreaCode))
            {
                if (!Global.IsNumeric(businessAreaCode))
                {
                    errors.Add("businessAreaCode must be numeric");
                }

                businessAreaCode = Helpers.Truncate(businessAreaCode, 3);
            }

            string businessPhone = formData.Get("businessPhone") ?? ""; 
            businessPhone = HttpUtility.UrlDecode(businessPhone).Trim();
            if (string.IsNullOrWhiteSpace(businessPhone))
            {
                businessPhone = "";
            }
            else
            {
                // Dashes, parentheses and spaces are removed first, so "(555) 123-4567" becomes
                // "5551234567" before the numeric check.
                businessPhone = businessPhone.Replace("-", ""); businessPhone = businessPhone.Replace("(", "");
                businessPhone = businessPhone.Replace(")", ""); businessPhone = businessPhone.Replace(" ", "");

                if (!Global.IsNumeric(businessPhone))
                {
                    errors.Add("businessPhone must be numeric");
                }

                // Exactly ten digits are split into an area code and a number: "5551234567" gives
                // area "555" and phone "1234567". This split overrides any value sent in
                // businessAreaCode. Other lengths keep the separate area code and are cut to seven
                // characters.
                if (businessPhone.Length == 10) // user entered 10 digit phone
                {
                    businessAreaCode = businessPhone.Substring(0, 3);
                    businessPhone = businessPhone.Substring(3, 7);
                }

                businessPhone = Helpers.Truncate(businessPhone, 7);
            }

            // The emergency area code follows the same rules as the business one: decoded,
            // untrimmed, checked numeric, then cut to three characters.
            string emergencyAreaCode = formData.Get("emergencyAreaCode") ?? "";
            emergencyAreaCode = HttpUtility.UrlDecode(emergencyAreaCode);
            if (!String.IsNullOrEmpty(emergencyAreaCode))
            {
                if (!Global.IsNumeric(emergencyAreaCode))
                {
                    errors.Add("emergencyAreaCode must be numeric");
                }

                emergencyAreaCode = Helpers.Truncate(emergencyAreaCode, 3);
            }

            string emergencyPhone = formData.Get("emergencyPhone") ?? "";
            emergencyPhone = HttpUtility.UrlDecode(emergencyPhone).Trim();
            if (string.IsNullOrWhiteSpace(emergencyPhone))
            {
                emergencyPhone = "";
            }
            else
            {
                // Emergency phones are stripped of the same punctuation as business phones, and a
                // ten-digit value replaces emergencyAreaCode in the same way.
                emergencyPhone = emergencyPhone.Replace("-", ""); emergencyPhone = emergencyPhone.Replace("(", "");
                emergencyPhone = emergencyPhone.Replace(")", ""); emergencyPhone = emergencyPhone.Replace(" ", "");

                if (!Global.IsNumeric(emergencyPhone))
                {
                    errors.Add("emergencyPhone must be numeric");
                }

                if (emergencyPhone.Length == 10) // user entered 10 digit phone
                {
                    emergencyAreaCode = emergencyPhone.Substring(0, 3);
                    emergencyPhone = emergencyPhone.Substring(3, 7);
                }

                emergencyPhone = Helpers.Truncate(emergencyPhone, 7);
            }       

            // The owner name is optional and is cut to 50 characters, the same width as the
            // business name.
            string ownerName = formData.Get("ownerName") ?? ""; 
            ownerName = HttpUtility.UrlDecode(ownerName).Trim();
            if (string.IsNullOrWhiteSpace(ownerName))
            {
                ownerName = "";
            }
            else { ownerName = Helpers.Truncate(ownerName, 50); }

            // Each of the three owner address lines is optional and is cut to 30 characters.
            string ownerAddressLine1 = formData.Get("ownerAddressLine1") ?? ""; 
            ownerAddressLine1 = HttpUtility.UrlDecode(ownerAddressLine1).Trim();
            if (string.IsNullOrWhiteSpace(ownerAddressLine1))
            {
                ownerAddressLine1 = "";
            }
            else { ownerAddressLine1 = Helpers.Truncate(ownerAddressLine1, 30); }

            string ownerAddressLine2 = formData.Get("ownerAddressLine2") ?? ""; 
            ownerAddressLine2 = HttpUtility.UrlDecode(ownerAddressLine2).Trim();
            if (string.IsNullOrWhiteSpace(ownerAddressLine2))
            {
                ownerAddressLine2 = "";
            }
            else { ownerAddressLine2 = Helpers.Truncate(ownerAddressLine2, 30); }

            string ownerAddressLine3 = formData.Get("ownerAddressLine3") ?? ""; 
            ownerAddressLine3 = HttpUtility.UrlDecode(ownerAddressLine3).Trim();
            if (string.IsNullOrWhiteSpace(ownerAddressLine3))
            {
                ownerAddressLine3 = "";
            }
            else { ownerAddressLine3 = Helpers.Truncate(ownerAddressLine3, 30); }

            // The owner city-state-zip line is optional and is cut to 40 characters.
            string ownerCitySTZip = formData.Get("ownerCitySTZip") ?? ""; 
            ownerCitySTZip = HttpUtility.UrlDecode(ownerCitySTZip).Trim();
            if (string.IsNullOrWhiteSpace(ownerCitySTZip))
            {
                ownerCitySTZip = "";
            }
            else { ownerCitySTZip = Helpers.Truncate(ownerCitySTZip, 40); }

            string ownerZipCode = formData.Get("ownerZipCode") ?? ""; 
            ownerZipCode = HttpUtility.UrlDecode(ownerZipCode).Trim();
            // The owner zip is required for every action and is checked only for length, just like
            // the mailing zip.
            if (string.IsNullOrWhiteSpace(ownerZipCode))
            {
                errors.Add("ownerZipCode is required.");   
            }
            else if (ownerZipCode.Length > 9)
            {
                errors.Add("ownerZipCode is invalid.  Max length is 9 char");        
            }

            string ownerDeliveryPoint = formData.Get("ownerDeliveryPoint") ?? ""; 
            ownerDeliveryPoint = HttpUtility.UrlDecode(ownerDeliveryPoint).Trim();
            if (string.IsNullOrWhiteSpace(ownerDeliveryPoint))
            {
                ownerDeliveryPoint = "";
            }
            else
            {
                // The owner delivery point uses the same numeric, three-character rule as the
                // mailing delivery point.
                if (!Global.IsNumeric(ownerDeliveryPoint) || (ownerDeliveryPoint.Length > 3))
                {
                    errors.Add("ownerDeliveryPoint is invalid.  Max length is 3 digits");        
                }

                ownerDeliveryPoint = ownerDeliveryPoint.ToUpper();
            }

            // The owner area code is not trimmed. It can be replaced below if ownerPhone arrives
            // as ten digits.
            string ownerAreaCode = formData.Get("ownerAreaCode") ?? "";
            ownerAreaCode = HttpUtility.UrlDecode(ownerAreaCode);
            if (!String.IsNullOrEmpty(ownerAreaCode))
            {
                if (!Global.IsNumeric(ownerAreaCode))
                {
                    errors.Add("ownerAreaCode must be numeric");
                }

                ownerAreaCode = Helpers.Truncate(ownerAreaCode, 3);
            }

            string ownerPhone = formData.Get("ownerPhone") ?? ""; 
            ownerPhone = HttpUtility.UrlDecode(ownerPhone).Trim();
            if (string.IsNullOrWhiteSpace(ownerPhone))
            {
                ownerPhone = "";
            }
            else
            {
                // Owner phones are normalized the same way as business phones, and a ten-digit
                // value supplies ownerAreaCode.
                ownerPhone = ownerPhone.Replace("-", ""); ownerPhone = ownerPhone.Replace("(", "");
                ownerPhone = ownerPhone.Replace(")", ""); ownerPhone = ownerPhone.Replace(" ", "");

                if (!Global.IsNumeric(ownerPhone))
                {
                    errors.Add("ownerPhone must be numeric");
                }

                if (ownerPhone.Length == 10) // user entered 10 digit phone
                {
                    ownerAreaCode = ownerPhone.Substring(0, 3);
                    ownerPhone = ownerPhone.Substring(3, 7);
                }

                ownerPhone = Helpers.Truncate(ownerPhone, 7);
            }                       

            //////// NO ERROR CHECK CODE BELOW THIS POINT ////////
            if (errors.Count > 0)
            {
                // The messages are joined with ", " in the order the fields were checked, for
                // example "controlNumber is required., mailZipCode is required.".
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // Every assignment below must stay after this line. An assignment moved above it would
            // be reset before the transaction runs.
            olapii14.FUNCT = "U";    // need to give funct 1st because it causes all other data that was already set to be reset
            olapii14.ACTION = action;
            // Member names on the dynamic object are resolved at runtime, so the compiler cannot
            // check these names or the value types.
            olapii14.CTLNO = controlNumber;
            olapii14.CHGDAT = changeDate;
            olapii14.CHGTIM = changeTime;            
            olapii14.BUSNAM = businessName;
            olapii14.LOCNO = locationNumber;
            olapii14.BUSADR = businessAddress;
            olapii14.BUSCSZ = citySTZip;
            olapii14.BUSMA1 = businessMailAddressLine1;
            olapii14.BUSMA2 = businessMailAddressLine2;
            olapii14.BUSMSZ = businessMailCitySTZip;
            olapii14.BUSMZP = businessMailZipCode;
            olapii14.BUSMDP = businessMailDeliveryPoint;
            olapii14.BUSAC = businessAreaCode;
            olapii14.BUSPHN = businessPhone;
            olapii14.BUSEAC = emergencyAreaCode;
            olapii14.BUSEPH = emergencyPhone;
            olapii14.OWNNAM = ownerName;
            olapii14.OWNAD1 = ownerAddressLine1;
            olapii14.OWNAD2 = ownerAddressLine2;
            olapii14.OWNAD3 = ownerAddressLine3;
            olapii14.OWNCSZ = ownerCitySTZip;
            olapii14.OWNZIP = ownerZipCode;
            olapii14.OWNDLP = ownerDeliveryPoint;
            olapii14.OWNAC = ownerAreaCode;
            olapii14.OWNPHN = ownerPhone;

            // The transaction's own result, whether success or failure, is logged with the
            // controller context and returned unchanged.
            var result = olapii14.Execute();
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }                        
    }
}
