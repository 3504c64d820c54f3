/*
 * Handles a POST that adds a related party to a location. Each form field is read, URL-decoded,
 * normalized and checked, and most problems are collected into one list. A non-numeric area code
 * or phone number returns an error at once instead. When any messages were collected, they are
 * returned together as a single "8888" error. Otherwise the values are copied onto the dynamic
 * service object with "A" in AT_AT_FUNC, then it is executed, and its result is logged and
 * returned.
 */
namespace FusionServices.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http.Formatting;
    using System.Reflection;
    using System.Web.Http;
    using NLog;
    using RouteAttribute = System.Web.Http.RouteAttribute;
    using RoutePrefixAttribute = System.Web.Http.RoutePrefixAttribute;

    public partial class LandController : ApiController
    {

        [System.Web.Http.HttpPost, Route("AddRelatedParty")]
        public Result PostAddRelatedParty(FormDataCollection formData)
        {
            // The service object is built from the request before Authorize is called. Because it
            // is declared dynamic, the property names assigned near the end are not checked by the
            // compiler, so a misspelled name only shows up at run time.
            dynamic fsr = new FusionService("LMAPI236F", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Collects the messages from the field checks so the caller gets every problem in one
            // response rather than just the first.
            List<string> errorMessage = new List<string>();

            //LOCATION ID
            //is required
            //max of 9 num
            string locationID = formData.Get("locationID")??"";
						// The ?? fallback turns a missing field into an empty string before
						// decoding. UrlDecode turns '+' and '%xx' sequences into characters, for
						// example '12%2034' becomes '12 34'.
						locationID = System.Web.HttpUtility.UrlDecode(locationID);
            if (string.IsNullOrWhiteSpace(locationID))
            {
                errorMessage.Add("locationID is required.");
            }
            else if (!locationID.IsNumeric() || locationID.Length > 9)
            {
                // Length is counted on the decoded, untrimmed text, so '123456789' (9 characters)
                // passes and '1234567890' (10) fails. A blank value was already reported above, so
                // at most one message is added for this field.
                errorMessage.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
            }


            //RP TYPE
            //is required
            //max of 2 alpha
            string rpTypeCode = formData.Get("rpTypeCode")??"";
						rpTypeCode = System.Web.HttpUtility.UrlDecode(rpTypeCode);
            if (string.IsNullOrWhiteSpace(rpTypeCode))
            {
                errorMessage.Add("rpTypeCode required.");
            }
            else
            {
                // Trimming and upper-casing happen before the length check, so ' ab ' becomes 'AB'
                // and passes, and the upper-cased value is what gets sent.
                rpTypeCode = rpTypeCode.Trim().ToUpper();
                if (rpTypeCode.Length > 2)
                {
                    errorMessage.Add("rpTypeCode is invalid.  Max of 2 char.");
                }
            }


            //RP NAME 
            //not required
            //max of 30 chars
            string relatedPartyName = formData.Get("relatedPartyName")??"";
						relatedPartyName = System.Web.HttpUtility.UrlDecode(relatedPartyName);
            if (string.IsNullOrWhiteSpace(relatedPartyName))
            {
                // A whitespace-only name becomes empty. A longer name is trimmed and then passed
                // through Truncate(30) instead of being rejected, so this field never adds an
                // error.
                relatedPartyName = "";
            }
            else
            {
                relatedPartyName = relatedPartyName.Trim();
                relatedPartyName = relatedPartyName.Truncate(30);
            }


            //COMPANY/PERSON 
            //not required
            //max of 1 num
            string companyPerson = formData.Get("companyPerson")??"";
						companyPerson = System.Web.HttpUtility.UrlDecode(companyPerson);
            if (string.IsNullOrWhiteSpace(companyPerson))
            {
                companyPerson = "";
            }
            else if (!companyPerson.IsNumeric() || companyPerson.Length > 1)
            {
                errorMessage.Add("companyPerson is invalid.  Max of 1 digit.");
            }


            //ADDRESS1
            //max of 30 chars
            string address1 = formData.Get("address1");
						address1 = System.Web.HttpUtility.UrlDecode(address1);
            // The address fields are not trimmed or checked; each is only passed through
            // Truncate(30), so none of them adds an error.
            address1 = address1.Truncate(30);


            //ADDRESS2
            //not required
            //max of 30 chars
            string address2 = formData.Get("address2")??"";
						address2 = System.Web.HttpUtility.UrlDecode(address2);
            address2 = address2.Truncate(30);


            //ADDRESS3
            //not required
            //max of 30 chars
            string address3 = formData.Get("address3")??"";
						address3 = System.Web.HttpUtility.UrlDecode(address3);
            address3 = address3.Truncate(30);


            //ZIP9
            //not required
            //max of 9 num
            string zipCode = formData.Get("zipCode")??"";
						zipCode = System.Web.HttpUtility.UrlDecode(zipCode);
            // Only length is checked here, on the untrimmed text: '123456789' passes, and any
            // value of 10 or more characters adds the error.
            if (!string.IsNullOrWhiteSpace(zipCode) && zipCode.Length > 9)
            {
                errorMessage.Add("zipCode is invalid.  Max of 9 digits.");
            }


            //CARRIER CD
            //not required
            string carrierRoute = formData.Get("carrierRoute")??"";
						carrierRoute = System.Web.HttpUtility.UrlDecode(carrierRoute);
            if (string.IsNullOrWhiteSpace(carrierRoute))
            {
                carrierRoute = "";
            }
            else
            {
                // Trimming first means surrounding spaces do not count toward the 4-character
                // limit.
                carrierRoute = carrierRoute.Trim();
                if (carrierRoute.Length > 4)
                {
                    errorMessage.Add("carrierRoute is invalid.  Max of 4 chars.");
                }
            }


            //PHONE NBR (Area Code)
            //not required
            string areaCode = formData.Get("areaCode")??"";
						areaCode = System.Web.HttpUtility.UrlDecode(areaCode);
            // IsNullOrEmpty is used here rather than IsNullOrWhiteSpace, so a whitespace-only
            // value still goes on to the IsNumeric check.
            if (!string.IsNullOrEmpty(areaCode))
            {
                if (!areaCode.IsNumeric())
                {
                    // This returns at once with its own 8888 error, so messages already collected
                    // in errorMessage are not part of this response.
                    return FusionService.ErrorResult("8888", "areaCode must be numeric");
                }
                areaCode = areaCode.Truncate(3);
            }

            //PHONE NBR
            //not required
            string phoneNumber = formData.Get("phoneNumber")??"";
						phoneNumber = System.Web.HttpUtility.UrlDecode(phoneNumber);
            if (!string.IsNullOrEmpty(phoneNumber))
            {
                if (!phoneNumber.IsNumeric())
                {
                    return FusionService.ErrorResult("8888", "phoneNumber must be numeric");
                }
                //can handle optional full phone number (10 digits) in phone number field.  Splits it into Area Code and Phone number
                if (phoneNumber.Length == 10)
                {
                    // For example, '5551234567' becomes areaCode '555' and phoneNumber '1234567'.
                    // This replaces any areaCode sent separately.
                    areaCode = phoneNumber.Substring(0, 3);
                    phoneNumber = phoneNumber.Substring(3, 7);
                }
                // After a 10-digit split the number is already 7 characters long, so Truncate(7)
                // only affects values of other lengths.
                phoneNumber = phoneNumber.Truncate(7);
            }

            //RP Record Status
            //not required
            string recordStatus = formData.Get("recordStatus")??"";
						recordStatus = System.Web.HttpUtility.UrlDecode(recordStatus);
            if (string.IsNullOrWhiteSpace(recordStatus))
            {
                recordStatus = "";
            }
            else
            {
                // Because the value is trimmed and upper-cased first, 'h' is accepted as 'H'. A
                // value of two or more characters gets only the length message, not the 'Blank or
                // H' message.
                recordStatus = recordStatus.Trim().ToUpper();
                if (recordStatus.Length > 1)
                {
                    errorMessage.Add("recordStatus is invalid.  Max of 1 char.");
                }
                else if (recordStatus != " " && recordStatus != "H")
                {
                    errorMessage.Add("recordStatus is invalid.  Must be Blank or H");
                }
            }


            //deliveryPoint
            //not required
            string deliveryPoint = formData.Get("deliveryPoint")??"";
						deliveryPoint = System.Web.HttpUtility.UrlDecode(deliveryPoint);
            if (string.IsNullOrWhiteSpace(deliveryPoint))
            {
                deliveryPoint = "";
            }
            else
            {
                deliveryPoint = deliveryPoint.Trim();
                // Trimming happens before the 3-character limit is checked, and the trimmed value
                // is what gets sent.
                if (deliveryPoint.Length > 3)
                {
                    errorMessage.Add("deliveryPoint is invalid.  Max of 3 char.");
                }
            }


            //DATE OF BIRTH
            //not required
            string dateOfBirth = formData.Get("dateOfBirth")??"";
						dateOfBirth = System.Web.HttpUtility.UrlDecode(dateOfBirth);
            if (string.IsNullOrWhiteSpace(dateOfBirth))
            {
                dateOfBirth = "";
            }
            else if (!dateOfBirth.IsValidCyyMMdd() || dateOfBirth.Length > 7)
            {
                // The format check and the 7-character limit give the same message. The date stays
                // a CyyMMdd string and is not converted.
                errorMessage.Add("dateOfBirth is invalid.  Must be valid date in format CyyMMdd.");
            }


            //EFFECTIVE DATE
            //not required
            string effectiveDate = formData.Get("effectiveDate")??"";
						// This field is handled the same way as dateOfBirth, and an empty value is
						// sent as an empty string.
						effectiveDate = System.Web.HttpUtility.UrlDecode(effectiveDate);
            if (string.IsNullOrWhiteSpace(effectiveDate))
            {
                effectiveDate = "";
            }
            else if (!effectiveDate.IsValidCyyMMdd() || effectiveDate.Length > 7)
            {
                errorMessage.Add("effectiveDate is invalid.  Must be valid date in format CyyMMdd.");
            }


            // With two failures, such as a missing locationID and a missing rpTypeCode, the
            // message reads 'locationID is required., rpTypeCode required.'
            if (errorMessage.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errorMessage.ToArray()));
            }


            //ADD relatedParty
            fsr.AT_AT_FUNC = "A";
            // These assignments run only when no check failed. Blank optional fields are sent as
            // empty strings rather than left unset.
            fsr.AT_AT_AHAUCD = locationID;
            fsr.AT_AT_AHDQCD = rpTypeCode;
            fsr.AT_AT_SVAETX = relatedPartyName;
            fsr.AT_AT_SVCZST = companyPerson;
            fsr.AT_AT_SVAFTX = address1;
            fsr.AT_AT_SVAGTX = address2;
            fsr.AT_AT_XXRLA3 = address3;
            fsr.AT_AT_SVBPCD = zipCode;
            fsr.AT_AT_SVA9CD = carrierRoute;
            fsr.AT_AT_SVAINB = areaCode;
            fsr.AT_AT_SVAHNB = phoneNumber;
            fsr.AT_AT_SVBACD = recordStatus;
            fsr.AT_AT_SVDRCD = deliveryPoint;
            fsr.AT_AT_DOBDAT = dateOfBirth;
            fsr.AT_AT_EFVDAT = effectiveDate;
            // The result of Execute is logged with the controller context and then returned
            // unchanged as the response.
            var result = fsr.Execute();
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }

    }
}
