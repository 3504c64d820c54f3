/*
 * Validates and normalizes a form-posted business search, then passes the resulting fields to a
 * FusionService call and returns its result. Each form field goes through the same steps: it is
 * read with a fallback for a missing key, URL-decoded, trimmed and blanked if empty. Depending on
 * the field, it is then checked for numeric content or length, and then truncated, zero-filled or
 * upper-cased. All validation problems are gathered before anything is sent, and paging inputs
 * decide which business control and location ID pair becomes the paging key.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {
        [HttpPost]
        [Route("SearchBusinesses")]
        public Result PostSearchBusinesses([FromBody]FormDataCollection formData )
        {
            // The service object is built from the request before authorization runs. Because it
            // is dynamic, the AT_AT_ property names assigned below are bound only at runtime, so a
            // misspelled name still compiles.
            dynamic svc = new FusionService("OLAPII01", this.Request);
            // MethodInfo.GetCurrentMethod passes this action's reflection info, so authorization
            // is tied to PostSearchBusinesses itself.
            FusionService.Authorize(this.Request, MethodInfo.GetCurrentMethod());

            // Errors are accumulated rather than returned at the first failure, so a caller sees
            // every invalid field in one response.
            List<string> errors = new List<string>();

            // The null fallback matters because FormDataCollection.Get returns null for a missing
            // key. After Trim, a whitespace-only value ends up as "" either way.
            string businessName = formData.Get("businessName") ?? "";
            businessName = HttpUtility.UrlDecode(businessName).Trim();
            if (string.IsNullOrWhiteSpace(businessName))
            {
                businessName = "";
            }
            else
            {
                businessName = Helpers.Truncate(businessName, 30);
            }
            
            string ownerName = formData.Get("ownerName") ?? "";
            ownerName = HttpUtility.UrlDecode(ownerName).Trim();
            if (string.IsNullOrWhiteSpace(ownerName))
            {
                ownerName = "";
            }
            else
            {
                ownerName = Helpers.Truncate(ownerName, 30);
            }

            // Unlike the other fields, areaCode is not trimmed. A non-numeric value is still
            // passed through Helpers.Truncate, but the recorded error blocks the request anyway. A
            // 10-digit phone later replaces this value entirely.
            string AreaCode = formData.Get("areaCode") ?? "";
            AreaCode = HttpUtility.UrlDecode(AreaCode);
            if (!String.IsNullOrEmpty(AreaCode)) {
                if (!Global.IsNumeric(AreaCode))
                {
                    errors.Add("areaCode must be numeric");
                }
                AreaCode = Helpers.Truncate(AreaCode, 3);
            }
            
            string Phone = formData.Get("phone") ?? "";
            Phone = HttpUtility.UrlDecode(Phone).Trim();
            if (string.IsNullOrWhiteSpace(Phone))
            {
                Phone = "";
            }
            else
            {
                // if NAV_API sent phone as "748-5663" remove dash before parsing into area code & phone
                Phone = Phone.Replace("-", "");
                // Parentheses and spaces are stripped as well as dashes, so "(404) 748-5663"
                // becomes "4047485663" before the numeric check.
                Phone = Phone.Replace("(", "");
                Phone = Phone.Replace(")", "");
                Phone = Phone.Replace(" ", "");

                // The numeric check runs only after stripping, so punctuation that is common in
                // phone numbers does not cause an error.
                if (!Global.IsNumeric(Phone))
                {
                    errors.Add("phone must be numeric");
                }
                // if phone was sent as "4047485663" instead of phone:"7485663",areaCode:"404"
                if (Phone.Length == 10) 
                {
                    // For a 10-digit value such as "4047485663", the area code becomes "404" and
                    // the phone becomes "7485663", overriding any areaCode field. Other lengths
                    // are not split, so an 11-digit "14047485663" only reaches Helpers.Truncate
                    // with a limit of 7.
                    AreaCode = Phone.Substring(0, 3);
                    Phone = Phone.Substring(3, 7);
                }
                
                Phone = Helpers.Truncate(Phone, 7);
            }
            
            string StreetName = formData.Get("StreetName") ?? "";
            StreetName = HttpUtility.UrlDecode(StreetName).Trim();
            if (string.IsNullOrWhiteSpace(StreetName))
            {
                StreetName = "";
            }
            else
            {
                StreetName = Helpers.Truncate(StreetName, 25);
            }

            string streetNumber = formData.Get("StreetNumber") ?? "";
            streetNumber = HttpUtility.UrlDecode(streetNumber).Trim();
            if (string.IsNullOrWhiteSpace(streetNumber))
            {
                streetNumber = "";
            }
            else
            {
                // Both the numeric test and the 7-character limit apply before Helpers.FillZero is
                // called with width 7, so a valid number never exceeds that width.
                if (!Global.IsNumeric(streetNumber) || streetNumber.Length > 7)
                {
                    errors.Add("StreetNumber is invalid.  Must be numeric.  Max length is 7 digits.");
                }
                streetNumber = Helpers.FillZero(streetNumber, 7);
            }

            string streetSuffix = formData.Get("StreetSuffix") ?? "";
            streetSuffix = HttpUtility.UrlDecode(streetSuffix).Trim();
            if (string.IsNullOrWhiteSpace(streetSuffix))
            {
                streetSuffix = "";
            }
            else
            {
                // An over-long suffix records an error, but the value is still upper-cased. The
                // error list stops the request before the value is used.
                if (streetSuffix.Length > 4)
                {
                    errors.Add("StreetSuffix is invalid.  Max length is 4 char");
                }
                streetSuffix = streetSuffix.ToUpper();

            }

            string streetDirection = formData.Get("StreetDirection") ?? "";
            streetDirection = HttpUtility.UrlDecode(streetDirection).Trim();
            if (string.IsNullOrWhiteSpace(streetDirection))
            {
                streetDirection = "";
            }
            else
            {
                if (streetDirection.Length > 2)
                {
                    errors.Add("StreetDirection is invalid.  Max length is 2 char");
                }
                streetDirection = streetDirection.ToUpper();
            }

            string ZipCode = formData.Get("ZipCode") ?? "";
            ZipCode = HttpUtility.UrlDecode(ZipCode).Trim();
            if (string.IsNullOrWhiteSpace(ZipCode))
            {
                ZipCode = "";
            }
            else
            {
                // ZipCode is only length-checked. Unlike the other numeric fields, it is not
                // tested for digits and not zero-filled.
                if (ZipCode.Length > 9)
                {
                    errors.Add("ZipCode is invalid.  Max length is 9 char");
                }
            }

            string Apartment = formData.Get("Apartment") ?? "";
            Apartment = HttpUtility.UrlDecode(Apartment).Trim();
            if (string.IsNullOrWhiteSpace(Apartment))
            {
                Apartment = "";
            }
            else
            {
                if (Apartment.Length > 5)
                {
                    // The message reports this field as StreetApartment, while the form key read
                    // above is Apartment.
                    errors.Add("StreetApartment is invalid.  Max length is 5 char");
                }
            }

            string StreetPostQualifier = formData.Get("StreetPostQualifier") ?? "";
            StreetPostQualifier = HttpUtility.UrlDecode(StreetPostQualifier).Trim();
            if (string.IsNullOrWhiteSpace(StreetPostQualifier))
            {
                StreetPostQualifier = "";
            }
            else
            {
                if (StreetPostQualifier.Length > 5)
                {
                    errors.Add("StreetPostQualifier is invalid.  Max length is 5 char");
                }
            }
            
            string StreetPreQualifier = formData.Get("StreetPreQualifier") ?? "";
            StreetPreQualifier = HttpUtility.UrlDecode(StreetPreQualifier).Trim();
            if (string.IsNullOrWhiteSpace(StreetPreQualifier))
            {
                StreetPreQualifier = "";
            }
            else
            {
                if (StreetPreQualifier.Length > 10)
                {
                    errors.Add("StreetPreQualifier is invalid.  Max length is 10 char");
                }
            }
            
            string StreetPostDirection = formData.Get("StreetPostDirection") ?? "";
            StreetPostDirection = HttpUtility.UrlDecode(StreetPostDirection).Trim();
            if (string.IsNullOrWhiteSpace(StreetPostDirection))
            {
                StreetPostDirection = "";
            }
            else
            {
                if (StreetPostDirection.Length > 2)
                {
                    errors.Add("StreetPostDirection is invalid.  Max length is 2 char");
                }
                StreetPostDirection = StreetPostDirection.ToUpper();
            }

            // rows falls back to "0008" both when the key is missing and when it is blank. A
            // supplied value must be numeric with at most 4 characters before Helpers.FillZero is
            // applied at width 4.
            string rows = formData.Get("rows") ?? "0008";
            rows = HttpUtility.UrlDecode(rows).Trim();
            if (string.IsNullOrWhiteSpace(rows))
            {
                rows = "0008";
            }
            else
            {
                if (!Global.IsNumeric(rows) || rows.Length > 4)
                {
                    errors.Add("rows is invalid.  Must be 4 digit numeric");
                }
                rows = Helpers.FillZero(rows, 4);
            }

            // The First and Last paging pairs follow the same rules: business controls are numeric
            // up to 7 characters and location IDs are numeric up to 9. Each is then zero-filled to
            // that width.
            string FirstBizControl = formData.Get("FirstBizControl") ?? "";
            FirstBizControl = HttpUtility.UrlDecode(FirstBizControl).Trim();
            if (string.IsNullOrWhiteSpace(FirstBizControl))
            {
                FirstBizControl = "";
            }
            else
            {
                if (!Global.IsNumeric(FirstBizControl) || FirstBizControl.Length > 7)
                {
                    errors.Add("FirstBizControl is invalid.  Must be 7 digit numeric");
                }
                FirstBizControl = Helpers.FillZero(FirstBizControl, 7);
            }

            string FirstLocID = formData.Get("FirstLocID") ?? "";
            FirstLocID = HttpUtility.UrlDecode(FirstLocID).Trim();
            if (string.IsNullOrWhiteSpace(FirstLocID))
            {
                FirstLocID = "";
            }
            else
            {
                if (!Global.IsNumeric(FirstLocID) || FirstLocID.Length > 9)
                {
                    errors.Add("FirstLocID is invalid.  Must be 9 digit numeric");
                }
                FirstLocID = Helpers.FillZero(FirstLocID, 9);
            }

            string LastBizControl = formData.Get("LastBizControl") ?? "";
            LastBizControl = HttpUtility.UrlDecode(LastBizControl).Trim();
            if (string.IsNullOrWhiteSpace(LastBizControl))
            {
                LastBizControl = "";
            }
            else
            {
                if (!Global.IsNumeric(LastBizControl) || LastBizControl.Length > 7)
                {
                    errors.Add("LastBizControl is invalid.  Must be 7 digit numeric");
                }
                LastBizControl = Helpers.FillZero(LastBizControl, 7);
            }

            string LastLocID = formData.Get("LastLocID") ?? "";
            LastLocID = HttpUtility.UrlDecode(LastLocID).Trim();
            if (string.IsNullOrWhiteSpace(LastLocID))
            {
                LastLocID = "";
            }
            else
            {
                if (!Global.IsNumeric(LastLocID) || LastLocID.Length > 9)
                {
                    errors.Add("LastLocID is invalid.  Must be 9 digit numeric");
                }
                LastLocID = Helpers.FillZero(LastLocID, 9);
            }

            string Pager = formData.Get("Pager") ?? "";
            Pager = HttpUtility.UrlDecode(Pager).Trim();
            if (string.IsNullOrWhiteSpace(Pager))
            {
                // With no Pager sent, the default is "1", unless a FirstLocID or FirstBizControl
                // was supplied, in which case it is "N". For example, sending only FirstBizControl
                // "12" yields "N". That "N" then draws the paging key from LastBizControl and
                // LastLocID, which are "" here.
                Pager = "1";
                if (FirstLocID.Length > 0 || FirstBizControl.Length > 0)
                {
                    Pager = "N";
                }
            }
            else
            {
                // An explicit Pager value is only length-checked. Any single character is
                // accepted, and values other than "N" and "P" leave the paging key at "0".
                if (Pager.Length > 1)
                {
                    errors.Add("Pager is invalid.  Must be 1 char.");
                }
            }

            // "N" takes the key from the Last pair and "P" from the First pair. Any other Pager
            // keeps "0" for both parts.
            string pagerBizControl = "0";
            string pagerLocID = "0";
            if ("N" == Pager)
            {
                pagerBizControl = LastBizControl;
                pagerLocID = LastLocID;
            }
            if ("P" == Pager)
            {
                pagerBizControl = FirstBizControl;
                pagerLocID = FirstLocID;
            }
            // FillZero runs unconditionally, so the default "0" and the empty strings from unsent
            // Last or First fields are all passed through Helpers.FillZero at widths 7 and 9.
            pagerBizControl = Helpers.FillZero(pagerBizControl, 7);
            pagerLocID = Helpers.FillZero(pagerLocID, 9);

            // Any collected error returns code "8888" with every message joined by ", ". No
            // service field has been assigned at this point.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }
            // Every normalized value is sent, including the raw First and Last pairs alongside the
            // derived paging key, so the service receives both.
            svc.AT_AT_BUSNAM = businessName;
            svc.AT_AT_OWNNAM = ownerName;
            svc.AT_AT_BUSAC = AreaCode;
            svc.AT_AT_BUSPHN = Phone;
            svc.AT_AT_STRNAM = StreetName;
            svc.AT_AT_STRNBR = streetNumber;
            svc.AT_AT_STRSFX = streetSuffix;
            svc.AT_AT_STRDIR = streetDirection;
            svc.AT_AT_STRPRQ = StreetPreQualifier;
            svc.AT_AT_STRPDR = StreetPostDirection;
            svc.AT_AT_STRPQL = StreetPostQualifier;
            svc.AT_AT_APTMNT = Apartment;
            svc.AT_AT_ZIPCDE = ZipCode;
            svc.AT_AT_ROWS = rows;
            svc.AT_AT_PAGER = Pager;
            svc.AT_AT_PAGBUS = pagerBizControl;
            svc.AT_AT_PAGLOC = pagerLocID;
            svc.AT_AT_FSTBUS = FirstBizControl;
            svc.AT_AT_FSTLOC = FirstLocID;
            svc.AT_AT_LSTBUS = LastBizControl;
            svc.AT_AT_LSTLOC = LastLocID;

            // The Execute result is logged with the controller context and then returned
            // unchanged, whether or not it reports success.
            var result = svc.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }
    }
}
