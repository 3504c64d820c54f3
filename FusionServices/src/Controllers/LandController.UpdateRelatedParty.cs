/*
 * Handles a POST that checks and normalizes form fields for a related party on a land lease
 * location, then passes them to the LMAPI011F program through a dynamic FusionService executor.
 * The executor is created and FusionService.Authorize is called before any field is read. Most
 * validation failures are gathered into one list and reported together under code 8888, while a
 * non-numeric area code or phone number returns at once. Only when no messages remain are the
 * executor's fields set, Execute run, and its result logged and returned.
 */
using FusionServices.Models;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Formatting;
using System.Security.Principal;
using System.ServiceModel;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Xml;

namespace FusionServices.Controllers
{
    #region Controllers

    public partial class LandController : ApiController
    {


        // POST v1/Naviline/Land/UpdateRelatedParty
        [HttpPost]
        [Route("UpdateRelatedParty")]
        public Result PostUpdateRelatedParty(System.Net.Http.Formatting.FormDataCollection formData)
        {
            // Dynamic, so the AT_AT_* assignments below are resolved at run time rather than
            // checked at compile time.
            dynamic executor = new FusionService("LMAPI011F", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> messages = new List<string>();

            // The following parameters are passed to the LMAPI011F program.

            // functionVal, A(dd)/C(hange)
            string functionVal = formData.Get("function") ?? "";
            // A missing key becomes "" through the ?? above, so function is optional here; any
            // single character passes this check.
            functionVal = HttpUtility.UrlDecode(functionVal);
            // Trimming and uppercasing come before the length test, so " a " is accepted and sent
            // as "A".
            functionVal = functionVal.Trim().ToUpper();
            if (functionVal.Length > 1)
            {
                messages.Add("function is invalid.  Max of 1 char.");
            }

            // locationIDVal, Land Lease Location ID
            string locationIDVal = formData.Get("locationID") ?? "";
            locationIDVal = HttpUtility.UrlDecode(locationIDVal);
            // Required; the value is not trimmed, so the numeric and 9-digit checks see it as
            // sent.
            if (string.IsNullOrWhiteSpace(locationIDVal))
            {
                messages.Add("locationID is required.");
            }
            else if (!Global.IsNumeric(locationIDVal) || locationIDVal.Length > 9)
            {
                messages.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
            }

            // rpTypeCodeVal, LO=Lessee, OW=Owner
            string rpTypeCodeVal = formData.Get("rpTypeCode") ?? "";
            rpTypeCodeVal = HttpUtility.UrlDecode(rpTypeCodeVal);
            if (string.IsNullOrWhiteSpace(rpTypeCodeVal))
            {
                messages.Add("rpTypeCode required.");
            }
            else
            {
                // Trimmed and uppercased only after the blank check, so "lo" is sent as "LO".
                rpTypeCodeVal = rpTypeCodeVal.Trim().ToUpper();
                if (rpTypeCodeVal.Length > 2)
                {
                    messages.Add("rpTypeCode is invalid.  Max of 2 char.");
                }
            }

            // relatedPartyNameVal
            string relatedPartyNameVal = formData.Get("relatedPartyName") ?? "";
            relatedPartyNameVal = HttpUtility.UrlDecode(relatedPartyNameVal);
            if (string.IsNullOrWhiteSpace(relatedPartyNameVal))
            {
                messages.Add("relatedPartyName required.");
            }
            else
            {
                // The name is trimmed before Helpers.Truncate is applied with a limit of 30.
                relatedPartyNameVal = relatedPartyNameVal.Trim();
                relatedPartyNameVal = Helpers.Truncate(relatedPartyNameVal, 30);
            }

            // address1Val
            string address1Val = formData.Get("address1");
            // Unlike the other fields there is no ?? "" here; HttpUtility.UrlDecode returns null
            // for null, and the blank check below then reports the field as required.
            address1Val = HttpUtility.UrlDecode(address1Val);
            if (string.IsNullOrWhiteSpace(address1Val))
            {
                messages.Add("address1Val required.");
            }
            else
            {
                // Not trimmed, unlike the name, before Helpers.Truncate with a limit of 30.
                address1Val = Helpers.Truncate(address1Val, 30);
            }

            // address2Val
            string address2Val = formData.Get("address2") ?? "";
            address2Val = HttpUtility.UrlDecode(address2Val);
            // Optional; an absent value stays "" and is passed to Helpers.Truncate with a limit of
            // 30.
            address2Val = Helpers.Truncate(address2Val, 30);

            // address3Val
            string address3Val = formData.Get("address3") ?? "";
            address3Val = HttpUtility.UrlDecode(address3Val);
            address3Val = Helpers.Truncate(address3Val, 30);

            // zipCodeVal
            string zipCodeVal = formData.Get("zipCode") ?? "";
            zipCodeVal = HttpUtility.UrlDecode(zipCodeVal);
            // Required; the 9-character limit is measured on the untrimmed value, and no numeric
            // check is made.
            if (string.IsNullOrWhiteSpace(zipCodeVal))
            {
                messages.Add("zipCodeVal required.");
            }
            else if (zipCodeVal.Length > 9)
            {
                messages.Add("zipCode is invalid.  Max of 9 digits.");
            }

            // carrierRouteVal
            string carrierRouteVal = formData.Get("carrierRoute") ?? "";
            carrierRouteVal = HttpUtility.UrlDecode(carrierRouteVal);
            if (string.IsNullOrWhiteSpace(carrierRouteVal))
            {
                // Optional; whitespace-only input is normalized to "" so blanks are not sent to
                // the program.
                carrierRouteVal = "";
            }
            else
            {
                carrierRouteVal = carrierRouteVal.Trim();
                if (carrierRouteVal.Length > 4)
                {
                    messages.Add("carrierRoute is invalid.  Max of 4 chars.");
                }
            }

            // areaCodeVal
            string areaCodeVal = formData.Get("areaCode") ?? "";
            areaCodeVal = HttpUtility.UrlDecode(areaCodeVal);
            if (!String.IsNullOrEmpty(areaCodeVal))
            {
                if ( !Global.IsNumeric(areaCodeVal) )
                {
                    // Returns immediately with only this message, so any messages already gathered
                    // for earlier fields are not reported.
                    return FusionService.ErrorResult("8888", "areaCode must be numeric");
                }

                areaCodeVal = Helpers.Truncate(areaCodeVal, 3);
            }

            // phoneNumberVal
            string phoneNumberVal = formData.Get("phoneNumber") ?? "";
            phoneNumberVal = HttpUtility.UrlDecode(phoneNumberVal);

            if (!String.IsNullOrEmpty(phoneNumberVal))
            {
                if (!Global.IsNumeric(phoneNumberVal))
                {
                    return FusionService.ErrorResult("8888", "phoneNumber must be numeric");
                }

                // A 10-digit number carries its own area code: "5551234567" gives area code "555"
                // and phone "1234567", replacing any areaCode sent.
                if (phoneNumberVal.Length == 10)
                {
                    areaCodeVal = phoneNumberVal.Substring(0, 3);
                    phoneNumberVal = phoneNumberVal.Substring(3, 7);
                }

                // Numbers of other lengths are passed to Helpers.Truncate with a limit of 7
                // unchanged.
                phoneNumberVal = Helpers.Truncate(phoneNumberVal, 7);
                
            }
            // ownerTypeVal
            string ownerTypeVal = formData.Get("ownerType") ?? "";
            ownerTypeVal = HttpUtility.UrlDecode(ownerTypeVal).Trim();
            if (ownerTypeVal.Length > 1)
            {
                messages.Add("ownerTypeVal is invalid.  Max of 1 chars.");
            }

            // deliveryPointVal
            string deliveryPointVal = formData.Get("deliveryPoint") ?? "";
            deliveryPointVal = HttpUtility.UrlDecode(deliveryPointVal);
            // Optional; whitespace-only becomes "", otherwise the trimmed value must be at most 3
            // characters.
            if (string.IsNullOrWhiteSpace(deliveryPointVal))
            {
                deliveryPointVal = "";
            }
            else
            {
                deliveryPointVal = deliveryPointVal.Trim();
                if (deliveryPointVal.Length > 3)
                {
                    messages.Add("deliveryPoint is invalid.  Max of 3 char.");
                }
            }

            // dateOfBirthVal
            string dateOfBirthVal = formData.Get("dateOfBirth") ?? "";
            dateOfBirthVal = HttpUtility.UrlDecode(dateOfBirthVal);
            // Optional; a given value must pass Global.IsValidCyyMMdd and be at most 7 characters.
            if (string.IsNullOrWhiteSpace(dateOfBirthVal))
            {
                dateOfBirthVal = "";
            }
            else if (!Global.IsValidCyyMMdd(dateOfBirthVal) || dateOfBirthVal.Length > 7)
            {
                messages.Add("dateOfBirth is invalid.  Must be valid date in format CyyMMdd.");
            }

            // relPtyIDVal
            string relPtyIDVal = formData.Get("relPtyIDVal") ?? "";
            relPtyIDVal = HttpUtility.UrlDecode(relPtyIDVal);
            relPtyIDVal = Helpers.Truncate(relPtyIDVal, 9);


            // effectiveDateVal, Format CYYMMDD (Century Year Month Day)
            string effectiveDateVal = formData.Get("effectiveDate") ?? "";
            effectiveDateVal = HttpUtility.UrlDecode(effectiveDateVal);
            // Same rule as dateOfBirth: blank becomes "", otherwise a CyyMMdd value of at most 7
            // characters.
            if (string.IsNullOrWhiteSpace(effectiveDateVal))
            {
                effectiveDateVal = "";
            }
            else if (!Global.IsValidCyyMMdd(effectiveDateVal) || effectiveDateVal.Length > 7)
            {
                messages.Add("effectiveDate is invalid.  Must be valid date in format CyyMMdd.");
            }


            // Gathered messages are joined with ", ", so a request missing both locationID and
            // rpTypeCode gets "locationID is required., rpTypeCode required." under code 8888.
            if (messages.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", messages.ToArray()));
            }

            // Fields are set only after every check has passed, so the program never receives a
            // partly validated request.
            executor.AT_AT_FUNC = functionVal; // required, (A/C)
            // Transaction type is always "U" for this endpoint, whatever function was sent.
            executor.AT_AT_TRTYPE = "U"; // required, (constant)
            executor.AT_AT_LMLCID = locationIDVal;  // required
            executor.AT_AT_RELTYP = rpTypeCodeVal; 
            executor.AT_AT_LMOWNM = relatedPartyNameVal; // required
            executor.AT_AT_LMOWA2 = address1Val; 
            executor.AT_AT_LMOWA3 = address2Val;
            executor.AT_AT_LMOWA4 = address3Val;
            executor.AT_AT_LMOWZP = zipCodeVal;
            executor.AT_AT_LMOWCR = carrierRouteVal;
            executor.AT_AT_LMOWAC = areaCodeVal;
            executor.AT_AT_LMOWPH = phoneNumberVal;
            executor.AT_AT_DELPT = deliveryPointVal;
            executor.AT_AT_EFFDAT = effectiveDateVal;
            executor.AT_AT_DOBDAT = dateOfBirthVal;
            executor.AT_AT_RELID = relPtyIDVal;

            // The value returned by Execute is what the caller receives as the Result.
            dynamic result = executor.Execute();

            // Logged with the controller context before it is returned, so successful runs as well
            // as program-side errors are recorded.
            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }




    }
        #endregion
}
