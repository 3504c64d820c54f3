/*
 * Takes a posted form describing a business officer (action, control number, change date and time,
 * names, address, zip, phone, record number), URL-decodes and trims each field, then validates and
 * normalizes it. Problems go into one list rather than stopping at the first, so a caller sees
 * every bad field at once. If the list is not empty, a single error result with code "8888" is
 * returned. Otherwise the cleaned values are assigned to fields on a dynamic FusionService created
 * for "OLAPII12", which is executed, and its response is logged and returned.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Claims;
using System.Security.Principal;
using System.Web.Http;
using static FusionServices.Global;

using IBM.Data.DB2.iSeries;
using System.Net.Http.Formatting;
using System.Web;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {

        /// <summary>
        /// Every field comes from the form body. Missing keys are treated as empty strings, so the
        /// checks below only ever see non-null values.
        /// </summary>
        [HttpPost]
        [Route("UpdateBusinessOfficers")]
        public Result PostUpdateBusinessOfficers([FromBody]FormDataCollection formData)
        {
            // Because db is dynamic, the field assignments and Execute further down are bound at
            // run time, so a misspelled field name still compiles.
            dynamic db = new FusionService("OLAPII12", Request);
            // Authorization is called before any form value is read.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Each check adds its message here and keeps going; nothing reaches the service unless
            // this list is still empty at the end.
            List<string> errors = new List<string>();


            // Fields in AFLHST - historic file for field history by tracking field
            // ACTION (Action)
            // A=Add to OLAPII - always do OLAP
            // D=Delete from OLAPII - OLASWV and OLAOAA first
            // C=Change in OLAPII - OLASWV and OLAOAA first
            // recordNumber - belongs on OLASWV and OLAOAA

            string Action = formData.Get("action") ?? "";
            Action = HttpUtility.UrlDecode(Action).Trim();
            if (string.IsNullOrWhiteSpace(Action))
            {
                // A blank action is treated as a change.
                Action = "C";
            }
            else 
            {
                // An over-long action is recorded as an error but still uppercased and used by the
                // required-field checks below until the error list is tested.
                if (Action.Length > 1)
                {
                    errors.Add("action is invalid.  Max length is 1 char");
                }

                // Uppercasing means "d" counts as "D" in the later comparisons that waive required
                // fields for deletes.
                Action = Action.ToUpper();
            }

            string ControlNumber = formData.Get("controlNumber") ?? "";
            ControlNumber = HttpUtility.UrlDecode(ControlNumber).Trim();
            if (string.IsNullOrWhiteSpace(ControlNumber))
            {
                errors.Add("controlNumber is required.");
            }
            else
            {
                // The control number must be all digits and at most seven characters. FillZero is
                // still applied when this check fails, because only the error list decides whether
                // the request proceeds.
                if (!IsNumeric(ControlNumber) || (ControlNumber.Length > 7))
                {
                    errors.Add("controlNumber is invalid.  Must be numeric.  Max length is 7 digits.");
                }

                ControlNumber = Helpers.FillZero(ControlNumber, 7);
            }

            string ChangeDate = formData.Get("changeDate") ?? "";
            ChangeDate = HttpUtility.UrlDecode(ChangeDate).Trim();
            if (string.IsNullOrWhiteSpace(ChangeDate))
            {
                // A blank date becomes today's date as two-digit month, day and year.
                ChangeDate = DateTime.Now.ToString("MMddyy");
            }
            else 
            {
                if (!IsValidMMddyy(ChangeDate) || (ChangeDate.Length > 6))
                {
                    errors.Add("changeDate is invalid.  Must be valid date in MMddyy format");
                }
            }

            string ChangeTime = formData.Get("changeTime") ?? "";
            ChangeTime = HttpUtility.UrlDecode(ChangeTime).Trim();
            if (string.IsNullOrWhiteSpace(ChangeTime))
            {
                // A blank time becomes the current time on the 24-hour clock, as two-digit hour,
                // minute and second.
                ChangeTime = DateTime.Now.ToString("HHmmss");
            }
            else 
            {
                if (!IsValidHHmmss(ChangeTime) || (ChangeTime.Length > 8))
                {
                    errors.Add("changeTimeVal is invalid.  Must be valid date in HHmmss format");
                }
            }

            string BusinessName = formData.Get("businessName") ?? "";
            BusinessName = HttpUtility.UrlDecode(BusinessName).Trim();
            if (string.IsNullOrWhiteSpace(BusinessName))
            {
                BusinessName = "";
            }
            else 
            {
                // Free-text fields are not rejected for length. They are cut to fixed widths: 50
                // here, 20 for title, 30 for each address line and 40 for city/state/zip.
                BusinessName = Helpers.Truncate(BusinessName, 50);
            }

            string Title = formData.Get("title") ?? "";
            Title = HttpUtility.UrlDecode(Title).Trim();
            if (string.IsNullOrWhiteSpace(Title))
            {
                Title = "";
            }
            else 
            {
                Title = Helpers.Truncate(Title, 20);
            }

            string Name = formData.Get("name") ?? "";
            Name = HttpUtility.UrlDecode(Name).Trim();
            if (string.IsNullOrWhiteSpace(Name))
            {
                // Name, addressLine1, zipCode and phone are required for every action except "D",
                // so a delete needs only the identifying numbers.
                if ("D" != Action)
                {
                    errors.Add("name is required.");
                }
            }
            else 
            {
                Name = Helpers.Truncate(Name, 50);
            }

            string AddressLine1 = formData.Get("addressLine1") ?? "";
            AddressLine1 = HttpUtility.UrlDecode(AddressLine1).Trim();
            if (string.IsNullOrWhiteSpace(AddressLine1))
            {
                if ("D" != Action)
                {
                    errors.Add("addressLine1 is required.");
                }
            }
            else 
            {
                AddressLine1 = Helpers.Truncate(AddressLine1, 30);
            }

            string AddressLine2 = formData.Get("addressLine2") ?? "";
            AddressLine2 = HttpUtility.UrlDecode(AddressLine2).Trim();
            if (string.IsNullOrWhiteSpace(AddressLine2))
            {
                AddressLine2 = "";
            }
            else 
            {
                AddressLine2 = Helpers.Truncate(AddressLine2, 30);
            }

            string AddressLine3 = formData.Get("addressLine3") ?? "";
            AddressLine3 = HttpUtility.UrlDecode(AddressLine3).Trim();
            if (string.IsNullOrWhiteSpace(AddressLine3))
            {
                AddressLine3 = "";
            }
            else 
            {
                AddressLine3 = Helpers.Truncate(AddressLine3, 30);
            }

            string CityStateZip = formData.Get("citySTZip") ?? "";
            CityStateZip = HttpUtility.UrlDecode(CityStateZip).Trim();
            if (string.IsNullOrWhiteSpace(CityStateZip))
            {
                CityStateZip = "";
            }
            else 
            {
                CityStateZip = Helpers.Truncate(CityStateZip, 40);
            }

            string ZipCode = formData.Get("zipCode") ?? "";
            ZipCode = HttpUtility.UrlDecode(ZipCode).Trim();
            if (string.IsNullOrWhiteSpace(ZipCode))
            {
                if ("D" != Action)
                {
                    errors.Add("zipCode is required.");
                }
            }
            else 
            {
                if (ZipCode.Length > 9)
                {
                    errors.Add("zipCode is invalid.  Max length is 9 char");
                }

                // This relies on citySTZip having been read above. A zip with no city/state/zip
                // text fills both fields with the zip.
                if ("" == CityStateZip)
                {
                    CityStateZip = ZipCode; //Default to zip code when no textual city/state/zip is provided.
                }
            }

            string DeliveryPoint = formData.Get("deliveryPoint") ?? "";
            DeliveryPoint = HttpUtility.UrlDecode(DeliveryPoint).Trim();
            if (string.IsNullOrWhiteSpace(DeliveryPoint))
            {
                DeliveryPoint = "";
            }
            else 
            {
                // A delivery point is optional, but if given it must be numeric and at most three
                // characters.
                if (!IsNumeric(DeliveryPoint) || (DeliveryPoint.Length > 3))
                {
                    errors.Add("deliveryPoint is invalid.  Max length is 3 digits");
                }

                DeliveryPoint = DeliveryPoint.ToUpper();
            }

            string AreaCode = formData.Get("areaCode") ?? "";
            // The area code supplied here can be replaced below when the phone holds ten digits.
            AreaCode = HttpUtility.UrlDecode(AreaCode);
            if (!String.IsNullOrEmpty(AreaCode))
            {
                if (!IsNumeric(AreaCode))
                {
                    errors.Add("areaCode must be numeric");
                }
                AreaCode = Helpers.Truncate(AreaCode, 3);
            }

            string Phone = formData.Get("phone") ?? "";
            Phone = HttpUtility.UrlDecode(Phone).Trim();
            if (string.IsNullOrWhiteSpace(Phone))
            {
                if ("D" != Action)
                {
                    errors.Add("phone is required");
                }
            }
            else
            {
                // Dashes, parentheses and spaces are removed before the numeric check. For
                // example, "(555) 123-4567" becomes "5551234567".
                Phone = Phone.Replace("-", "");
                Phone = Phone.Replace("(", "");
                Phone = Phone.Replace(")", "");
                Phone = Phone.Replace(" ", "");
                if (!IsNumeric(Phone))
                {
                    errors.Add("phone must be numeric");
                }
                // A ten-digit phone is split and overrides any areaCode field. "5551234567" gives
                // area code "555" and phone "1234567". Other lengths keep the area code as given
                // and are cut to seven characters below.
                if (Phone.Length == 10)
                {
                    AreaCode = Phone.Substring(0, 3);
                    Phone = Phone.Substring(3, 7);
                }

                Phone = Helpers.Truncate(Phone, 7);
            }

            string InputRecordNumber = formData.Get("recordNumber") ?? "";
            InputRecordNumber = HttpUtility.UrlDecode(InputRecordNumber).Trim();
            if (string.IsNullOrWhiteSpace(InputRecordNumber))
            {
                // A blank record number becomes fourteen characters of zero padding. That padded
                // zero is what the add-versus-change rule below tests.
                InputRecordNumber = "0";
                InputRecordNumber = Helpers.FillZero(InputRecordNumber, 14);
            }
            else 
            {
                if (!IsNumeric(InputRecordNumber) || (InputRecordNumber.Length > 14))
                {
                    errors.Add("recordNumber is invalid.  Max length is 14 digits");
                }

                InputRecordNumber = Helpers.FillZero(InputRecordNumber, 14);
            }

            long RecordNumberValue;
            // For any action other than "A", the record number must parse to a value above zero.
            // Fourteen digits always fit in a long. A non-numeric value fails TryParse and skips
            // this message, but it was already reported above.
            if (("A" != Action) && long.TryParse(InputRecordNumber, out RecordNumberValue) && (RecordNumberValue <= 0))
            {
                errors.Add("recordNumber is required when Changing or Deleting a record.");
            }

            if (0 < errors.Count)
            {
                // All collected messages are joined with ", " into one error result, and the
                // service is never executed.
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // The function code is fixed to "U" for every request through this endpoint. The
            // action value carries the add, change or delete choice.
            db.FUNCT = "U";
            db.ACTION = Action;
            db.CTLNO = ControlNumber;
            db.CHGDAT = ChangeDate;
            db.CHGTIM = ChangeTime;
            db.BUSNAM = BusinessName;
            db.OLTITL = Title;
            db.OLNAME = Name;
            db.OLPAD1 = AddressLine1;
            db.OLPAD2 = AddressLine2;
            db.OLPAD3 = AddressLine3;
            db.OLPCSZ = CityStateZip;
            db.OLPZIP = ZipCode;
            db.OLPDLV = DeliveryPoint;
            db.AREAC = AreaCode;
            db.PHONE = Phone;

            // The record number is sent in its zero-padded fourteen-character form.
            db.DBRN = InputRecordNumber;

            //IMPORTANT: AFLOL15 uses the Input recordNumber only to know if an OLAPII record mapped to or not.
            // If the input recordnumber is zero (0) and A=Add, then a new OLAPII will be created for this business

            dynamic Response = db.Execute();
            // The service response is logged before being returned unchanged to the caller.
            Global.LogInfo(classLogger, ControllerContext, Response);
            return Response;
        }
    }
}
