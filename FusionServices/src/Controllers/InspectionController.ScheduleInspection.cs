/*
 * Validates and normalizes the form fields of a request to schedule an inspection, then passes
 * them to a FusionService call. Each field is read, URL-decoded and checked in turn, and every
 * problem is added to one error list rather than stopping at the first. If any check fails,
 * nothing is sent and all messages come back together in one error result. Otherwise the cleaned
 * values are set as named parameters on the dynamic service object and run, and the returned
 * parameters are logged and sent back as the response.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class InspectionController : ApiController
    {

        [HttpPost]
        [Route("ScheduleInspection")]
        public Result PostScheduleInspection([FromBody] FormDataCollection formData)
        {
            // The service object is dynamic, so the parameter names set near the end are bound
            // only at runtime. It is built before the authorization check runs.
            dynamic fusionService = new FusionService("BPAPII52", base.Request);
            FusionService.Authorize(base.Request, System.Reflection.MethodInfo.GetCurrentMethod());

            // Every validation failure below is collected here, so the caller sees all bad fields
            // in one response.
            List<string> errors = new List<string>();

            // Strip off any leading 20xx or 19xx from application year before checking length
            string applicationYear = formData.Get("applicationYear") ?? "";
            // The ?? "" above keeps Trim from failing when the field is missing. Only this field
            // and permitType are trimmed before decoding.
            applicationYear = HttpUtility.UrlDecode(applicationYear.Trim());

            if (string.IsNullOrWhiteSpace(applicationYear))
            {
                errors.Add("applicationYear is required.");
            }
            else
            {
                if (applicationYear.Length > 2)
                {
                    int length = applicationYear.Length;
                    // The last two characters are kept whatever the length, so "2023" becomes "23"
                    // and "123" also becomes "23".
                    applicationYear = applicationYear.Substring(length - 2, 2);
                }
                if (!Global.IsNumeric(applicationYear))
                {
                    errors.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // The value is filled to width 2 even after an error is recorded, but the early
                // return below stops it from being used.
                applicationYear = Helpers.FillZero(applicationYear, 2);
            }

            string applicationNumber = formData.Get("applicationNumber") ?? "";
            applicationNumber = HttpUtility.UrlDecode(applicationNumber);

            if (string.IsNullOrWhiteSpace(applicationNumber))
            {
                errors.Add("applicationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(applicationNumber) || applicationNumber.Length > 8)
                {
                    errors.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                // Unlike applicationYear, a value longer than 8 digits is rejected rather than cut
                // down.
                applicationNumber = Helpers.FillZero(applicationNumber, 8);
            }

            string startNumber = formData.Get("startNumber") ?? "";
            if (string.IsNullOrWhiteSpace(startNumber))
            {
                // structureNumber is used only when startNumber is blank or missing, so
                // startNumber wins when both are sent.
                startNumber = formData.Get("structureNumber") ?? "";
            }
            startNumber = HttpUtility.UrlDecode(startNumber);

            if (string.IsNullOrWhiteSpace(startNumber))
            {
                errors.Add("startNumber is required.");
            }
            else if (!Global.IsNumeric(startNumber) || startNumber.Length > 3)
            {
                // This value is checked but not filled to a fixed width, unlike applicationNumber
                // and permitSequence.
                errors.Add("startNumber is invalid.  Must be numeric.  Max length is 3 digits.");
            }


            string startSequence = formData.Get("startSequence") ?? "";
            if (string.IsNullOrWhiteSpace(startSequence))
            {
                // This falls back to structureSequence the same way startNumber falls back to
                // structureNumber.
                startSequence = formData.Get("structureSequence") ?? "";
            }
            startSequence = HttpUtility.UrlDecode(startSequence);

            if (string.IsNullOrWhiteSpace(startSequence))
            {
                errors.Add("startSequence is required.");
            }
            else if (!Global.IsNumeric(startSequence) || startSequence.Length > 3)
            {
                errors.Add("startSequence is invalid.  Must be numeric.  Max length is 3 digits.");
            }


            string permitType = formData.Get("permitType") ?? "";
            permitType = HttpUtility.UrlDecode(permitType.Trim());

            if (string.IsNullOrWhiteSpace(permitType))
            {
                errors.Add("permitType is required.");
            }
            else
            {
                if (permitType.Length > 4)
                {
                    errors.Add("permitType is invalid.  Max length is 4 chars.");
                }
                // The value is uppercased even when it is too long. That is harmless because any
                // error stops the request before it is sent.
                permitType = permitType.ToUpper();
            }

            string permitSequence = formData.Get("permitSequence") ?? "";
            permitSequence = HttpUtility.UrlDecode(permitSequence);

            if (string.IsNullOrWhiteSpace(permitSequence))
            {
                errors.Add("permitSequence is required.");
            }
            else
            {
                if (!Global.IsNumeric(permitSequence) || permitSequence.Length > 2)
                {
                    errors.Add("permitSequence is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                permitSequence = Helpers.FillZero(permitSequence, 2);
            }

            string inspectionCode = formData.Get("inspectionCode") ?? "";
            inspectionCode = HttpUtility.UrlDecode(inspectionCode);

            if (string.IsNullOrWhiteSpace(inspectionCode))
            {
                errors.Add("inspectionCode is required.");
            }
            else
            {
                if (inspectionCode.Length > 4)
                {
                    errors.Add("inspectionCode is invalid.  Max length is 4 chars.");
                }
                inspectionCode = inspectionCode.ToUpper();
            }

            string inspectionText = formData.Get("inspectionText") ?? "";
            inspectionText = HttpUtility.UrlDecode(inspectionText);

            if (string.IsNullOrWhiteSpace(inspectionText))
            {
                // inspectionText is optional. A missing or all-whitespace value is sent as an
                // empty string, and a longer one is cut to 6000 characters instead of being
                // rejected.
                inspectionText = "";
            }
            else
            {
                // Max length per Naviline's database definition is 6000 chars
                inspectionText = Helpers.Truncate(inspectionText, 6000);
            }

            string inspectorID = formData.Get("inspectorID") ?? "";
            inspectorID = HttpUtility.UrlDecode(inspectorID);

            // inspectorID is optional. A blank value passes through as it is and is not
            // uppercased.
            if (!string.IsNullOrWhiteSpace(inspectorID))
            {
                if (inspectorID.Length > 6)
                {
                    errors.Add("inspectorID is invalid.  Max length is 6 chars.");
                }
                inspectorID = inspectorID.ToUpper();
            }

            string inspectionDate = formData.Get("inspectionDate") ?? "";
            inspectionDate = HttpUtility.UrlDecode(inspectionDate);

            if (string.IsNullOrWhiteSpace(inspectionDate))
            {
                // With no date given, today's date is used in two-digit month, day and year form,
                // the same form Global.IsValidMMddyy checks for when a date is supplied.
                inspectionDate = DateTime.Now.ToString("MMddyy");
            }
            else if (!Global.IsValidMMddyy(inspectionDate) || inspectionDate.Length > 6)
            {
                errors.Add("inspectionDate is invalid.  Must be yyMMdd.  Max length is 6 digits.");
            }

            string inspectionRequired = formData.Get("inspectionRequired") ?? "";
            inspectionRequired = HttpUtility.UrlDecode(inspectionRequired);

            if (string.IsNullOrWhiteSpace(inspectionRequired))
            {
                // inspectionRequired defaults to "1" when absent. Any single character is
                // accepted.
                inspectionRequired = "1";
            }
            else if (inspectionRequired.Length > 1)
            {
                errors.Add("inspectionRequired is invalid.  Max length is 1 chars.");
            }

            if (errors.Count > 0)
            {
                // All collected messages are joined with ", " into one result, and the service is
                // never run.
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            // These assignments happen only after every check has passed, so only validated and
            // normalized values reach the service call.
            fusionService.APPYER = applicationYear;
            fusionService.APPNBR = applicationNumber;
            fusionService.PMTYP = permitType;
            fusionService.PMSEQ = permitSequence;
            fusionService.STNO = startNumber;
            fusionService.STSEQ = startSequence;
            fusionService.CODE = inspectionCode;
            fusionService.TEXT = inspectionText;
            fusionService.ID = inspectorID;
            fusionService.IDATE = inspectionDate;
            fusionService.REQD = inspectionRequired;

            // The dynamic result is returned as this method's Result, which is converted at
            // runtime.
            dynamic returnParms = fusionService.ExecuteReturnParms();
            Global.LogInfo(classLogger, ControllerContext, returnParms);
            return returnParms;
        }
    }
}
