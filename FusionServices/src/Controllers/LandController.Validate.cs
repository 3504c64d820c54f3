/*
 * Turns one posted land-record form into a PostLandFormBody plus a list of readable error
 * messages. Validate reads the named form keys one after another and URL-decodes each value. Most
 * values are upper-cased; each then gets a length, digit, decimal or date test, and is written
 * onto the landData object the caller passes in. Some fields are shortened, zero-filled or given a
 * century digit instead of being rejected. A few fields interact: a ten-digit phone number
 * supplies the area code, and the combined Parcel key is read before ParcelNo1 to ParcelNo10 so
 * those keys can replace its segments.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using Helpers = FusionServices.Helpers;
using Global = FusionServices.Global;

namespace FusionServices.Controllers
{
    public partial class LandController : ApiController
    {
        #region Validation GET/POST

        /// <summary>
        /// Reads each field from the posted form, URL-decodes it, normalises it to the host format
        /// and writes it onto landData. The value is written even when it breaks a rule, so callers
        /// must check the returned list before using landData. An empty list means every supplied
        /// field passed. A missing field becomes an empty string and skips its checks.
        /// </summary>
        private List<string> Validate(FormDataCollection formData, PostLandFormBody landData)
        {
            // Messages are appended in the order the fields are read below, from Order through
            // RecordNo, so the list follows the form's field order. No failed test returns early:
            // later fields are still read and assigned after an earlier error, so one call can
            // report several problems at once.
            List<string> errors = new List<string>();

            // The "?? \"\"" keeps UrlDecode and ToUpper from being called on null when the field
            // is absent.
            string sOrder = formData.Get("Order") ?? "";
            // UrlDecode turns '+' into a space and %xx escapes into characters before
            // upper-casing, so the length test below counts decoded characters. Example: "AB%20CD"
            // becomes "AB CD", which is 5 characters.
            sOrder = HttpUtility.UrlDecode(sOrder).ToUpper();

            // A value made only of spaces skips the length test but is still written to landData
            // unchanged, spaces included. Most fields below repeat this skip-when-blank shape.
            if (!string.IsNullOrWhiteSpace(sOrder))
            {
                // Only the upper bound is enforced. A shorter code passes, and nothing pads it to
                // 12.
                if (sOrder.Length > 12)
                    errors.Add("Order is invalid.  Must be a 12 char code");
            }

            // The assignment sits outside the if, so a 13-character code reaches landData.Order
            // together with its error message.
            landData.Order = sOrder;


            // Function is handled like Order: it is upper-cased, limited to 12 characters, not
            // padded, and has no rule on which characters it may contain.
            string sFunction = formData.Get("Function") ?? "";
            sFunction = HttpUtility.UrlDecode(sFunction).ToUpper();

            if (!string.IsNullOrWhiteSpace(sFunction))
            {
                if (sFunction.Length > 12)
                    errors.Add("Function is invalid.  Max of 12 chars");
            }

            landData.Function = sFunction;




            // Upper-casing runs before the numeric test. For a value made of digits it changes
            // nothing, so it does not affect a valid ID.
            string sLocationId = formData.Get("LocationID") ?? "";
            sLocationId = HttpUtility.UrlDecode(sLocationId).ToUpper();

            if (!string.IsNullOrWhiteSpace(sLocationId))
            {
                // IsNumeric and the 9-digit limit are checked on the raw input, before padding, so
                // the padding step cannot hide an over-long value.
                if (!Global.IsNumeric(sLocationId) || sLocationId.Length > 9)
                    errors.Add("LocationID is invalid.  Must be numeric.  Max of 9 digits");

                //This is now a string value, so it needs to be filled in with zeros
                sLocationId = Helpers.FillZero(sLocationId, 9);

            }

            // For a non-blank value, landData gets the FillZero result with width 9, even when the
            // error above was added. A blank or space-only value is stored without going through
            // FillZero.
            landData.LocationID = sLocationId;



            string sStreetNo = formData.Get("StreetNo") ?? "";
            sStreetNo = HttpUtility.UrlDecode(sStreetNo).ToUpper();

            if (!string.IsNullOrWhiteSpace(sStreetNo))
            {
                // This uses the same digit rule as LocationID but with a 7-character limit, and
                // StreetNo is not zero-filled, so "42" is stored as "42". Example: "12345678" has
                // 8 characters and fails.
                if (!Global.IsNumeric(sStreetNo) || sStreetNo.Length > 7)
                    errors.Add("StreetNo is invalid.  Must be numeric.  Max of 7 digits.");
            }

            landData.StreetNo = sStreetNo;




            string sStreetDir = formData.Get("StreetDir") ?? "";
            sStreetDir = HttpUtility.UrlDecode(sStreetDir).ToUpper();

            if (!string.IsNullOrWhiteSpace(sStreetDir))
            {
                // StreetDir allows up to 2 characters of any kind. "NE" passes, "NNE" fails but is
                // still stored.
                if (sStreetDir.Length > 2)
                    errors.Add("StreetDir is invalid.  Max of 2 chars.");
            }

            landData.StreetDir = sStreetDir;




            string sStreetName = formData.Get("StreetName") ?? "";
            // No upper-casing is done at this point. ToUpper runs only inside the non-blank
            // branch, so a space-only street name is stored exactly as posted.
            sStreetName = HttpUtility.UrlDecode(sStreetName);

            if (!string.IsNullOrWhiteSpace(sStreetName))
            {
                // Street name is cut to 25 characters without adding an error, so longer input is
                // accepted in shortened form.
                sStreetName = Helpers.Truncate(sStreetName.ToUpper(), 25);
            }

            landData.StreetName = sStreetName;




            string sStreetQualifier = formData.Get("StreetQualifier") ?? "";
            sStreetQualifier = HttpUtility.UrlDecode(sStreetQualifier).ToUpper();

            if (!string.IsNullOrWhiteSpace(sStreetQualifier))
            {
                // Unlike Apartment, a StreetQualifier longer than 5 characters is not reported. It
                // is passed to Truncate with a limit of 5, and that result is stored.
                sStreetQualifier = Helpers.Truncate(sStreetQualifier, 5);
            }

            landData.StreetQualifier = sStreetQualifier;




            string sApartment = formData.Get("Apartment") ?? "";
            sApartment = HttpUtility.UrlDecode(sApartment).ToUpper();

            if (!string.IsNullOrWhiteSpace(sApartment))
            {
                // Apartment is limited to 5 characters with no digit rule, so "12B" passes and
                // "SUITE12" fails but is still written to landData.Apartment.
                if (sApartment.Length > 5)
                    errors.Add("Apartment is invalid.  Max of 5 chars.");
            }

            landData.Apartment = sApartment;





            string sZipCode = formData.Get("ZipCode") ?? "";
            sZipCode = HttpUtility.UrlDecode(sZipCode).ToUpper();

            if (!string.IsNullOrWhiteSpace(sZipCode))
            {
                // Only the length is tested, so hyphens and letters are accepted. "12345-678" is
                // exactly 9 characters and passes, while "12345-6789" has 10 and fails.
                if (sZipCode.Length > 9)
                    errors.Add("ZipCode is invalid.  Max of 9 chars.");
            }

            landData.ZipCode = sZipCode;






            string sCarrierRoute = formData.Get("CarrierRoute") ?? "";
            sCarrierRoute = HttpUtility.UrlDecode(sCarrierRoute).ToUpper();

            if (!string.IsNullOrWhiteSpace(sCarrierRoute))
            {
                // No minimum length is enforced and the value is not split into carrier and route
                // here, whatever the message says. "7" and "1234" both pass the length rule, while
                // "12345" fails it.
                if (!Global.IsNumeric(sCarrierRoute) || sCarrierRoute.Length > 4)
                    errors.Add("CarrierRoute is invalid.  Must be numeric.  2 digits for carrier.  2 digits for route.");
            }

            landData.CarrierRoute = sCarrierRoute;








            string sOwnerName = formData.Get("OwnerName") ?? "";
            // OwnerName has no error path at all. Nothing posted under this key can add to the
            // returned list, however long or unusual it is.
            sOwnerName = HttpUtility.UrlDecode(sOwnerName).ToUpper();

            // Owner name is always cut to 30 characters, even when blank. A longer name is
            // shortened without an error.
            landData.OwnerName = Helpers.Truncate(sOwnerName, 30);








            string sOwnerType = formData.Get("OwnerType") ?? "";
            sOwnerType = HttpUtility.UrlDecode(sOwnerType).ToUpper();

            if (!string.IsNullOrWhiteSpace(sOwnerType))
            {
                // Only a blank value or a single character is allowed. "AB" gets an error yet is
                // still stored as "AB".
                if (sOwnerType.Length > 1)
                    errors.Add("OwnerType is invalid.  Must be a 1 char code");
            }

            landData.OwnerType = sOwnerType;








            string sOwnerAddress = formData.Get("OwnerAddress") ?? "";
            sOwnerAddress = HttpUtility.UrlDecode(sOwnerAddress).ToUpper();

            if (!string.IsNullOrWhiteSpace(sOwnerAddress))
            {
                // Owner address lines are cut to 30 characters each without adding an error.
                sOwnerAddress = Helpers.Truncate(sOwnerAddress, 30);
            }

            landData.OwnerAddress = sOwnerAddress;




            // OwnerAddress2 and OwnerAddress3 repeat the OwnerAddress handling. Each line is
            // limited on its own, so three long lines are each passed to Truncate with limit 30
            // and none of them adds a message.
            string sOwnerAddress2 = formData.Get("OwnerAddress2") ?? "";
            sOwnerAddress2 = HttpUtility.UrlDecode(sOwnerAddress2).ToUpper();

            if (!string.IsNullOrWhiteSpace(sOwnerAddress2))
            {
                sOwnerAddress2 = Helpers.Truncate(sOwnerAddress2, 30);
            }

            landData.OwnerAddress2 = sOwnerAddress2;




            string sOwnerAddress3 = formData.Get("OwnerAddress3") ?? "";
            sOwnerAddress3 = HttpUtility.UrlDecode(sOwnerAddress3).ToUpper();

            if (!string.IsNullOrWhiteSpace(sOwnerAddress3))
            {
                sOwnerAddress3 = Helpers.Truncate(sOwnerAddress3, 30);
            }

            landData.OwnerAddress3 = sOwnerAddress3;






            string sOwnerZipCode = formData.Get("OwnerZipCode") ?? "";
            sOwnerZipCode = HttpUtility.UrlDecode(sOwnerZipCode).ToUpper();

            if (!string.IsNullOrWhiteSpace(sOwnerZipCode))
            {
                // OwnerZipCode uses the same 9-character, length-only rule as ZipCode for the
                // property address.
                if (sOwnerZipCode.Length > 9)
                    errors.Add("OwnerZipCode is invalid.  Max of 9 chars.");
            }

            landData.OwnerZipCode = sOwnerZipCode;






            string sOwnerCarrierRoute = formData.Get("OwnerCarrierRoute") ?? "";
            sOwnerCarrierRoute = HttpUtility.UrlDecode(sOwnerCarrierRoute).ToUpper();

            if (!string.IsNullOrWhiteSpace(sOwnerCarrierRoute))
            {
                // OwnerCarrierRoute uses the same digit test and 4-character limit as
                // CarrierRoute. It has no minimum either, so "5" passes.
                if (!Global.IsNumeric(sOwnerCarrierRoute) || sOwnerCarrierRoute.Length > 4)
                    errors.Add("OwnerCarrierRoute is invalid.  Must be numeric.  2 digits for carrier.  2 digits for route.");
            }

            landData.OwnerCarrierRoute = sOwnerCarrierRoute;






            string sOwnerAreaCode = formData.Get("OwnerAreaCode") ?? "";
            // The area code is decoded but not upper-cased. It only needs to hold digits, and the
            // numeric test runs on the decoded text.
            sOwnerAreaCode = HttpUtility.UrlDecode(sOwnerAreaCode);

            // This uses IsNullOrEmpty, not IsNullOrWhiteSpace, so a value of only spaces still
            // reaches the numeric check and gets an error.
            if (!string.IsNullOrEmpty(sOwnerAreaCode))
            {
                // Only the numeric test adds an error here. An over-long area code such as "12345"
                // gets no message; it is instead passed to Truncate with limit 3.
                if (!Global.IsNumeric(sOwnerAreaCode))
                    errors.Add("OwnerAreaCode must be numeric.  Max of 3 digits.");

                // The cut to 3 happens even when the numeric check failed. The error message is
                // then the only sign that the input was rejected.
                sOwnerAreaCode = Helpers.Truncate(sOwnerAreaCode, 3);
            }




            string sOwnerPhone = formData.Get("OwnerPhoneNo") ?? "";
            sOwnerPhone = HttpUtility.UrlDecode(sOwnerPhone);

            // The area code is read before the phone number on purpose. A 10-digit phone below
            // replaces whatever came in OwnerAreaCode.
            if (!string.IsNullOrEmpty(sOwnerPhone))
            {
                // The numeric error is added first, and the split and Truncate below still run on
                // a value that failed. So a 10-character non-numeric value still supplies its
                // first 3 characters as the area code.
                if (!Global.IsNumeric(sOwnerPhone))
                    errors.Add("OwnerPhoneNo must be numeric.");

                //A 10 digit number carries the area code in its first 3 digits.
                if (sOwnerPhone.Length == 10)
                {
                    // Example: "5551234567" gives area code "555" and phone "1234567". Any
                    // separately posted OwnerAreaCode is discarded in this case.
                    sOwnerAreaCode = sOwnerPhone.Substring(0, 3);
                    // Substring(3, 7) takes the last seven of the ten characters, so the value
                    // already has 7 characters when the Truncate below runs.
                    sOwnerPhone = sOwnerPhone.Substring(3, 7);
                }

                // Numbers of any other length are cut to 7 characters with no error. An 11-digit
                // number keeps only its first 7 digits.
                sOwnerPhone = Helpers.Truncate(sOwnerPhone, 7);
            }


            // Both values are assigned here, after the phone split, so the split result is what
            // reaches landData.
            landData.OwnerAreaCode = sOwnerAreaCode;
            // When OwnerPhoneNo is missing or empty, the stored area code is the one from
            // OwnerAreaCode after its own limit of 3. OwnerPhoneNo is then stored as an empty
            // string.
            landData.OwnerPhoneNo = sOwnerPhone;




            //ParcelNo can be a string array, separated by -.  Need to split it up
            string sParcelNos = formData.Get("Parcel") ?? "";
            // The combined value is decoded but neither upper-cased nor trimmed, and the segments
            // are not trimmed either. A segment such as " 12" reaches IsNumeric with its leading
            // space.
            sParcelNos = HttpUtility.UrlDecode(sParcelNos);

            if (!string.IsNullOrWhiteSpace(sParcelNos))
            {
                // Each "-" separated segment fills the ParcelNo slot that matches its position.
                // Example: "12--34" puts "12" in ParcelNo1, leaves ParcelNo2 untouched and puts
                // "34" in ParcelNo3.
                string[] split = sParcelNos.Split('-');

                // Only the first 10 segments are used. Any further segments are dropped without an
                // error.
                for (int i = 1; i <= 10 && i <= split.Length; i++)
                {
                    // The loop counter starts at 1, so the array index is i - 1. The error text
                    // and the switch both use the 1-based slot number.
                    string sParcelNo = split[i - 1];

                    // Blank segments are skipped, but they still use up their slot number, so
                    // later segments keep their positions.
                    if (!string.IsNullOrWhiteSpace(sParcelNo))
                    {
                        // A failing segment is still written to its slot by the switch below. This
                        // is the same write-anyway rule used for the other fields.
                        if (!Global.IsNumeric(sParcelNo) || sParcelNo.Length > 6)
                            errors.Add($"ParcelNo{i} invalid.  Must be numeric.  Max of 6 digits.");

                        // A slot that gets no segment is not assigned here, so it keeps whatever
                        // value landData already held when Validate was called.
                        switch (i)
                        {
                            case 1: landData.ParcelNo1 = sParcelNo; break;
                            case 2: landData.ParcelNo2 = sParcelNo; break;
                            case 3: landData.ParcelNo3 = sParcelNo; break;
                            case 4: landData.ParcelNo4 = sParcelNo; break;
                            case 5: landData.ParcelNo5 = sParcelNo; break;
                            case 6: landData.ParcelNo6 = sParcelNo; break;
                            case 7: landData.ParcelNo7 = sParcelNo; break;
                            case 8: landData.ParcelNo8 = sParcelNo; break;
                            case 9: landData.ParcelNo9 = sParcelNo; break;
                            case 10: landData.ParcelNo10 = sParcelNo; break;
                        }
                    }
                }
            }







            // The single ParcelNoN fields are read after the combined Parcel value. A non-blank
            // ParcelNoN overwrites the slot filled from Parcel. If both are invalid, the same slot
            // is reported twice.
            string sParcelNo1 = formData.Get("ParcelNo1") ?? "";
            // ParcelNo1 through ParcelNo10 are each decoded, tested for digits and a 6-character
            // limit, and written only when non-blank. None of them are upper-cased or padded.
            // Example: Parcel "11-22" plus ParcelNo2 "33" leaves ParcelNo1 "11" and ParcelNo2
            // "33".
            sParcelNo1 = HttpUtility.UrlDecode(sParcelNo1);

            if (!string.IsNullOrWhiteSpace(sParcelNo1))
            {
                if (!Global.IsNumeric(sParcelNo1) || sParcelNo1.Length > 6)
                    errors.Add("ParcelNo1 invalid.  Must be numeric.  Max of 6 digits.");


                // The value is assigned only when non-blank. A blank ParcelNoN keeps whatever the
                // Parcel split put in that slot.
                landData.ParcelNo1 = sParcelNo1;
            }




            string sParcelNo2 = formData.Get("ParcelNo2") ?? "";
            sParcelNo2 = HttpUtility.UrlDecode(sParcelNo2);

            if (!string.IsNullOrWhiteSpace(sParcelNo2))
            {
                if (!Global.IsNumeric(sParcelNo2) || sParcelNo2.Length > 6)
                    errors.Add("ParcelNo2 invalid.  Must be numeric.  Max of 6 digits.");

                landData.ParcelNo2 = sParcelNo2;
            }





            string sParcelNo3 = formData.Get("ParcelNo3") ?? "";
            sParcelNo3 = HttpUtility.UrlDecode(sParcelNo3);

            if (!string.IsNullOrWhiteSpace(sParcelNo3))
            {
                if (!Global.IsNumeric(sParcelNo3) || sParcelNo3.Length > 6)
                    errors.Add("ParcelNo3 invalid.  Must be numeric.  Max of 6 digits.");


                landData.ParcelNo3 = sParcelNo3;
            }




            string sParcelNo4 = formData.Get("ParcelNo4") ?? "";
            sParcelNo4 = HttpUtility.UrlDecode(sParcelNo4);

            if (!string.IsNullOrWhiteSpace(sParcelNo4))
            {
                if (!Global.IsNumeric(sParcelNo4) || sParcelNo4.Length > 6)
                    errors.Add("ParcelNo4 invalid.  Must be numeric.  Max of 6 digits.");

                landData.ParcelNo4 = sParcelNo4;
            }




            string sParcelNo5 = formData.Get("ParcelNo5") ?? "";
            sParcelNo5 = HttpUtility.UrlDecode(sParcelNo5);

            if (!string.IsNullOrWhiteSpace(sParcelNo5))
            {
                if (!Global.IsNumeric(sParcelNo5) || sParcelNo5.Length > 6)
                    errors.Add("ParcelNo5 invalid.  Must be numeric.  Max of 6 digits.");

                landData.ParcelNo5 = sParcelNo5;
            }





            string sParcelNo6 = formData.Get("ParcelNo6") ?? "";
            sParcelNo6 = HttpUtility.UrlDecode(sParcelNo6);

            if (!string.IsNullOrWhiteSpace(sParcelNo6))
            {
                if (!Global.IsNumeric(sParcelNo6) || sParcelNo6.Length > 6)
                    errors.Add("ParcelNo6 invalid.  Must be numeric.  Max of 6 digits.");

                landData.ParcelNo6 = sParcelNo6;
            }





            string sParcelNo7 = formData.Get("ParcelNo7") ?? "";
            sParcelNo7 = HttpUtility.UrlDecode(sParcelNo7);

            if (!string.IsNullOrWhiteSpace(sParcelNo7))
            {
                if (!Global.IsNumeric(sParcelNo7) || sParcelNo7.Length > 6)
                    errors.Add("ParcelNo7 invalid.  Must be numeric.  Max of 6 digits.");

                landData.ParcelNo7 = sParcelNo7;
            }





            string sParcelNo8 = formData.Get("ParcelNo8") ?? "";
            sParcelNo8 = HttpUtility.UrlDecode(sParcelNo8);

            if (!string.IsNullOrWhiteSpace(sParcelNo8))
            {
                if (!Global.IsNumeric(sParcelNo8) || sParcelNo8.Length > 6)
                    errors.Add("ParcelNo8 invalid.  Must be numeric.  Max of 6 digits.");

                landData.ParcelNo8 = sParcelNo8;
            }




            string sParcelNo9 = formData.Get("ParcelNo9") ?? "";
            sParcelNo9 = HttpUtility.UrlDecode(sParcelNo9);

            if (!string.IsNullOrWhiteSpace(sParcelNo9))
            {
                if (!Global.IsNumeric(sParcelNo9) || sParcelNo9.Length > 6)
                    errors.Add("ParcelNo9 invalid.  Must be numeric.  Max of 6 digits.");

                landData.ParcelNo9 = sParcelNo9;
            }





            // ParcelNo10 is the last individual key. This matches the cap of 10 segments on the
            // combined Parcel value, so both sources address the same ten slots.
            string sParcelNo10 = formData.Get("ParcelNo10") ?? "";
            sParcelNo10 = HttpUtility.UrlDecode(sParcelNo10);

            if (!string.IsNullOrWhiteSpace(sParcelNo10))
            {
                if (!Global.IsNumeric(sParcelNo10) || sParcelNo10.Length > 6)
                    errors.Add("ParcelNo10 invalid.  Must be numeric.  Max of 6 digits.");

                landData.ParcelNo10 = sParcelNo10;
            }










            string sParcelTypeCode = formData.Get("ParcelTypeCode") ?? "";
            sParcelTypeCode = HttpUtility.UrlDecode(sParcelTypeCode).ToUpper();

            if (!string.IsNullOrWhiteSpace(sParcelTypeCode))
            {
                // ParcelTypeCode accepts a single character of any kind. A longer value is
                // reported, but it is stored upper-cased and not shortened.
                if (sParcelTypeCode.Length > 1)
                    errors.Add("ParcelTypeCode is invalid.  Max of 1 char.");
            }

            landData.ParcelTypeCode = sParcelTypeCode;









            string sAlternateID = formData.Get("AlternateId") ?? "";
            sAlternateID = HttpUtility.UrlDecode(sAlternateID).ToUpper();

            if (!string.IsNullOrWhiteSpace(sAlternateID))
            {
                // AlternateId is upper-cased and passed to Truncate with limit 25. Longer input
                // adds no error, and no character rule is applied.
                sAlternateID = Helpers.Truncate(sAlternateID, 25);
            }

            landData.AlternateId = sAlternateID;







            //Acreage is a decimal
            string sAcreage = formData.Get("Acreage") ?? "";
            sAcreage = HttpUtility.UrlDecode(sAcreage).ToUpper();

            if (!string.IsNullOrWhiteSpace(sAcreage))
            {
                // The 9-character limit counts the decimal point and any sign, not only digits.
                if (!Global.IsDecimal(sAcreage) || sAcreage.Length > 9)
                    errors.Add("Acreage must be numeric.  Should be numeric with 4 decimal points.");
            }

            // Example of the length rule: "12345.678" has 9 characters and passes the length test,
            // while "123456.789" has 10 and fails. Either value is stored as posted.
            landData.Acreage = sAcreage;









            string sPropertyCode = formData.Get("PropertyCode") ?? "";
            sPropertyCode = HttpUtility.UrlDecode(sPropertyCode);

            if (!string.IsNullOrWhiteSpace(sPropertyCode))
            {
                // The length is tested on the decoded text before ToUpper, and the stored value is
                // upper-cased even when it failed the test.
                if (sPropertyCode.Length > 4)
                    errors.Add("PropertyCode invalid.  Max of 4 chars.");

                sPropertyCode = sPropertyCode.ToUpper();
            }

            landData.PropertyCode = sPropertyCode;









            string sUndividedInterest = formData.Get("UndividedInterest") ?? "";
            sUndividedInterest = HttpUtility.UrlDecode(sUndividedInterest).ToUpper();

            if (!string.IsNullOrWhiteSpace(sUndividedInterest))
            {
                // The limit of 5 characters fits a value like "12.34", including the point.
                if (!Global.IsDecimal2(sUndividedInterest) || sUndividedInterest.Length > 5)
                    errors.Add("UndividedInterest is invalid.  Must be a decimal number with 2 decimal places.  I.e.  12.34.  Max of 5 digits.");
            }

            landData.UndividedInterest = sUndividedInterest;









            // TownshipCode, InsideOutsideCode and CommissionerCode share one shape. Each allows up
            // to 5 characters, is upper-cased after the test, and is stored whether or not it
            // passed.
            string sTownshipCode = formData.Get("TownshipCode") ?? "";
            sTownshipCode = HttpUtility.UrlDecode(sTownshipCode);

            if (!string.IsNullOrWhiteSpace(sTownshipCode))
            {
                if (sTownshipCode.Length > 5)
                    errors.Add("TownshipCode is invalid.  Max of 5 chars");

                sTownshipCode = sTownshipCode.ToUpper();
            }

            landData.TownshipCode = sTownshipCode;








            string sInsideOutsideCode = formData.Get("InsideOutsideCode") ?? "";
            sInsideOutsideCode = HttpUtility.UrlDecode(sInsideOutsideCode);

            if (!string.IsNullOrWhiteSpace(sInsideOutsideCode))
            {
                if (sInsideOutsideCode.Length > 5)
                    errors.Add("InsideOutsideCode is invalid.  Max of 5 chars");


                sInsideOutsideCode = sInsideOutsideCode.ToUpper();
            }

            landData.InsideOutsideCode = sInsideOutsideCode;








            string sCommissionerCode = formData.Get("CommissionerCode") ?? "";
            sCommissionerCode = HttpUtility.UrlDecode(sCommissionerCode);

            if (!string.IsNullOrWhiteSpace(sCommissionerCode))
            {
                if (sCommissionerCode.Length > 5)
                    errors.Add("CommissionerCode is invalid.  Max of 5 chars");

                sCommissionerCode = sCommissionerCode.ToUpper();
            }

            landData.CommissionerCode = sCommissionerCode;








            string sFormattedAddress = formData.Get("FormattedAddress") ?? "";
            sFormattedAddress = HttpUtility.UrlDecode(sFormattedAddress);

            if (!string.IsNullOrWhiteSpace(sFormattedAddress))
            {
                // Unlike StreetName and the owner address lines, FormattedAddress keeps its
                // original case. It is passed to Truncate with limit 40 and never adds an error.
                sFormattedAddress = Helpers.Truncate(sFormattedAddress, 40);
            }

            landData.FormattedAddress = sFormattedAddress;








            // The street-part fields from here to StreetPreQual share one shape: the length limit
            // is tested on the decoded text, then the value is upper-cased and stored. Only the
            // limits differ: 5, 4, 2 and 10.
            string sStreetPostQual = formData.Get("StreetPostQual") ?? "";
            sStreetPostQual = HttpUtility.UrlDecode(sStreetPostQual);

            if (!string.IsNullOrWhiteSpace(sStreetPostQual))
            {
                if (sStreetPostQual.Length > 5)
                    errors.Add("StreetPostQual is invalid.  Max of 5 chars.");

                sStreetPostQual = sStreetPostQual.ToUpper();
            }

            landData.StreetPostQual = sStreetPostQual;



            string sStreetSuffix = formData.Get("StreetSuffix") ?? "";
            sStreetSuffix = HttpUtility.UrlDecode(sStreetSuffix);

            if (!string.IsNullOrWhiteSpace(sStreetSuffix))
            {
                if (sStreetSuffix.Length > 4)
                    errors.Add("StreetSuffix is invalid.  Max of 4 chars.");

                sStreetSuffix = sStreetSuffix.ToUpper();
            }

            landData.StreetSuffix = sStreetSuffix;



            string sStreetPostDir = formData.Get("StreetPostDir") ?? "";
            sStreetPostDir = HttpUtility.UrlDecode(sStreetPostDir);

            if (!string.IsNullOrWhiteSpace(sStreetPostDir))
            {
                if (sStreetPostDir.Length > 2)
                    errors.Add("StreetPostDir is invalid.  Max of 2 chars");

                sStreetPostDir = sStreetPostDir.ToUpper();
            }

            landData.StreetPostDir = sStreetPostDir;



            string sStreetPreQual = formData.Get("StreetPreQual") ?? "";
            sStreetPreQual = HttpUtility.UrlDecode(sStreetPreQual);

            if (!string.IsNullOrWhiteSpace(sStreetPreQual))
            {
                if (sStreetPreQual.Length > 10)
                    errors.Add("StreetPreQual is invalid.  Max of 10 chars.");

                sStreetPreQual = sStreetPreQual.ToUpper();
            }

            landData.StreetPreQual = sStreetPreQual;



            // The parcel and owner delivery points each allow up to 3 characters. No numeric test
            // is applied, so "1A" passes.
            string sParcelDeliveryPoint = formData.Get("ParcelDeliveryPoint") ?? "";
            sParcelDeliveryPoint = HttpUtility.UrlDecode(sParcelDeliveryPoint);

            if (!string.IsNullOrWhiteSpace(sParcelDeliveryPoint))
            {
                if (sParcelDeliveryPoint.Length > 3)
                    errors.Add("ParcelDeliveryPoint is invalid.  Max of 3 chars.");

                sParcelDeliveryPoint = sParcelDeliveryPoint.ToUpper();
            }

            landData.ParcelDeliveryPoint = sParcelDeliveryPoint;


            string sOwnerDeliveryPoint = formData.Get("OwnerDeliveryPoint") ?? "";
            sOwnerDeliveryPoint = HttpUtility.UrlDecode(sOwnerDeliveryPoint);

            if (!string.IsNullOrWhiteSpace(sOwnerDeliveryPoint))
            {
                if (sOwnerDeliveryPoint.Length > 3)
                    errors.Add("OwnerDeliveryPoint is invalid.  Max of 3 chars.");

                sOwnerDeliveryPoint = sOwnerDeliveryPoint.ToUpper();
            }

            landData.OwnerDeliveryPoint = sOwnerDeliveryPoint;


            string sGeneralLocationCode = formData.Get("GeneralLocationCode") ?? "";
            sGeneralLocationCode = HttpUtility.UrlDecode(sGeneralLocationCode);

            if (!string.IsNullOrWhiteSpace(sGeneralLocationCode))
            {
                if (sGeneralLocationCode.Length > 6)
                    errors.Add("GeneralLocationCode is invalid.  Max of 6 chars.");

                sGeneralLocationCode = sGeneralLocationCode.ToUpper();
            }

            landData.GeneralLocationCode = sGeneralLocationCode;


            // ParcelStatus and AddressType each allow a single character. A blank or missing value
            // is stored as posted and is not replaced by a default.
            string sParcelStatus = formData.Get("ParcelStatus") ?? "";
            sParcelStatus = HttpUtility.UrlDecode(sParcelStatus);

            if (!string.IsNullOrWhiteSpace(sParcelStatus))
            {
                if (sParcelStatus.Length > 1)
                    errors.Add("ParcelStatus is invalid.  Max of 1 char.");

                sParcelStatus = sParcelStatus.ToUpper();
            }

            landData.ParcelStatus = sParcelStatus;


            string sAddressType = formData.Get("AddressType") ?? "";
            sAddressType = HttpUtility.UrlDecode(sAddressType);

            if (!string.IsNullOrWhiteSpace(sAddressType))
            {
                if (sAddressType.Length > 1)
                    errors.Add("AddressType is invalid.  Max of 1 char.");

                sAddressType = sAddressType.ToUpper();
            }

            landData.AddressType = sAddressType;


            string sOwnerEffectiveDate = formData.Get("OwnerEffectiveDate") ?? "";
            // Unlike OwnerDOB further down, this value is upper-cased and can arrive in three
            // shapes: 6 characters as YYMMDD, 8 characters as YYYYMMDD, or 7 characters already in
            // CYYMMDD form. The 7-character form passes through both conversions untouched.
            sOwnerEffectiveDate = HttpUtility.UrlDecode(sOwnerEffectiveDate).ToUpper();

            if (!string.IsNullOrWhiteSpace(sOwnerEffectiveDate))
            {
                // A 6-character value is taken as YYMMDD and gets a leading century digit, giving
                // CYYMMDD. The year is read as 2000+YY. It gets "0" if that year is more than one
                // year past the current year, and "1" otherwise. Example in 2024: "251231" gives
                // 2025, which is not above 2025, so the result is "1251231". "990101" gives 2099,
                // so the result is "0990101".
                short ownerYearPart;
                // TryParse guards the Convert.ToInt16 call below. If the first two characters do
                // not parse, no prefix is added and the value stays at length 6, which then fails
                // the length-7 test at the end.
                if (sOwnerEffectiveDate.Length == 6 && short.TryParse(sOwnerEffectiveDate.Substring(0, 2), out ownerYearPart))
                {
                    string twoDigitYear = sOwnerEffectiveDate.Substring(0, 2);
                    int dateYear = 2000 + Convert.ToInt16(twoDigitYear);
                    // The cutoff comes from the server's local date when the request runs, so the
                    // same 6-character input can get a different century digit once the current
                    // year changes.
                    int latestAllowedYear = DateTime.Now.Year + 1; //Allow 1 year ahead

                    if (dateYear > latestAllowedYear)
                        sOwnerEffectiveDate = "0" + sOwnerEffectiveDate;
                    else
                        sOwnerEffectiveDate = "1" + sOwnerEffectiveDate;
                }


                // An 8-character value is taken as YYYYMMDD. It gets "1" when its century matches
                // the current century, and "0" otherwise. Only the YYMMDD part is kept after the
                // prefix.
                if (sOwnerEffectiveDate.Length == 8)
                {
                    // After the 6-character branch the value has 7 characters, so this branch
                    // never runs on a value that branch already prefixed. Example: "19991231" has
                    // century 19; while the current year is in the 2000s, that differs from 20, so
                    // the result is "0991231".
                    int dateYear = Convert.ToInt32(sOwnerEffectiveDate.Substring(0, 4));
                    int currentYear = DateTime.Now.Year;
                    int dateCentury = dateYear / 100;
                    int currentCentury = currentYear / 100;

                    if (dateCentury == currentCentury)
                        sOwnerEffectiveDate = "1" + sOwnerEffectiveDate.Substring(2);
                    else
                        sOwnerEffectiveDate = "0" + sOwnerEffectiveDate.Substring(2);
                }




                // Substring(1) drops the century digit, so only the YYMMDD part is checked as a
                // date. The length test needs the final CYYMMDD form to be exactly 7 characters.
                if (!Global.IsValidyyMMdd(sOwnerEffectiveDate.Substring(1)) || sOwnerEffectiveDate.Length != 7)
                    errors.Add("OwnerEffectiveDate is invalid.  Must be numeric. Format: CYYMMDD");

            }

            // landData receives the value with the century digit added, even when the check above
            // failed.
            landData.OwnerEffectiveDate = sOwnerEffectiveDate;


            string sPlatBookPage = formData.Get("PlatBookPage") ?? "";
            sPlatBookPage = HttpUtility.UrlDecode(sPlatBookPage);

            if (!string.IsNullOrWhiteSpace(sPlatBookPage))
            {
                // Plat book/page is cut to 20 characters without an error and is not upper-cased.
                sPlatBookPage = Helpers.Truncate(sPlatBookPage, 20);
            }

            landData.PlatBookPage = sPlatBookPage;


            // UseZone, FireZone, VarianceCode and InspectionArea are each length-tested (6, 2, 1
            // and 3 characters), then upper-cased and stored. No character-set rule is applied to
            // any of them.
            string sUseZone = formData.Get("UseZone") ?? "";
            sUseZone = HttpUtility.UrlDecode(sUseZone);

            if (!string.IsNullOrWhiteSpace(sUseZone))
            {
                if (sUseZone.Length > 6)
                    errors.Add("UseZone is invalid.  Max of 6 char.");

                sUseZone = sUseZone.ToUpper();
            }

            landData.UseZone = sUseZone;



            string sFireZone = formData.Get("FireZone") ?? "";
            sFireZone = HttpUtility.UrlDecode(sFireZone);

            if (!string.IsNullOrWhiteSpace(sFireZone))
            {
                if (sFireZone.Length > 2)
                    errors.Add("FireZone is invalid.  Max of 2 char.");

                sFireZone = sFireZone.ToUpper();
            }

            landData.FireZone = sFireZone;



            string sVarianceCode = formData.Get("VarianceCode") ?? "";
            sVarianceCode = HttpUtility.UrlDecode(sVarianceCode);

            if (!string.IsNullOrWhiteSpace(sVarianceCode))
            {
                if (sVarianceCode.Length > 1)
                    errors.Add("VarianceCode is invalid.  Max of 1 char.");

                sVarianceCode = sVarianceCode.ToUpper();
            }

            landData.VarianceCode = sVarianceCode;



            string sInspectionArea = formData.Get("InspectionArea") ?? "";
            sInspectionArea = HttpUtility.UrlDecode(sInspectionArea);

            if (!string.IsNullOrWhiteSpace(sInspectionArea))
            {
                if (sInspectionArea.Length > 3)
                    errors.Add("InspectionArea is invalid.  Max of 3 char.");

                sInspectionArea = sInspectionArea.ToUpper();
            }

            landData.InspectionArea = sInspectionArea;



            // Subdivision codes are limited in length but keep their original case, unlike most
            // code fields here.
            string sSubdivision1 = formData.Get("Subdivision1") ?? "";
            sSubdivision1 = HttpUtility.UrlDecode(sSubdivision1);

            if (!string.IsNullOrWhiteSpace(sSubdivision1))
            {
                if (sSubdivision1.Length > 6)
                    errors.Add("Subdivision1 is invalid.  Max of 6 char.");
            }

            // Subdivision2 follows Subdivision1: it has a 6-character limit, its case is kept, and
            // it is stored even when the limit is exceeded.
            landData.Subdivision1 = sSubdivision1;




            string sSubdivision2 = formData.Get("Subdivision2") ?? "";
            sSubdivision2 = HttpUtility.UrlDecode(sSubdivision2);

            if (!string.IsNullOrWhiteSpace(sSubdivision2))
            {
                if (sSubdivision2.Length > 6)
                    errors.Add("Subdivision2 is invalid.  Max of 6 char.");
            }

            landData.Subdivision2 = sSubdivision2;



            string sLongitude11 = formData.Get("Longitude11") ?? "";
            sLongitude11 = HttpUtility.UrlDecode(sLongitude11);

            if (!string.IsNullOrWhiteSpace(sLongitude11))
            {
                // Only the format is checked. No coordinate range is enforced, and the value is
                // stored as the posted string.
                if (!Global.IsDecimal2(sLongitude11))
                    errors.Add("Longitude11 is invalid.  Must be decimal with 2 decimal places.");
            }

            landData.Longitude11 = sLongitude11;



            // Latitude11 uses the same IsDecimal2 test as Longitude11 and, like it, has no length
            // limit and no upper-casing.
            string sLatitude11 = formData.Get("Latitude11") ?? "";
            sLatitude11 = HttpUtility.UrlDecode(sLatitude11);

            if (!string.IsNullOrWhiteSpace(sLatitude11))
            {
                if (!Global.IsDecimal2(sLatitude11))
                    errors.Add("Latitude11 is invalid.  Must be decimal with 2 decimal places.");
            }

            landData.Latitude11 = sLatitude11;



            string sOwnerDOB = formData.Get("OwnerDOB") ?? "";
            sOwnerDOB = HttpUtility.UrlDecode(sOwnerDOB);

            // OwnerDOB gets no century conversion and no upper-casing, so it must already arrive
            // in the CYYMMDD form. The length test uses > 7 rather than != 7. Example: "1240115"
            // is checked as "240115".
            if (!string.IsNullOrWhiteSpace(sOwnerDOB))
            {
                //If the date is not valid, or the length is greater than 7, its an error
                if (!Global.IsValidyyMMdd(sOwnerDOB.Substring(1)) || sOwnerDOB.Length > 7)
                    errors.Add("OwnerDOB is invalid.  Must be numeric. Format: CYYMMDD");
            }

            landData.OwnerDOB = sOwnerDOB;




            string sExtendedAddress = formData.Get("ExtendedAddress") ?? "";
            sExtendedAddress = HttpUtility.UrlDecode(sExtendedAddress);

            if (!string.IsNullOrWhiteSpace(sExtendedAddress))
            {
                // Extended address is cut to 25 characters and free-form address to 48, both
                // without an error.
                sExtendedAddress = Helpers.Truncate(sExtendedAddress, 25);
            }

            landData.ExtendedAddress = sExtendedAddress;



            string sFreeFormAddress = formData.Get("FreeFormAddress") ?? "";
            sFreeFormAddress = HttpUtility.UrlDecode(sFreeFormAddress);

            if (!string.IsNullOrWhiteSpace(sFreeFormAddress))
            {
                sFreeFormAddress = Helpers.Truncate(sFreeFormAddress, 48);
            }

            landData.FreeFormAddress = sFreeFormAddress;


            string sRelatedPartyId = formData.Get("RelatedPartyId") ?? "";
            sRelatedPartyId = HttpUtility.UrlDecode(sRelatedPartyId);

            if (!string.IsNullOrWhiteSpace(sRelatedPartyId))
            {
                // This uses the same 9-digit numeric rule as LocationID and RecordNo, but the
                // value is neither upper-cased nor zero-filled.
                if (!Global.IsNumeric(sRelatedPartyId) || sRelatedPartyId.Length > 9)
                    errors.Add("RelatedPartyId is invalid.  Must be numeric.  Max of 9 digits.");
            }

            landData.RelatedPartyId = sRelatedPartyId;



            string sAddressStatus = formData.Get("AddressStatus") ?? "";
            sAddressStatus = HttpUtility.UrlDecode(sAddressStatus);

            if (!string.IsNullOrWhiteSpace(sAddressStatus))
            {
                // AddressStatus allows one character and is upper-cased after the test, as
                // ParcelStatus and AddressType are.
                if (sAddressStatus.Length > 1)
                    errors.Add("AddressStatus is invalid.  Max of 1 char.");

                sAddressStatus = sAddressStatus.ToUpper();
            }

            landData.AddressStatus = sAddressStatus;


            string sAddressEffectiveDate = formData.Get("AddressEffectiveDate") ?? "";
            sAddressEffectiveDate = HttpUtility.UrlDecode(sAddressEffectiveDate).ToUpper();

            if (!string.IsNullOrWhiteSpace(sAddressEffectiveDate))
            {
                // Same century handling as OwnerEffectiveDate. 6-character YYMMDD input gets "0"
                // or "1" based on the current year plus one.
                short addressYearPart;
                if (sAddressEffectiveDate.Length == 6 && short.TryParse(sAddressEffectiveDate.Substring(0, 2), out addressYearPart))
                {
                    string twoDigitYear = sAddressEffectiveDate.Substring(0, 2);
                    int dateYear = 2000 + Convert.ToInt16(twoDigitYear);
                    int latestAllowedYear = DateTime.Now.Year + 1; //Allow 1 year ahead

                    if (dateYear > latestAllowedYear)
                        sAddressEffectiveDate = "0" + sAddressEffectiveDate;
                    else
                        sAddressEffectiveDate = "1" + sAddressEffectiveDate;
                }


                // 8-character YYYYMMDD input gets its century digit from a comparison with the
                // current century.
                if (sAddressEffectiveDate.Length == 8)
                {
                    int dateYear = Convert.ToInt32(sAddressEffectiveDate.Substring(0, 4));
                    int currentYear = DateTime.Now.Year;
                    int dateCentury = dateYear / 100;
                    int currentCentury = currentYear / 100;

                    if (dateCentury == currentCentury)
                        sAddressEffectiveDate = "1" + sAddressEffectiveDate.Substring(2);
                    else
                        sAddressEffectiveDate = "0" + sAddressEffectiveDate.Substring(2);
                }


                // The century digit is dropped before the date check, and the final value must be
                // exactly 7 characters (CYYMMDD).
                if (!Global.IsValidyyMMdd(sAddressEffectiveDate.Substring(1)) || sAddressEffectiveDate.Length != 7)
                    errors.Add("AddressEffectiveDate is invalid.  Must be numeric. Format: CYYMMDD");
            }

            // As with OwnerEffectiveDate, a 7-character input skips both conversions and is
            // checked as given. The stored value is the converted one even when an error was
            // added.
            landData.AddressEffectiveDate = sAddressEffectiveDate;




            string sIntersectionStreet = formData.Get("IntersectionStreet") ?? "";
            sIntersectionStreet = HttpUtility.UrlDecode(sIntersectionStreet);

            if (!string.IsNullOrWhiteSpace(sIntersectionStreet))
            {
                // IntersectionStreet is passed to Truncate with limit 25 but, unlike StreetName,
                // it is not upper-cased.
                sIntersectionStreet = Helpers.Truncate(sIntersectionStreet, 25);
            }

            landData.IntersectionStreet = sIntersectionStreet;






            // IntersectionDir and IntersectionSuffix use the same 2- and 4-character limits as
            // StreetPostDir and StreetSuffix, and are upper-cased after the test.
            string sIntersectionDir = formData.Get("IntersectionDir") ?? "";
            sIntersectionDir = HttpUtility.UrlDecode(sIntersectionDir);

            if (!string.IsNullOrWhiteSpace(sIntersectionDir))
            {
                if (sIntersectionDir.Length > 2)
                    errors.Add("IntersectionDir is invalid.  Max of 2 char.");

                sIntersectionDir = sIntersectionDir.ToUpper();
            }

            landData.IntersectionDir = sIntersectionDir;






            string sIntersectionSuffix = formData.Get("IntersectionSuffix") ?? "";
            sIntersectionSuffix = HttpUtility.UrlDecode(sIntersectionSuffix);

            if (!string.IsNullOrWhiteSpace(sIntersectionSuffix))
            {
                if (sIntersectionSuffix.Length > 4)
                    errors.Add("IntersectionSuffix is invalid.  Max of 4 char.");

                sIntersectionSuffix = sIntersectionSuffix.ToUpper();
            }

            landData.IntersectionSuffix = sIntersectionSuffix;



            string sCensusTract7 = formData.Get("CensusTract7") ?? "";
            sCensusTract7 = HttpUtility.UrlDecode(sCensusTract7);

            if (!string.IsNullOrWhiteSpace(sCensusTract7))
            {
                // Census tract and map coordinates are checked only for length. They are neither
                // numeric-checked nor upper-cased.
                if (sCensusTract7.Length > 7)
                    errors.Add("CensusTract7 is invalid.  Max of 7 chars.");
            }

            landData.CensusTract7 = sCensusTract7;




            string sParcelSplitCode = formData.Get("ParcelSplitCode") ?? "";
            sParcelSplitCode = HttpUtility.UrlDecode(sParcelSplitCode);

            if (!string.IsNullOrWhiteSpace(sParcelSplitCode))
            {
                // ParcelSplitCode allows 4 characters of any kind and is upper-cased after the
                // length test.
                if (sParcelSplitCode.Length > 4)
                    errors.Add("ParcelSplitCode is invalid.  Max of 4 char.");

                sParcelSplitCode = sParcelSplitCode.ToUpper();
            }

            landData.ParcelSplitCode = sParcelSplitCode;







            string sLongitude15 = formData.Get("Longitude15") ?? "";
            sLongitude15 = HttpUtility.UrlDecode(sLongitude15);

            if (!string.IsNullOrWhiteSpace(sLongitude15))
            {
                // IsDecimal is used here, while the 11-character coordinates use IsDecimal2. The
                // error text names 6 decimal places, but no length limit is applied.
                if (!Global.IsDecimal(sLongitude15))
                    errors.Add("Longitude15 is invalid.  Must be decimal with 6 decimal places.");
            }

            landData.Longitude15 = sLongitude15;




            string sLatitude15 = formData.Get("Latitude15") ?? "";
            sLatitude15 = HttpUtility.UrlDecode(sLatitude15);

            if (!string.IsNullOrWhiteSpace(sLatitude15))
            {
                if (!Global.IsDecimal(sLatitude15))
                    errors.Add("Latitude15 is invalid.  Must be decimal with 6 decimal places.");
            }

            // Latitude15 takes the IsDecimal test from Longitude15. With no length limit, any
            // value IsDecimal accepts is stored as posted.
            landData.Latitude15 = sLatitude15;



            string sMapX = formData.Get("MapX") ?? "";
            sMapX = HttpUtility.UrlDecode(sMapX);

            if (!string.IsNullOrWhiteSpace(sMapX))
            {
                // MapX and MapY each take up to 8 characters with no numeric test. A value like
                // "-123.456" fits exactly, while "-1234.567" has 9 characters and fails.
                if (sMapX.Length > 8)
                    errors.Add("MapX is invalid.  Max of 8 chars.");
            }

            landData.MapX = sMapX;



            string sMapY = formData.Get("MapY") ?? "";
            sMapY = HttpUtility.UrlDecode(sMapY);

            if (!string.IsNullOrWhiteSpace(sMapY))
            {
                if (sMapY.Length > 8)
                    errors.Add("MapY is invalid.  Max of 8 chars.");
            }

            landData.MapY = sMapY;




            string sCensusTract11 = formData.Get("CensusTract11") ?? "";
            sCensusTract11 = HttpUtility.UrlDecode(sCensusTract11);

            if (!string.IsNullOrWhiteSpace(sCensusTract11))
            {
                // CensusTract11 is the longer counterpart of CensusTract7: only an 11-character
                // limit is tested, and the case is kept.
                if (sCensusTract11.Length > 11)
                    errors.Add("CensusTract11 is invalid.  Max of 11 chars.");
            }

            landData.CensusTract11 = sCensusTract11;




            string sMiscSeqNo = formData.Get("MiscSeqNo") ?? "";
            sMiscSeqNo = HttpUtility.UrlDecode(sMiscSeqNo);

            if (!string.IsNullOrWhiteSpace(sMiscSeqNo))
            {
                // The sequence number must pass IsDecimal2, the same check used for
                // UndividedInterest.
                if (!Global.IsDecimal2(sMiscSeqNo))
                    errors.Add("MiscSeqNo is invalid.  Must be decimal with 2 decimal places.");
            }

            landData.MiscSeqNo = sMiscSeqNo;




            string sMiscCode = formData.Get("MiscCode") ?? "";
            sMiscCode = HttpUtility.UrlDecode(sMiscCode);

            if (!string.IsNullOrWhiteSpace(sMiscCode))
            {
                // MiscCode and MiscCodeAppl each allow 4 characters and are upper-cased after the
                // length test. A failing value is still stored.
                if (sMiscCode.Length > 4)
                    errors.Add("MiscCode is invalid.  Max of 4 char.");

                sMiscCode = sMiscCode.ToUpper();
            }

            landData.MiscCode = sMiscCode;




            string sMiscCodeAppl = formData.Get("MiscCodeAppl") ?? "";
            sMiscCodeAppl = HttpUtility.UrlDecode(sMiscCodeAppl);

            if (!string.IsNullOrWhiteSpace(sMiscCodeAppl))
            {
                if (sMiscCodeAppl.Length > 4)
                    errors.Add("MiscCodeAppl is invalid.  Max of 4 char.");

                sMiscCodeAppl = sMiscCodeAppl.ToUpper();
            }

            landData.MiscCodeAppl = sMiscCodeAppl;




            string sMiscCodeDesc = formData.Get("MiscCodeDesc") ?? "";
            sMiscCodeDesc = HttpUtility.UrlDecode(sMiscCodeDesc);

            if (!string.IsNullOrWhiteSpace(sMiscCodeDesc))
            {
                // MiscCodeDesc is passed to Truncate with limit 25 and keeps its original case.
                // Longer text adds no error.
                sMiscCodeDesc = Helpers.Truncate(sMiscCodeDesc, 25);
            }

            landData.MiscCodeDesc = sMiscCodeDesc;



            string sUserDefSubCode = formData.Get("UserDefSubCode") ?? "";
            // Trimmed before the length check, so surrounding spaces do not count toward the
            // 6-character limit.
            sUserDefSubCode = HttpUtility.UrlDecode(sUserDefSubCode).Trim();

            // Because of the Trim above, a space-only value arrives here as an empty string. So
            // UserDefSubCode is stored as an empty string rather than as spaces, unlike most
            // fields.
            if (!string.IsNullOrWhiteSpace(sUserDefSubCode))
            {
                if (sUserDefSubCode.Length > 6)
                    errors.Add("UserDefSubCode is invalid.  Max of 6 char.");

                sUserDefSubCode = sUserDefSubCode.ToUpper();
            }

            landData.UserDefSubCode = sUserDefSubCode;


            string sSpecialNote = formData.Get("SpecialNote") ?? "";
            sSpecialNote = HttpUtility.UrlDecode(sSpecialNote);

            // A space-only SpecialNote skips this branch, keeps its spaces in
            // landData.SpecialNote, and leaves SpecialNoteSpecified unassigned here. Example: "
            // yes " becomes "YES" after ToUpper and Trim, and is then passed to Truncate with
            // limit 1.
            if (!string.IsNullOrWhiteSpace(sSpecialNote))
            {
                // Only the first character is kept, after upper-casing and trimming.
                sSpecialNote = Helpers.Truncate(sSpecialNote.ToUpper().Trim(), 1);
                // The Specified flag is set only when a non-blank value was posted. It marks
                // SpecialNote as present, separate from its string value.
                landData.SpecialNoteSpecified = true;
            }

            landData.SpecialNote = sSpecialNote;

            string sDocumentSearch = formData.Get("DocumentSearch") ?? "";
            sDocumentSearch = HttpUtility.UrlDecode(sDocumentSearch);

            if (!string.IsNullOrWhiteSpace(sDocumentSearch))
            {
                // Trimmed and cut to 12 characters without an error. DocumentSearchSpecified is
                // set only in this branch.
                sDocumentSearch = Helpers.Truncate(sDocumentSearch.Trim(), 12);
                // DocumentSearch keeps its original case, unlike SpecialNote. A space-only value
                // skips this branch and is stored with its spaces.
                landData.DocumentSearchSpecified = true;
            }

            landData.DocumentSearch = sDocumentSearch;



            string sMiscInfoText = formData.Get("MiscInfoText") ?? "";
            sMiscInfoText = HttpUtility.UrlDecode(sMiscInfoText);

            if (!string.IsNullOrWhiteSpace(sMiscInfoText))
            {
                // MiscInfoText keeps its original case and is passed to Truncate with limit 40. No
                // error is possible for this field.
                sMiscInfoText = Helpers.Truncate(sMiscInfoText, 40);
            }

            landData.MiscInfoText = sMiscInfoText;



            string sMiscInfoDateMM = formData.Get("MiscInfoDateMM") ?? "";
            sMiscInfoDateMM = HttpUtility.UrlDecode(sMiscInfoDateMM);

            if (!string.IsNullOrWhiteSpace(sMiscInfoDateMM))
            {
                // The 2-digit limit is checked before padding. A single digit such as "7" passes
                // and is then padded to 2.
                if (!Global.IsNumeric(sMiscInfoDateMM) || sMiscInfoDateMM.Length > 2)
                    errors.Add("MiscInfoDateMM is invalid.  Must be numeric.  Max of 2 digits.");


                // Padding also runs on values that failed the check, so the stored value may not
                // be a valid 2-digit number.
                sMiscInfoDateMM = Helpers.FillZero(sMiscInfoDateMM, 2);
            }

            // For a blank or missing month, the empty or space-only text is stored without
            // padding, because FillZero runs only inside the branch.
            landData.MiscInfoDateMM = sMiscInfoDateMM;




            string sMiscInfoDateDD = formData.Get("MiscInfoDateDD") ?? "";
            sMiscInfoDateDD = HttpUtility.UrlDecode(sMiscInfoDateDD);

            if (!string.IsNullOrWhiteSpace(sMiscInfoDateDD))
            {
                // The day, and the year below, follow the month's rule. Each part is tested on its
                // own, and no test combines month, day and year into one date.
                if (!Global.IsNumeric(sMiscInfoDateDD) || sMiscInfoDateDD.Length > 2)
                    errors.Add("MiscInfoDateDD is invalid.  Must be numeric.  Max of 2 digits.");

                sMiscInfoDateDD = Helpers.FillZero(sMiscInfoDateDD, 2);

            }

            landData.MiscInfoDateDD = sMiscInfoDateDD;




            string sMiscInfoDateYY = formData.Get("MiscInfoDateYY") ?? "";
            sMiscInfoDateYY = HttpUtility.UrlDecode(sMiscInfoDateYY);

            if (!string.IsNullOrWhiteSpace(sMiscInfoDateYY))
            {
                if (!Global.IsNumeric(sMiscInfoDateYY) || sMiscInfoDateYY.Length > 2)
                    errors.Add("MiscInfoDateYY is invalid.  Must be numeric.  Max of 2 digits.");

                sMiscInfoDateYY = Helpers.FillZero(sMiscInfoDateYY, 2);

            }

            landData.MiscInfoDateYY = sMiscInfoDateYY;



            string sRecordNo = formData.Get("RecordNo") ?? "";
            sRecordNo = HttpUtility.UrlDecode(sRecordNo).ToUpper();

            if (!string.IsNullOrWhiteSpace(sRecordNo))
            {
                // The 9-digit limit matches LocationID, but RecordNo is not zero-filled.
                if (!Global.IsNumeric(sRecordNo) || sRecordNo.Length > 9)
                    errors.Add("RecordNo is invalid.  Must be numeric.  Max of 9 digits");

            }

            landData.RecordNo = sRecordNo;







            // Every message follows the pattern "<FieldName> ... invalid", so callers can show the
            // list as it is.
            return errors;
        }


        #endregion
    }
}
