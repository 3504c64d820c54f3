/*
 * Handles a form-posted upload of a single meter reading. The action authorizes the request, then
 * checks every form field in turn and collects all problems in one list instead of stopping at the
 * first. Accepted values are reshaped to fixed widths, either zero filled or padded on the right
 * with spaces, so each one matches the width its length check allows. If any message was
 * collected, the action returns one error result and the service is never run. Otherwise the
 * values are copied onto a dynamic service object created for "UTAPI300U", and its Execute result
 * is logged and returned.
 */
namespace FusionServices.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Web;
    using System.Web.Http;
    using System.Net.Http.Formatting;
    using NLog;

    public partial class UtilitiesController : ApiController
    {

        /// <summary>
        /// Post action upload a single meter reading
        /// </summary>
        /// <param name="formData">The meter reading information</param>
        /// <returns>The result of the upload</returns>
        [HttpPost]
        [Route("v3/Naviline/Utilities/UploadMeterRead")]
        public Result PostUploadMeterRead(FormDataCollection formData)
        {
            // The property names assigned near the end, such as AT_AT_csid and UTMTR, are bound
            // only at runtime, so a misspelled name there shows up only when a request actually
            // runs.
            dynamic fileService = null;

                // Create a new fileService request object
                // The usage of the dynamic keyword instructs the C# compiler to bypass any compile - time type
                // checking against the object being used.  Instead, it will do type checking on the fly using the DLR.
                fileService = new FusionService("UTAPI300U", this.Request);

                // Authenticate the request before doing anything else
                FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

                // compile a list of validation errors
                var errorList = new List<string>();

                // customerID validation
                string customerID = (formData.Get("customerId") ?? "").Trim();
                // Trim runs before UrlDecode, so spaces sent as '+' or percent-encoded reappear
                // after decoding and count toward the length checks below.
                customerID = HttpUtility.UrlDecode(customerID);
                if (String.IsNullOrWhiteSpace(customerID))
                {
                    errorList.Add("customerId is required.");
                }
                else
                {
                    // FillZero runs even when this check fails; that does no harm, because any
                    // message in errorList makes the method return before the value is used.
                    if (!Global.IsNumeric(customerID) || (customerID.Length > 9))
                    {
                        errorList.Add("customer ID is invalid.  Must be numeric.  Max length is 9 digits.");
                    }

                    // Zero fill the customer on the Naviline service request
                    customerID = Helpers.FillZero(customerID, 9);
                }

                // locationID validation
                string locationID = (formData.Get("locationId") ?? "").Trim();
                // Follows the same rules as customerId: required, numeric, at most 9 characters,
                // then zero filled to width 9.
                locationID = HttpUtility.UrlDecode(locationID);
                if (String.IsNullOrWhiteSpace(locationID))
                {
                    errorList.Add("locationId is required.");
                }
                else
                {
                    if (!Global.IsNumeric(locationID) || (locationID.Length > 9))
                    {
                        errorList.Add("location ID is invalid.  Must be numeric.  Max length is 9 digits.");
                    }

                    // Zero fill the location ID on the Naviline service request
                    locationID = Helpers.FillZero(locationID, 9);
                }

                // serviceCode validation
                string serviceCode = formData.Get("serviceCode");
                serviceCode = HttpUtility.UrlDecode(serviceCode);
                // This field is neither trimmed nor given an empty default; a missing field stays
                // null through UrlDecode and is caught by IsNullOrWhiteSpace. The value is not
                // padded, so a one-character code is sent as given.
                if (String.IsNullOrWhiteSpace(serviceCode))
                {
                    errorList.Add("serviceCode is required.");
                }
                else if (serviceCode.Length > 2)
                {
                    errorList.Add("serviceCode is invalid.  Max length is 2 characters.");
                }

                // meterNumber validation
                string meterNumber = formData.Get("meterNumber");
                meterNumber = HttpUtility.UrlDecode(meterNumber);
                if (String.IsNullOrWhiteSpace(meterNumber))
                {
                    errorList.Add("miscCode is required.");
                    meterNumber = "";
                }
                else
                {
                    // PadRight only lengthens values, it never cuts them, which is why the
                    // 12-character limit is checked separately; for example "AB12" becomes "AB12"
                    // followed by 8 spaces.
                    if (meterNumber.Length > 12)
                    {
                        errorList.Add("miscCode is invalid.  Max length is 12 digits.");
                    }

                    // Pad the meter number on the Naviline service request
                    meterNumber = meterNumber.PadRight(12);
                }

                // readYear validation
                string readYear = formData.Get("readYear");
                readYear = HttpUtility.UrlDecode(readYear);
                // readYear is optional; an empty or missing value is sent as an empty string, not
                // as a zero-filled year.
                if (String.IsNullOrWhiteSpace(readYear))
                {
                    readYear = "";
                }
                else
                {
                    // At most 2 digits are allowed because the day check below builds a four-digit
                    // year by putting "20" in front of this value.
                    if (!Global.IsNumeric(readYear) || (readYear.Length > 2))
                    {
                        errorList.Add("readYearVal is invalid.  Must be numeric.  Max length is 2 digits.");
                    }

                    // Zero fill the read year on the Naviline service request
                    readYear = Helpers.FillZero(readYear, 2);
                }

                // readMonth validation
                string readMonth = formData.Get("readMonth");
                int monthValue = 0;
                readMonth = HttpUtility.UrlDecode(readMonth);
                // A missing month and the literal "00" both become "00" and leave monthValue at 0,
                // which turns off the day-of-month check. A single "0" parses to 0 and is
                // rejected. A valid month is sent exactly as typed, with no zero fill, so "3"
                // stays "3".
                if (String.IsNullOrWhiteSpace(readMonth) || (readMonth == "00"))
                {
                    readMonth = "00";
                }
                else if (!int.TryParse(readMonth, out monthValue) || (monthValue < 1) || (monthValue > 12))
                {
                    errorList.Add("readMonth is invalid.  Must be between 1 and 12.");
                }

                // readDay validation
                string readDay = formData.Get("readDay");
                // yearValue is only assigned inside the day check's TryParse, which the compiler's
                // definite-assignment rules allow because it is used only after that call
                // succeeds.
                int dayValue, yearValue;
                readDay = HttpUtility.UrlDecode(readDay);
                if (String.IsNullOrWhiteSpace(readDay))
                {
                    readDay = "";
                }
                else if (!int.TryParse(readDay, out dayValue))
                {
                    errorList.Add("readDay is invalid.  Must be a valid day of the month.");
                }
                else if ((dayValue > 0) && (monthValue >= 1) && (monthValue <= 12) && int.TryParse("20" + readYear, out yearValue) && (yearValue <= 9999) && (dayValue > System.DateTime.DaysInMonth(yearValue, monthValue)))
                {
                    // The days-in-month limit applies only when the day is positive, the month is
                    // between 1 and 12, and "20" plus readYear parses to a year no greater than
                    // 9999. That upper limit keeps DaysInMonth from throwing on an over-long year.
                    // Example: year "24", month "2", day "30" gives DaysInMonth(2024, 2) = 29, so
                    // 30 is rejected. With no year, "20" alone parses to year 20, which is a leap
                    // year, so Feb 29 passes.
                    errorList.Add("readDay is invalid.  Must be a valid day of the month.");
                }

                // meterReaderID validation
                string meterReaderid = formData.Get("meterReaderid").Trim();
                meterReaderid = HttpUtility.UrlDecode(meterReaderid);
                if (String.IsNullOrWhiteSpace(meterReaderid))
                {
                    // meterReaderid is required and may be at most 2 characters; it is sent
                    // without padding.
                    errorList.Add("meterReaderid is required.");
                }
                else if (meterReaderid.Length > 2)
                {
                    errorList.Add("meterReader ID is invalid. Max length is 2 characters.");
                }

                // readingComponent validation
                string readingComponent = formData.Get("readingComponent").Trim();
                readingComponent = HttpUtility.UrlDecode(readingComponent);
                if (String.IsNullOrWhiteSpace(readingComponent))
                {
                    errorList.Add("readingComponent is required.");
                }
                else
                {
                    // readingComponent is limited to 4 characters and then padded to exactly 4, so
                    // "KW" is sent as "KW" followed by two spaces.
                    if (readingComponent.Length > 4)
                    {
                        errorList.Add("readingComponent is invalid.  Max length is 4 characters.");
                    }

                    // Pad the reading component on the Naviline service request
                    readingComponent = readingComponent.PadRight(4);
                }

                // readerCommentCode validation
                string readerCommentCode = (formData.Get("readerCommentCode") ?? "").Trim();
                readerCommentCode = HttpUtility.UrlDecode(readerCommentCode);
                // readerCommentCode is optional. The padding below runs even when the value is
                // empty, so an empty code is sent as two spaces.
                if (readerCommentCode.Length > 2)
                {
                    errorList.Add("readerCommentCode is invalid. Max length is 2 characters.");
                }

                // Always pad the reader comment code on the Naviline service request
                readerCommentCode = readerCommentCode.PadRight(2);

                // meterSize validation
                string meterSize = formData.Get("meterSize").Trim();
                meterSize = HttpUtility.UrlDecode(meterSize);
                if (String.IsNullOrWhiteSpace(meterSize))
                {
                    errorList.Add("meterSize is required.");
                }
                else
                {
                    // meterSize is required, limited to 4 characters, and padded with spaces to
                    // width 4, like readingComponent.
                    if (meterSize.Length > 4)
                    {
                        errorList.Add("meterSize is invalid. Max length is 4 characters.");
                    }

                    // Pad the meter size on the Naviline service request
                    meterSize = meterSize.PadRight(4);
                }

                // userID validation
                string userID = formData.Get("userID").Trim();
                userID = HttpUtility.UrlDecode(userID);
                if (String.IsNullOrWhiteSpace(userID))
                {
                    errorList.Add("userID is required.");
                }
                else
                {
                    // userID is required, limited to 10 characters, and padded to width 10, for
                    // example "jdoe" followed by 6 spaces.
                    if (userID.Length > 10)
                    {
                        errorList.Add("userID is invalid. Max length is 10 characters.");
                    }

                    // Pad the user ID on the Naviline service request
                    userID = userID.PadRight(10);
                }

                // meterReading validation
                string meterReading = formData.Get("meterReading").Trim();
                meterReading = HttpUtility.UrlDecode(meterReading);
                if (String.IsNullOrWhiteSpace(meterReading))
                {
                    errorList.Add("meterReading is required.");
                }
                else
                {
                    // The meter reading must be numeric and at most 13 characters, then is zero
                    // filled to width 13.
                    if (!Global.IsNumeric(meterReading) || (meterReading.Length > 13))
                    {
                        errorList.Add("meterReading is invalid.  Must be numeric.  Max length is 13 digits.");
                    }

                    // Zero fill the meter reading on the Naviline service request
                    meterReading = Helpers.FillZero(meterReading, 13);
                }

                // estCode validation
                string estCode = (formData.Get("estCode") ?? "").Trim();
                estCode = HttpUtility.UrlDecode(estCode);
                // estCode is optional, like readerCommentCode. An empty value is padded to a
                // single space, so the service always receives exactly one character when the
                // check passes.
                if (estCode.Length > 1)
                {
                    errorList.Add("estCode is invalid. Max length is 1 character.");
                }

                // Always pad the estimate code on the Naviline service request
                estCode = estCode.PadRight(1);



                // billingPeriod validation
                string billingPeriod = formData.Get("billingPeriod").Trim();
                billingPeriod = HttpUtility.UrlDecode(billingPeriod);
                if (String.IsNullOrWhiteSpace(billingPeriod))
                {
                    errorList.Add("billingPeriod is required.");
                }
                else
                {
                    // billingPeriod is required, must be numeric and at most 5 characters, and is
                    // zero filled to width 5.
                    if (!Global.IsNumeric(billingPeriod) || (billingPeriod.Length > 5))
                    {
                        errorList.Add("billingPeriod is invalid.  Must be numeric.  Max length is 5 digits.");
                    }

                    // Zero fill the billing period on the Naviline service request
                    billingPeriod = Helpers.FillZero(billingPeriod, 5);
                }

                // time validation
                string time = formData.Get("time").Trim();
                time = HttpUtility.UrlDecode(time);
                if (String.IsNullOrWhiteSpace(time))
                {
                    errorList.Add("time is required.");
                }
                else
                {
                    // time is required and must be numeric with at most 6 characters.
                    if (!Global.IsNumeric(time) || (time.Length > 6))
                    {
                        errorList.Add("time is invalid.  Must be numeric.  Max length is 6 digits.");
                    }

                    // Zero fill the time on the Naviline service request
                    time = Helpers.FillZero(time, 1);
                }

                // readType validation
                string readType = formData.Get("readType").Trim();
                readType = HttpUtility.UrlDecode(readType);
                if (String.IsNullOrWhiteSpace(readType))
                {
                    errorList.Add("readTypeVal is required.");
                }
                else if (readType.Length > 1)
                {
                    // readType is required and at most 1 character, so no padding step is needed:
                    // any accepted value is already exactly one character long.
                    errorList.Add("readTypeVal is invalid. Max length is 1 character.");
                }

                // warehouse validation
                string warehouse = (formData.Get("warehouse") ?? "").Trim();
                warehouse = HttpUtility.UrlDecode(warehouse);
                // warehouse is optional, and an empty value is sent as two spaces after the
                // padding below.
                if (warehouse.Length > 2)
                {
                    errorList.Add("warehouseVal is invalid. Max length is 2 character.");
                }

                // Always pad the warehouse on the Naviline service request
                warehouse = warehouse.PadRight(2);

                // serviceSequence validation
                string serviceSequence = formData.Get("serviceSequence").Trim();
                serviceSequence = HttpUtility.UrlDecode(serviceSequence);
                if (String.IsNullOrWhiteSpace(serviceSequence))
                {
                    errorList.Add("service Sequence is required.");
                }
                else
                {
                    // serviceSequence is required, must be numeric and at most 3 characters, and
                    // is zero filled to width 3.
                    if (!Global.IsNumeric(serviceSequence) || (serviceSequence.Length > 3))
                    {
                        errorList.Add("service Sequence is invalid.  Must be numeric.  Max length is 3 digits.");
                    }

                    // Zero fill the Service Sequence on the Naviline service request
                    serviceSequence = Helpers.FillZero(serviceSequence, 3);
                }

                // If there are any validation errors, return the error list
                if (errorList.Count > 0)
                {
                    // All collected messages go back together under code "8888", joined with ", ".
                    // For example, a request missing both customerId and locationId gets
                    // "customerId is required., locationId is required.", and the service object
                    // is never executed.
                    return FusionService.ErrorResult("8888", String.Join(", ", errorList.ToArray()));
                }

                // Service variables
                fileService.AT_AT_csid = customerID;
                // These assignments run only when validation found nothing, so every required
                // value here is non-empty and, where a step above did so, zero filled or padded to
                // its fixed width. readMonth and readDay are passed exactly as received.
                fileService.AT_AT_lcid = locationID;
                fileService.UTSVC = serviceCode;
                fileService.UTMTR = meterNumber;
                fileService.YDATE = readYear;
                fileService.MDATE = readMonth;
                fileService.DDATE = readDay;
                fileService.AT_AT_MRID = meterReaderid;
                fileService.UTRCMP = readingComponent;
                fileService.AT_AT_MRCC = readerCommentCode;
                fileService.UTRMSZ = meterSize;
                fileService.UTUSER = userID;
                fileService.AT_AT_MRDG = meterReading;
                fileService.UTESTC = estCode;
                fileService.AT_AT_AFDT = billingPeriod;
                fileService.AT_AT_TIME = time;
                fileService.RDTP = readType;
                fileService.WHSE = warehouse;
                // serviceSequence is the last property set; Execute is called only after all of
                // them are assigned, and its return value is logged and returned unchanged as the
                // action's Result.
                fileService.AT_AT_SSEQ = serviceSequence;

                // The xService is being called
                var results = fileService.Execute();

                // Log the request/response
                Global.LogInfo(classLogger, this.ControllerContext, results);

            // return the response
            return results;
        }
    }
}
