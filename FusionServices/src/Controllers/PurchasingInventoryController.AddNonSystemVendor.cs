/*
 * Takes a URL-encoded form describing a vendor outside the system, checks each field and sends the
 * result as one record through a FusionService built with "PIC2G001". Each field is URL-decoded
 * and then handled in one of three ways: required fields add an error when blank, optional fields
 * take "" or a fixed default when blank, and validated fields are checked and then cut or
 * zero-filled to a fixed width. All errors are collected in one list, and the request either
 * returns them all together or copies every prepared value onto the service object and runs
 * Execute. The service must exist before its properties are set, and Execute runs only after every
 * assignment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Net.Http.Formatting;
using System.Net.Http;
using NLog;
using System.Web;

namespace FusionServices.Controllers
{
    public partial class PurchasingInventoryController : ApiController
    {
        /// <summary>
        /// Handles a POST to "AddNonSystemVendor" with form fields such as companyNumber,
        /// vendorName, vendorPhone and Received1099. It returns either the error Result built from
        /// the collected messages or the Result of service.Execute. Fields are read in a fixed
        /// order, but only the phone and tax ID steps depend on values read earlier. The phone step
        /// can overwrite the area code, and taxIDType is checked against vendorTaxID. Every other
        /// field is read and checked on its own.
        /// </summary>
        [System.Web.Http.HttpPost]
        [Route("AddNonSystemVendor")]
        public Result PostAddNonSystemVendor(FormDataCollection formData)
        {
            // service collects the record's fields as dynamic properties and is sent by Execute at the
            // end. It is created before Authorize runs.
            dynamic service = new FusionService("PIC2G001", Request);
            // Form fields are read only after Authorize has been called, so field validation never
            // runs ahead of it.
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
            // No check returns early, so one call can add several messages here, even more than
            // one for the same field.
            List<String> errors = new List<string>();

            // RTVCOD is the fixed value "U" and never depends on the form.
            dynamic RTVCOD = "U";

            // companyNumber is optional. A missing key becomes "" through ??, and a blank value
            // then becomes "000".
            dynamic AT_AT_CONO = formData.Get("companyNumber") ?? "";
            AT_AT_CONO = HttpUtility.UrlDecode(AT_AT_CONO);
            if (String.IsNullOrWhiteSpace(AT_AT_CONO))
            {
                AT_AT_CONO = "000";
            }
            else
            {
                // A value passes with one to three numeric characters. FillZero then brings it to
                // width 3, so "7" is sent as "007" and "123" is sent unchanged.
                if (!Global.IsNumeric(AT_AT_CONO) || AT_AT_CONO.Length > 3)
                {
                    errors.Add("companyNumber is invalid.  Must be numeric.  Max of 3 digits.");
                }
                // Padding runs even when the value failed the check above. That padded value is
                // never sent, because any error ends the request before service is filled.
                AT_AT_CONO = Helpers.FillZero(AT_AT_CONO, 3);
            }

            // vendorNumber follows the same pattern as companyNumber with width 10. Blank becomes
            // ten zeros, and "42" is zero-filled to ten characters.
            dynamic AT_AT_NSV_HASH = formData.Get("vendorNumber") ?? "";
            AT_AT_NSV_HASH = HttpUtility.UrlDecode(AT_AT_NSV_HASH);
            if (String.IsNullOrWhiteSpace(AT_AT_NSV_HASH))
            {
                AT_AT_NSV_HASH = "0000000000";
            }
            else
            {
                if (!Global.IsNumeric(AT_AT_NSV_HASH) || AT_AT_NSV_HASH.Length > 10)
                {
                    errors.Add("vendorNumber is invalid.  Must be numeric.  Max of 10 digits.");
                }
                AT_AT_NSV_HASH = Helpers.FillZero(AT_AT_NSV_HASH, 10);
            }

            // This read has no ?? "", so a missing vendorName reaches the whitespace check and is
            // reported as required, not defaulted.
            dynamic AT_AT_VNM = formData.Get("vendorName");
            AT_AT_VNM = HttpUtility.UrlDecode(AT_AT_VNM);
            if (String.IsNullOrWhiteSpace(AT_AT_VNM))
            {
                errors.Add("vendorName is required.");
            }
            else
            {
                // Names longer than 30 characters are not rejected. They are shortened to fit.
                AT_AT_VNM = Helpers.Truncate(AT_AT_VNM, 30);
            }

            // vendorAddress1 is required, and any length is accepted before it is cut to 25.
            dynamic AT_AT_VA1 = formData.Get("vendorAddress1");
            AT_AT_VA1 = HttpUtility.UrlDecode(AT_AT_VA1);
            if (String.IsNullOrWhiteSpace(AT_AT_VA1))
            {
                errors.Add("vendorAddress1 is required.");
            }
            else
            {
                AT_AT_VA1 = Helpers.Truncate(AT_AT_VA1, 25);
            }

            dynamic AT_AT_VA2 = formData.Get("vendorAddress2") ?? "";
            AT_AT_VA2 = HttpUtility.UrlDecode(AT_AT_VA2);
            if (String.IsNullOrWhiteSpace(AT_AT_VA2))
            {
                AT_AT_VA2 = "";
            }
            else
            {
                AT_AT_VA2 = Helpers.Truncate(AT_AT_VA2, 25);
            }

            dynamic AT_AT_VA3 = formData.Get("vendorAddress3") ?? "";
            AT_AT_VA3 = HttpUtility.UrlDecode(AT_AT_VA3);
            if (String.IsNullOrWhiteSpace(AT_AT_VA3))
            {
                AT_AT_VA3 = "";
            }
            else
            {
                AT_AT_VA3 = Helpers.Truncate(AT_AT_VA3, 25);
            }

            // vendorCity is required and is cut to 20 with no length error.
            dynamic AT_AT_VCTY = formData.Get("vendorCity");
            AT_AT_VCTY = HttpUtility.UrlDecode(AT_AT_VCTY);
            if (String.IsNullOrWhiteSpace(AT_AT_VCTY))
            {
                errors.Add("vendorCity is required.");
            }
            else
            {
                AT_AT_VCTY = Helpers.Truncate(AT_AT_VCTY, 20);
            }

            dynamic AT_AT_VST = formData.Get("vendorState");
            AT_AT_VST = HttpUtility.UrlDecode(AT_AT_VST);
            if (String.IsNullOrWhiteSpace(AT_AT_VST))
            {
                errors.Add("vendorState is required.");
            }
            else
            {
                // The state must be exactly two characters, so "T" and "TEX" both fail. For a
                // valid value the Truncate to 2 changes nothing.
                if (AT_AT_VST.Length != 2)
                {
                    errors.Add("vendorState is invalid.  Must be 2 char.");
                }
                AT_AT_VST = Helpers.Truncate(AT_AT_VST, 2);
            }

            dynamic AT_AT_VZIP = formData.Get("vendorZip");
            AT_AT_VZIP = HttpUtility.UrlDecode(AT_AT_VZIP);
            if (String.IsNullOrWhiteSpace(AT_AT_VZIP))
            {
                errors.Add("vendorZip is required.");
            }
            else
            {
                // vendorZip is required, numeric and at most 9 characters, so "12345" and
                // "123456789" pass. The Truncate to 9 changes nothing for a passing value.
                if (!Global.IsNumeric(AT_AT_VZIP) || AT_AT_VZIP.Length > 9)
                {
                    errors.Add("vendorZip is invalid.  Must be numeric.  Max of 9 digits.");
                }
                AT_AT_VZIP = Helpers.Truncate(AT_AT_VZIP, 9);
            }

            // The area code is optional. This check uses IsNullOrEmpty, so whitespace-only input
            // reaches the numeric check. There is no length error, so "5551" passes and is cut to
            // 3.
            dynamic AT_AT_PHAC = formData.Get("vendorAreaCode") ?? "";
            AT_AT_PHAC = HttpUtility.UrlDecode(AT_AT_PHAC);
            if (!String.IsNullOrEmpty(AT_AT_PHAC))
            {
                if (!Global.IsNumeric(AT_AT_PHAC))
                {
                    errors.Add("vendorAreaCode must be numeric");
                }
                AT_AT_PHAC = Helpers.Truncate(AT_AT_PHAC, 3);
            }

            dynamic AT_AT_PHNO = formData.Get("vendorPhone") ?? "";
            AT_AT_PHNO = HttpUtility.UrlDecode(AT_AT_PHNO);
            // vendorPhone is required. Like the area code, it uses IsNullOrEmpty, so
            // whitespace-only input is judged by IsNumeric.
            if (String.IsNullOrEmpty(AT_AT_PHNO))
            {
                errors.Add("vendorPhone is requried");
            }
            else
            {
                if (!Global.IsNumeric(AT_AT_PHNO))
                {
                    errors.Add("vendorPhone must be numeric");
                }

                // A ten-character phone is split into area code and number. For example,
                // "5551234567" gives PHAC "555" and PHNO "1234567", replacing any vendorAreaCode
                // sent. The area code's own numeric check has already run on the replaced value.
                if (AT_AT_PHNO.Length == 10)
                {
                    AT_AT_PHAC = AT_AT_PHNO.Substring(0, 3);
                    AT_AT_PHNO = AT_AT_PHNO.Substring(3, 7);
                }
                // Other lengths keep the area code as given. A seven-digit number passes through
                // unchanged, and a longer one that is not exactly ten characters is cut to 7.
                AT_AT_PHNO = Helpers.Truncate(AT_AT_PHNO, 7);
            }

            // vendorFax is optional, must be numeric when present, and is cut to 10 as one value
            // with no separate area code.
            dynamic AT_AT_VFAX = formData.Get("vendorFax") ?? "";
            AT_AT_VFAX = HttpUtility.UrlDecode(AT_AT_VFAX);
            if (String.IsNullOrEmpty(AT_AT_VFAX))
            {
                AT_AT_VFAX = "";
            }
            else
            {
                if (!Global.IsNumeric(AT_AT_VFAX))
                {
                    errors.Add("vendorFax must be numeric");
                }
                AT_AT_VFAX = Helpers.Truncate(AT_AT_VFAX, 10);
            }

            // vendorContactName is required and is cut to 25.
            dynamic AT_AT_VCN = formData.Get("vendorContactName");
            AT_AT_VCN = HttpUtility.UrlDecode(AT_AT_VCN);
            if (String.IsNullOrWhiteSpace(AT_AT_VCN))
            {
                errors.Add("vendorContactName is required.");
            }
            else
            {
                AT_AT_VCN = Helpers.Truncate(AT_AT_VCN, 25);
            }

            dynamic AT_AT_OEML = formData.Get("vendorEmail");
            AT_AT_OEML = HttpUtility.UrlDecode(AT_AT_OEML);
            if (String.IsNullOrWhiteSpace(AT_AT_OEML))
            {
                errors.Add("vendorEmail is required.");
            }
            else
            {
                // The "@" test runs on the value after it is cut to 50. Presence of "@" is the
                // only format rule here.
                AT_AT_OEML = Helpers.Truncate(AT_AT_OEML, 50);
                if (!AT_AT_OEML.Contains("@"))
                {
                    errors.Add("vendorEmail is not a valid email address.");
                }
            }

            // The three date parts start as "" and stay "" when contactDateOfBirth is absent, so
            // the record can carry an empty date.
            dynamic contactDateOfBirth = formData.Get("contactDateOfBirth") ?? "";
            contactDateOfBirth = HttpUtility.UrlDecode(contactDateOfBirth);
            dynamic AT_AT_VCYY = "";
            dynamic AT_AT_VCMM = "";
            dynamic AT_AT_VCDD = "";
            if (!String.IsNullOrEmpty(contactDateOfBirth))
            {
                if (!Global.IsValidMMddyyyy(contactDateOfBirth))
                {
                    errors.Add("contactDateOfBirth must be a valid date in format: MMddyyyy");
                }
                // The split depends only on length, not on the validity result above. For example,
                // "07041990" gives MM "07", DD "04" and YY "1990".
                if (contactDateOfBirth.Length == 8)
                {
                    AT_AT_VCMM = contactDateOfBirth.Substring(0, 2);
                    AT_AT_VCDD = contactDateOfBirth.Substring(2, 2);
                    AT_AT_VCYY = contactDateOfBirth.Substring(4, 4);
                }
                else if (contactDateOfBirth.Length == 7)
                {
                    // A seven-character value is read as a one-digit month. For example, "7041990"
                    // gives MM "7", DD "04" and YY "1990". Any other length leaves all three parts
                    // "".
                    AT_AT_VCMM = contactDateOfBirth.Substring(0, 1);
                    AT_AT_VCDD = contactDateOfBirth.Substring(1, 2);
                    AT_AT_VCYY = contactDateOfBirth.Substring(3, 4);
                }
            }

            // Every mailing-address field is optional and becomes "" when blank. Only mailState
            // and mailZip have format checks, and the others are cut to 25 or 20.
            dynamic AT_AT_RMA1 = formData.Get("mailAddress1") ?? "";
            AT_AT_RMA1 = HttpUtility.UrlDecode(AT_AT_RMA1);
            if (String.IsNullOrWhiteSpace(AT_AT_RMA1))
            {
                AT_AT_RMA1 = "";
            }
            else
            {
                AT_AT_RMA1 = Helpers.Truncate(AT_AT_RMA1, 25);
            }

            dynamic AT_AT_RMA2 = formData.Get("mailAddress2") ?? "";
            AT_AT_RMA2 = HttpUtility.UrlDecode(AT_AT_RMA2);
            if (String.IsNullOrWhiteSpace(AT_AT_RMA2))
            {
                AT_AT_RMA2 = "";
            }
            else
            {
                AT_AT_RMA2 = Helpers.Truncate(AT_AT_RMA2, 25);
            }


            dynamic AT_AT_RMA3 = formData.Get("mailAddress3") ?? "";
            AT_AT_RMA3 = HttpUtility.UrlDecode(AT_AT_RMA3);
            if (String.IsNullOrWhiteSpace(AT_AT_RMA3))
            {
                AT_AT_RMA3 = "";
            }
            else
            {
                AT_AT_RMA3 = Helpers.Truncate(AT_AT_RMA3, 25);
            }

            dynamic AT_AT_RMCT = formData.Get("mailCity") ?? "";
            AT_AT_RMCT = HttpUtility.UrlDecode(AT_AT_RMCT);
            if (String.IsNullOrWhiteSpace(AT_AT_RMCT))
            {
                AT_AT_RMCT = "";
            }
            else
            {
                AT_AT_RMCT = Helpers.Truncate(AT_AT_RMCT, 20);
            }

            dynamic AT_AT_RMST = formData.Get("mailState") ?? "";
            AT_AT_RMST = HttpUtility.UrlDecode(AT_AT_RMST);
            if (String.IsNullOrWhiteSpace(AT_AT_RMST))
            {
                AT_AT_RMST = "";
            }
            else
            {
                // The same exactly-two-characters rule as vendorState applies, but only when
                // mailState is supplied.
                if (AT_AT_RMST.Length != 2)
                {
                    errors.Add("mailState is invalid.  Must be 2 char.");
                }
                AT_AT_RMST = Helpers.Truncate(AT_AT_RMST, 2);
            }

            // mailZip uses the vendorZip rule: numeric and at most 9 characters, checked only when
            // present.
            dynamic AT_AT_RMZP = formData.Get("mailZip") ?? "";
            AT_AT_RMZP = HttpUtility.UrlDecode(AT_AT_RMZP);
            if (String.IsNullOrWhiteSpace(AT_AT_RMZP))
            {
                AT_AT_RMZP = "";
            }
            else
            {
                if (!Global.IsNumeric(AT_AT_RMZP) || AT_AT_RMZP.Length > 9)
                {
                    errors.Add("mailZip is invalid.  Must be numeric.  Max of 9 digits.");
                }
                AT_AT_RMZP = Helpers.Truncate(AT_AT_RMZP, 9);
            }

            // The terms fields are optional. When given, each must be numeric within its width and
            // is then zero-filled. For example, termsDiscountPercent "2" is filled to width 5, and
            // termsDayofMonthDue "5" is filled to width 2.
            dynamic AT_AT_TDP = formData.Get("termsDiscountPercent") ?? "";
            AT_AT_TDP = HttpUtility.UrlDecode(AT_AT_TDP);
            if (String.IsNullOrWhiteSpace(AT_AT_TDP))
            {
                AT_AT_TDP = "";
            }
            else
            {
                if (!Global.IsNumeric(AT_AT_TDP) || AT_AT_TDP.Length > 5)
                {
                    errors.Add("termsDiscountPercent is invalid.  Must be numeric.  Max of 5 digits.");
                }
                AT_AT_TDP = Helpers.FillZero(AT_AT_TDP, 5);
            }

            // termsNumDaysDiscDue allows up to 3 digits and is zero-filled to 3, so "10" is sent
            // as a three-character value.
            dynamic AT_AT_TDDD = formData.Get("termsNumDaysDiscDue") ?? "";
            AT_AT_TDDD = HttpUtility.UrlDecode(AT_AT_TDDD);
            if (String.IsNullOrWhiteSpace(AT_AT_TDDD))
            {
                AT_AT_TDDD = "";
            }
            else
            {
                if (!Global.IsNumeric(AT_AT_TDDD) || AT_AT_TDDD.Length > 3)
                {
                    errors.Add("termsNumDaysDiscDue is invalid.  Must be numeric.  Max of 3 digits.");
                }
                AT_AT_TDDD = Helpers.FillZero(AT_AT_TDDD, 3);
            }

            // termsNumDaysNetDue uses the same 3-digit rule and zero-fill as the discount-days
            // field.
            dynamic AT_AT_TDND = formData.Get("termsNumDaysNetDue") ?? "";
            AT_AT_TDND = HttpUtility.UrlDecode(AT_AT_TDND);
            if (String.IsNullOrWhiteSpace(AT_AT_TDND))
            {
                AT_AT_TDND = "";
            }
            else
            {
                if (!Global.IsNumeric(AT_AT_TDND) || AT_AT_TDND.Length > 3)
                {
                    errors.Add("termsNumDaysNetDue is invalid.  Must be numeric.  Max of 3 digits.");
                }
                AT_AT_TDND = Helpers.FillZero(AT_AT_TDND, 3);
            }

            dynamic AT_AT_TDMD = formData.Get("termsDayofMonthDue") ?? "";
            AT_AT_TDMD = HttpUtility.UrlDecode(AT_AT_TDMD);
            if (String.IsNullOrWhiteSpace(AT_AT_TDMD))
            {
                AT_AT_TDMD = "";
            }
            else
            {
                if (!Global.IsNumeric(AT_AT_TDMD) || AT_AT_TDMD.Length > 2)
                {
                    errors.Add("termsDayofMonthDue is invalid.  Must be numeric.  Max of 2 digits.");
                }
                AT_AT_TDMD = Helpers.FillZero(AT_AT_TDMD, 2);
            }

            // shipVia and freeOnBoard are free text with no format check, cut to 20 each.
            dynamic AT_AT_SHIP = formData.Get("shipVia") ?? "";
            AT_AT_SHIP = HttpUtility.UrlDecode(AT_AT_SHIP);
            if (String.IsNullOrWhiteSpace(AT_AT_SHIP))
            {
                AT_AT_SHIP = "";
            }
            else
            {
                AT_AT_SHIP = Helpers.Truncate(AT_AT_SHIP, 20);
            }

            dynamic AT_AT_FOB = formData.Get("freeOnBoard") ?? "";
            AT_AT_FOB = HttpUtility.UrlDecode(AT_AT_FOB);
            if (String.IsNullOrWhiteSpace(AT_AT_FOB))
            {
                AT_AT_FOB = "";
            }
            else
            {
                AT_AT_FOB = Helpers.Truncate(AT_AT_FOB, 20);
            }
            
            // A blank minorityStatusCode becomes "N". Any single character is kept as sent,
            // without case change or a check against a set of codes.
            dynamic AT_AT_MSCD = formData.Get("minorityStatusCode") ?? "";
            AT_AT_MSCD = HttpUtility.UrlDecode(AT_AT_MSCD);
            if (String.IsNullOrWhiteSpace(AT_AT_MSCD))
            {
                AT_AT_MSCD = "N";
            }
            else if (AT_AT_MSCD.Length > 1)
            {
                errors.Add("minorityStatusCode is invalid.  Must be 1 char.");
            }

            // creditLimit allows up to 7 numeric characters and minimumPurchaseAmount up to 5, and
            // each is zero-filled to its width when present.
            dynamic AT_AT_CLMT = formData.Get("creditLimit") ?? "";
            AT_AT_CLMT = HttpUtility.UrlDecode(AT_AT_CLMT);
            if (String.IsNullOrWhiteSpace(AT_AT_CLMT))
            {
                AT_AT_CLMT = "";
            }
            else
            {
                if (!Global.IsNumeric(AT_AT_CLMT) || AT_AT_CLMT.Length > 7)
                {
                    errors.Add("creditLimit is invalid.  Must be numeric.  Max of 7 digits.");
                }
                AT_AT_CLMT = Helpers.FillZero(AT_AT_CLMT, 7);
            }

            dynamic AT_AT_MINP = formData.Get("minimumPurchaseAmount") ?? "";
            AT_AT_MINP = HttpUtility.UrlDecode(AT_AT_MINP);
            if (String.IsNullOrWhiteSpace(AT_AT_MINP))
            {
                AT_AT_MINP = "";
            }
            else
            {
                if (!Global.IsNumeric(AT_AT_MINP) || AT_AT_MINP.Length > 5)
                {
                    errors.Add("minimumPurchaseAmount is invalid.  Must be numeric.  Max of 5 digits.");
                }
                AT_AT_MINP = Helpers.FillZero(AT_AT_MINP, 5);
            }

            // vendorTaxID is checked for numeric content and at most 9 characters. Unlike the
            // amount fields, it is neither cut nor zero-filled, so a passing value is sent exactly
            // as given.
            dynamic AT_AT_VTID = formData.Get("vendorTaxID") ?? "";
            AT_AT_VTID = HttpUtility.UrlDecode(AT_AT_VTID);
            if (String.IsNullOrEmpty(AT_AT_VTID))
            {
                AT_AT_VTID = "";
            }
            else
            {
                if (!Global.IsNumeric(AT_AT_VTID) || AT_AT_VTID.Length > 9)
                {
                    errors.Add("vendorTaxID is invalid.  Must be numeric.  Max of 9 digits.");
                }
            }

            dynamic AT_AT_TIDT = formData.Get("taxIDType") ?? "";
            AT_AT_TIDT = HttpUtility.UrlDecode(AT_AT_TIDT);
            if (String.IsNullOrWhiteSpace(AT_AT_TIDT))
            {
                // A tax ID makes taxIDType required. A type with no tax ID is accepted, and a
                // blank type with no tax ID becomes "".
                if (AT_AT_VTID.Length > 0)
                {
                    errors.Add("taxIDType is required if vendorTaxID is passed.");
                }
                else
                {
                    AT_AT_TIDT = "";
                }
            }
            else if (AT_AT_TIDT.Length > 1)
            {
                errors.Add("taxIDType is invalid.  Must be 1 char.");
            }

            // taxIDSuffix accepts up to 6 characters of any kind. Longer values are rejected
            // rather than cut.
            dynamic AT_AT_TSFX = formData.Get("taxIDSuffix") ?? "";
            AT_AT_TSFX = HttpUtility.UrlDecode(AT_AT_TSFX);
            if (String.IsNullOrWhiteSpace(AT_AT_TSFX))
            {
                AT_AT_TSFX = "";
            }
            else if (AT_AT_TSFX.Length > 6)
            {
                errors.Add("taxIDSuffix is invalid.  Max of 6 char.");
            }

            // numberOfEmployees allows up to 7 numeric characters and is zero-filled to 7 when
            // present.
            dynamic AT_AT_VNOE = formData.Get("numberOfEmployees") ?? "";
            AT_AT_VNOE = HttpUtility.UrlDecode(AT_AT_VNOE);
            if (String.IsNullOrWhiteSpace(AT_AT_VNOE))
            {
                AT_AT_VNOE = "";
            }
            else
            {
                if (!Global.IsNumeric(AT_AT_VNOE) || AT_AT_VNOE.Length > 7)
                {
                    errors.Add("numberOfEmployees is invalid.  Must be numeric.  Max of 7 digits.");
                }
                AT_AT_VNOE = Helpers.FillZero(AT_AT_VNOE, 7);
            }

            // CERCInfo, previousBusinessCode and busOrIndividual are each limited to one
            // character. Only busOrIndividual is required, and none is checked against a set of
            // values.
            dynamic AT_AT_CERC = formData.Get("CERCInfo") ?? "";
            AT_AT_CERC = HttpUtility.UrlDecode(AT_AT_CERC);
            if (String.IsNullOrWhiteSpace(AT_AT_CERC))
            {
                AT_AT_CERC = "";
            }
            else if (AT_AT_CERC.Length > 1)
            {
                errors.Add("CERCInfo is invalid.  Must be 1 char.");
            }

            // bidEmail is optional, but when present it follows the vendorEmail rule: it is cut to
            // 50 and then must contain "@".
            dynamic AT_AT_BEML = formData.Get("bidEmail") ?? "";
            AT_AT_BEML = HttpUtility.UrlDecode(AT_AT_BEML);
            if (String.IsNullOrWhiteSpace(AT_AT_BEML))
            {
                AT_AT_BEML = "";
            }
            else
            {
                AT_AT_BEML = Helpers.Truncate(AT_AT_BEML, 50);
                if (!AT_AT_BEML.Contains("@"))
                {
                    errors.Add("bidEmail is not a valid email address.");
                }
            }

            // The two free-form fields have no format rule. They are cut to 50 each, and blank
            // becomes "".
            dynamic AT_AT_FFM1 = formData.Get("freeForm1") ?? "";
            AT_AT_FFM1 = HttpUtility.UrlDecode(AT_AT_FFM1);
            if (String.IsNullOrWhiteSpace(AT_AT_FFM1))
            {
                AT_AT_FFM1 = "";
            }
            else
            {
                AT_AT_FFM1 = Helpers.Truncate(AT_AT_FFM1, 50);
            }

            dynamic AT_AT_FFM2 = formData.Get("freeForm2") ?? "";
            AT_AT_FFM2 = HttpUtility.UrlDecode(AT_AT_FFM2);
            if (String.IsNullOrWhiteSpace(AT_AT_FFM2))
            {
                AT_AT_FFM2 = "";
            }
            else
            {
                AT_AT_FFM2 = Helpers.Truncate(AT_AT_FFM2, 50);
            }

            dynamic AT_AT_PRVB = formData.Get("previousBusinessCode") ?? "";
            AT_AT_PRVB = HttpUtility.UrlDecode(AT_AT_PRVB);
            if (String.IsNullOrWhiteSpace(AT_AT_PRVB))
            {
                AT_AT_PRVB = "";
            }
            else if (AT_AT_PRVB.Length > 1)
            {
                errors.Add("previousBusinessCode is invalid.  Must be 1 char.");
            }

            // busOrIndividual is the last required field. A missing or blank value adds an error
            // instead of taking a default.
            dynamic AT_AT_BORI = formData.Get("busOrIndividual") ?? "";
            AT_AT_BORI = HttpUtility.UrlDecode(AT_AT_BORI);
            if (String.IsNullOrWhiteSpace(AT_AT_BORI))
            {
                errors.Add("busOrIndividual is required.");
            }
            else if (AT_AT_BORI.Length > 1)
            {
                errors.Add("busOrIndividual is invalid.  Must be 1 char.");
            }

            // Two keys are accepted for the same flag. "1099Received" is read only when
            // "Received1099" is blank, and that fallback value is not URL-decoded.
            dynamic AT_AT_1099 = formData.Get("Received1099") ?? "";
            AT_AT_1099 = HttpUtility.UrlDecode(AT_AT_1099);
            if (String.IsNullOrWhiteSpace(AT_AT_1099))
            {
                AT_AT_1099 = formData.Get("1099Received") ?? "";
            }

            if (String.IsNullOrWhiteSpace(AT_AT_1099))
            {
                AT_AT_1099 = "N";
            }
            else
            {
                // Lowercase "y" or "n" is accepted and sent in uppercase. The error names
                // Received1099 even when the value came from the fallback key.
                AT_AT_1099 = AT_AT_1099.ToUpper();
                if (AT_AT_1099 != "Y" && AT_AT_1099 != "N")
                {
                    errors.Add("Received1099 is invalid.  Must be Y/N");
                }
            }


            // Every field is checked before this point, so the caller gets all problems in one
            // reply, joined with ", " under code "8888". If any error was added, nothing is set on
            // service and Execute is never called.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            // Each prepared value is copied onto service under a property name equal to the local
            // variable's name. The BD fields below are the exception.
            service.RTVCOD = RTVCOD;
            service.AT_AT_CONO = AT_AT_CONO;
            service.AT_AT_NSV_HASH = AT_AT_NSV_HASH;
            service.AT_AT_VNM = AT_AT_VNM;
            service.AT_AT_VA1 = AT_AT_VA1;
            service.AT_AT_VA2 = AT_AT_VA2;
            service.AT_AT_VA3 = AT_AT_VA3;
            service.AT_AT_VCTY = AT_AT_VCTY;
            service.AT_AT_VST = AT_AT_VST;
            service.AT_AT_VZIP = AT_AT_VZIP;
            service.AT_AT_PHAC = AT_AT_PHAC;
            service.AT_AT_PHNO = AT_AT_PHNO;
            service.AT_AT_VFAX = AT_AT_VFAX;
            service.AT_AT_VCN = AT_AT_VCN;
            service.AT_AT_VCYY = AT_AT_VCYY;
            service.AT_AT_VCMM = AT_AT_VCMM;
            service.AT_AT_VCDD = AT_AT_VCDD;
            // The BD properties take the vendor address, city, state, zip, area code, phone and
            // fax again, so both sets hold identical values. After a ten-digit phone split, BDAC
            // and PHAC both carry the split area code.
            service.AT_AT_BDA1 = AT_AT_VA1;
            service.AT_AT_BDA2 = AT_AT_VA2;
            service.AT_AT_BDA3 = AT_AT_VA3;
            service.AT_AT_BDCT = AT_AT_VCTY;
            service.AT_AT_BDST = AT_AT_VST;
            service.AT_AT_BDZP = AT_AT_VZIP;
            service.AT_AT_BDAC = AT_AT_PHAC;
            service.AT_AT_BDPH = AT_AT_PHNO;
            service.AT_AT_BDFX = AT_AT_VFAX;
            service.AT_AT_RMA1 = AT_AT_RMA1;
            service.AT_AT_RMA2 = AT_AT_RMA2;
            service.AT_AT_RMA3 = AT_AT_RMA3;
            service.AT_AT_RMCT = AT_AT_RMCT;
            service.AT_AT_RMST = AT_AT_RMST;
            service.AT_AT_RMZP = AT_AT_RMZP;
            service.AT_AT_TDP = AT_AT_TDP;
            service.AT_AT_TDDD = AT_AT_TDDD;
            service.AT_AT_TDND = AT_AT_TDND;
            service.AT_AT_SHIP = AT_AT_SHIP;
            service.AT_AT_FOB = AT_AT_FOB;
            service.AT_AT_MSCD = AT_AT_MSCD;
            service.AT_AT_CLMT = AT_AT_CLMT;
            service.AT_AT_MINP = AT_AT_MINP;
            // TDMD is assigned here, after the amount fields, instead of beside the other terms
            // values. It still holds the zero-filled value from the terms step.
            service.AT_AT_TDMD = AT_AT_TDMD;
            service.AT_AT_VTID = AT_AT_VTID;
            service.AT_AT_TIDT = AT_AT_TIDT;
            service.AT_AT_TSFX = AT_AT_TSFX;
            service.AT_AT_VNOE = AT_AT_VNOE;
            service.AT_AT_CERC = AT_AT_CERC;
            // The email and the fields after it are set last. The 1099 flag is sent in uppercase,
            // or as "N" when both keys were blank.
            service.AT_AT_OEML = AT_AT_OEML;
            service.AT_AT_BEML = AT_AT_BEML;
            service.AT_AT_FFM1 = AT_AT_FFM1;
            service.AT_AT_FFM2 = AT_AT_FFM2;
            service.AT_AT_PRVB = AT_AT_PRVB;
            service.AT_AT_BORI = AT_AT_BORI;
            service.AT_AT_1099 = AT_AT_1099;

            // result comes from service and is logged before being returned, so the log holds the same
            // result the caller gets.
            var result = service.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }
    }
}
