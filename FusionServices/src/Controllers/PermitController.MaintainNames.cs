/*
 * Validates and normalizes a permit application's name, address, license, contractor, phone and
 * email fields from a posted form, then sends them through a FusionService call and returns its
 * result. Each field is read from the form and URL-decoded, then checked, passed to
 * Helpers.FillLeft or cut with Helpers.Truncate. Length and format problems for most fields are
 * collected and reported together, but a non-numeric phone or area code returns an error at once.
 * Values are copied onto the service object only after every check passes, and Execute is called
 * last.
 */
using System;
using System.Web.Http;
using System.Collections.Generic;
using System.Web;
using System.Diagnostics.CodeAnalysis;

using System.Net.Http.Formatting;
using static FusionServices.Helpers;

namespace FusionServices.Controllers
{
    public partial class PermitController : ApiController
    {
        //For Permitting
        ///v1/Naviline/Permit/Application/Names
        [HttpPost, Route("Application/Names")]
        public Result PostMaintainNames([FromBody] FormDataCollection formData)
        {
            // Declared dynamic, so the AT_AT_ property assignments further down are bound at run
            // time rather than checked by the compiler.
            dynamic svc = new FusionService("K3APII57A", Request);
            // Receives the request and this action's MethodBase, found by reflection, and runs
            // before any form field is read.
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
            // Holds validation messages so several bad fields can be reported in one response
            // instead of stopping at the first.
            List<string> errors = new List<string>();

            // A missing field becomes "W", but a field sent empty or blank still fails the
            // required check below.
            string type = formData.Get("type") ?? "W";

            type = HttpUtility.UrlDecode(type);
            if (string.IsNullOrWhiteSpace(type))
            {
                errors.Add(nameof(type) + " is required.");

            }
            else if (type.Length > 1)
            {
                errors.Add(nameof(type) + " is invalid.  Max length is 1 char.");

            }

            // A missing session number becomes empty and so triggers the required error.
            string sessionNumber = formData.Get("sessionNumber") ?? "";
            sessionNumber = HttpUtility.UrlDecode(sessionNumber);
            if (string.IsNullOrWhiteSpace(sessionNumber))
            {
                errors.Add(nameof(sessionNumber) + " is required.");

            }
            else if (!Global.IsNumeric(sessionNumber) || sessionNumber.Length > 9)
            {
                errors.Add(nameof(sessionNumber) + " is invalid.  Must be numeric, max of 9 digits.");

            }
            else
            {
                // Only a numeric value of at most 9 characters reaches this call, which is given
                // '0' and width 9.
                sessionNumber = Helpers.FillLeft(sessionNumber, '0', 9);
            }


            string name = formData.Get("name") ?? "";
            name = HttpUtility.UrlDecode(name);
            // The name is optional and is never rejected; anything longer than 30 characters is
            // cut instead.
            name = Helpers.Truncate(name, 30);
            string nameTypeCode = formData.Get("nameTypeCode") ?? "";
            nameTypeCode = HttpUtility.UrlDecode(nameTypeCode);
            // Blank or missing is accepted; only a value longer than 2 characters is an error.
            if (!string.IsNullOrWhiteSpace(nameTypeCode) && nameTypeCode.Length > 2)
            {
                errors.Add(nameof(nameTypeCode) + " is invalid.  Max of 2 chars.");


            }



            // Unlike the other address lines this Get has no empty-string default, so a missing
            // addr1 goes on to UrlDecode and Truncate as whatever Get returns.
            string addr1 = formData.Get("addr1");
            addr1 = HttpUtility.UrlDecode(addr1);
            addr1 = Helpers.Truncate(addr1, 30);
            string addr2 = formData.Get("addr2") ?? "";
            addr2 = HttpUtility.UrlDecode(addr2);
            addr2 = Helpers.Truncate(addr2, 30);
            string addr3 = formData.Get("addr3") ?? "";
            addr3 = HttpUtility.UrlDecode(addr3);
            addr3 = Helpers.Truncate(addr3, 30);

            string zipCode = formData.Get("zipCode") ?? "";
            zipCode = HttpUtility.UrlDecode(zipCode);

            // Only the length is checked here; the characters themselves are not tested for
            // digits.
            if (!string.IsNullOrWhiteSpace(zipCode) && zipCode.Length > 9)
            {
                errors.Add(nameof(zipCode) + " is invalid.  Max of 9 digits.");

            }

            string licYear = formData.Get("licYear") ?? "";
            licYear = HttpUtility.UrlDecode(licYear);
            // License year, license number and contractor number are optional; each is validated
            // and passed to FillLeft only when present, with widths 2, 8 and 7.
            if (!string.IsNullOrWhiteSpace(licYear))
            {
                if (!Global.IsNumeric(licYear) || licYear.Length > 2)
                {
                    errors.Add(nameof(licYear) + " is invalid.  Must be numeric, max of 2 digits.");

                }
                else
                {
                    licYear = Helpers.FillLeft(licYear, '0', 2);
                }
            }


            string licNumber = formData.Get("licNumber") ?? "";
            licNumber = HttpUtility.UrlDecode(licNumber);
            if (!string.IsNullOrWhiteSpace(licNumber))
            {
                if (!Global.IsNumeric(licNumber) || licNumber.Length > 8)
                {
                    errors.Add(nameof(licNumber) + " is invalid.  Must be numeric, max of 8 digits.");

                }
                else
                {
                    licNumber = Helpers.FillLeft(licNumber, '0', 8);
                }
            }

            string contractorNumber = formData.Get("contractorNumber") ?? "";
            contractorNumber = HttpUtility.UrlDecode(contractorNumber);
            if (!string.IsNullOrWhiteSpace(contractorNumber))
            {
                if (!Global.IsNumeric(contractorNumber) || contractorNumber.Length > 7)
                {
                    errors.Add(nameof(contractorNumber) + " is invalid.  Must be numeric, max of 7 digits.");
                   
                }
                else
                {
                    contractorNumber = Helpers.FillLeft(contractorNumber, '0', 7);
                }
            }

            string areaCode = formData.Get("areaCode") ?? "";
            areaCode = HttpUtility.UrlDecode(areaCode);
            // This test uses IsNullOrEmpty, so a value of only spaces goes on to the numeric check
            // rather than being skipped.
            if (!string.IsNullOrEmpty(areaCode))
            {
                if (!Global.IsNumeric(areaCode))
                {
                    // Returns immediately, so messages already gathered in errors are not included
                    // in this response; it uses the same "8888" code as the combined error.
                    return FusionService.ErrorResult("8888", nameof(areaCode) + " must be numeric");
                }
                areaCode = Helpers.Truncate(areaCode, 3);
            }
            string phone = formData.Get("phone") ?? "";
            phone = HttpUtility.UrlDecode(phone);
            if (!string.IsNullOrEmpty(phone))
            {
                if (!Global.IsNumeric(phone))
                {
                    return FusionService.ErrorResult("8888", nameof(phone) + " must be numeric");
                }
                // A 10-digit number is split into area code and local number, replacing any
                // areaCode sent separately; for example "5551234567" gives areaCode "555" and
                // phone "1234567".
                if (phone.Length == 10)
                {
                    areaCode = phone.Substring(0, 3);
                    phone = phone.Substring(3, 7);
                }
                // Any length other than 10 leaves areaCode as sent, and the number is cut to 7
                // characters.
                phone = Helpers.Truncate(phone, 7);
            }

            // The second, third and fourth phone slots repeat the same rules: numeric check with
            // early return, a 10-digit split into their own area code, and a 7-character cut.
            string areaCode2 = formData.Get("areaCode2") ?? "";
            areaCode2 = HttpUtility.UrlDecode(areaCode2);
            if (!string.IsNullOrEmpty(areaCode2))
            {
                if (!Global.IsNumeric(areaCode2))
                {
                    return FusionService.ErrorResult("8888", nameof(areaCode2) + " must be numeric");
                }
                areaCode2 = Helpers.Truncate(areaCode2, 3);
            }
            string phone2 = formData.Get("phone2") ?? "";
            phone2 = HttpUtility.UrlDecode(phone2);
            if (!string.IsNullOrEmpty(phone2))
            {
                if (!Global.IsNumeric(phone2))
                {
                    return FusionService.ErrorResult("8888", nameof(phone2) + " must be numeric");
                }
                if (phone2.Length == 10)
                {
                    areaCode2 = phone2.Substring(0, 3);
                    phone2 = phone2.Substring(3, 7);
                }
                phone2 = Helpers.Truncate(phone2, 7);
            }

            string areaCode3 = formData.Get("areaCode3") ?? "";
            areaCode3 = HttpUtility.UrlDecode(areaCode3);
            if (!string.IsNullOrEmpty(areaCode3))
            {
                if (!Global.IsNumeric(areaCode3))
                {
                    return FusionService.ErrorResult("8888", nameof(areaCode3) + " must be numeric");
                }
                areaCode3 = Helpers.Truncate(areaCode3, 3);
            }
            string phone3 = formData.Get("phone3") ?? "";
            phone3 = HttpUtility.UrlDecode(phone3);
            if (!string.IsNullOrEmpty(phone3))
            {
                if (!Global.IsNumeric(phone3))
                {
                    return FusionService.ErrorResult("8888", nameof(phone3) + " must be numeric");
                }
                if (phone3.Length == 10)
                {
                    areaCode3 = phone3.Substring(0, 3);
                    phone3 = phone3.Substring(3, 7);
                }
                phone3 = Helpers.Truncate(phone3, 7);
            }

            string areaCode4 = formData.Get("areaCode4") ?? "";
            areaCode4 = HttpUtility.UrlDecode(areaCode4);
            if (!string.IsNullOrEmpty(areaCode4))
            {
                if (!Global.IsNumeric(areaCode4))
                {
                    return FusionService.ErrorResult("8888", nameof(areaCode4) + " must be numeric");
                }
                areaCode4 = Helpers.Truncate(areaCode4, 3);
            }
            string phone4 = formData.Get("phone4") ?? "";
            phone4 = HttpUtility.UrlDecode(phone4);
            if (!string.IsNullOrEmpty(phone4))
            {
                if (!Global.IsNumeric(phone4))
                {
                    return FusionService.ErrorResult("8888", nameof(phone4) + " must be numeric");
                }
                if (phone4.Length == 10)
                {
                    areaCode4 = phone4.Substring(0, 3);
                    phone4 = phone4.Substring(3, 7);
                }
                phone4 = Helpers.Truncate(phone4, 7);
            }

            string email = formData.Get("email") ?? "";
            email = HttpUtility.UrlDecode(email);
            // Email is not checked for format; it is only cut to 50 characters when it is not
            // blank.
            if (!string.IsNullOrWhiteSpace(email))
            {
                email = Helpers.Truncate(email, 50);
            }

            // A missing flag becomes "N"; a flag sent empty is accepted, and only more than one
            // character is an error.
            string elecAppFlag = formData.Get("elecAppFlag") ?? "N";
            elecAppFlag = HttpUtility.UrlDecode(elecAppFlag);
            if (!string.IsNullOrWhiteSpace(elecAppFlag) && elecAppFlag.Length > 1)
            {
                errors.Add(nameof(elecAppFlag) + " is invalid.  Max length is 1 char.");

            }

            // Reached only when no phone or area code failed, since those return earlier; all
            // collected messages are joined with ", " under code "8888".
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            // From here on every value has passed validation; the padded, truncated or split forms
            // are what get sent, not the raw form input.
            svc.AT_AT_WSESS_HASH = sessionNumber;
            svc.AT_AT_TYPE = type;
            svc.AT_AT_NAME = name;
            svc.AT_AT_NMTP = nameTypeCode;
            svc.AT_AT_ADR1 = addr1;
            svc.AT_AT_ADR2 = addr2;
            svc.AT_AT_ADR3 = addr3;
            svc.AT_AT_NZIP = zipCode;
            svc.AT_AT_NPAC = areaCode;
            // When a 10-digit phone was split, areaCode here holds its first three digits rather
            // than the areaCode form field.
            svc.AT_AT_NPHN = phone;
            svc.AT_AT_NLYR = licYear;
            svc.AT_AT_NLIC = licNumber;
            svc.AT_AT_NCNB = contractorNumber;
            svc.AT_AT_PAC2 = areaCode2;
            svc.AT_AT_PHN2 = phone2;
            svc.AT_AT_PAC3 = areaCode3;
            svc.AT_AT_PHN3 = phone3;
            svc.AT_AT_PAC4 = areaCode4;
            svc.AT_AT_PHN4 = phone4;
            svc.AT_AT_EMAL = email;
            svc.AT_AT_ELECAPP = elecAppFlag;

            // Execute is the last step and its Result is returned to the caller unchanged.
            return svc.Execute();
        }
    }


}
