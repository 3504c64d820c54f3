using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Web;
using System.Web.Http;
using NLog;
using System.Net.Http.Formatting;

namespace FusionServices.Controllers
{
    /// <summary>
    /// Naviline Inspection Web Services
    /// </summary>
    public partial class InspectionController : ApiController
    {
        /// <summary>
        /// Calls the BP Inspector_Lib's NLPGM module to get a list of required inspections.
        /// </summary>
        /// <param name="formData">
        /// Form Data to POST containing:
        /// applicationYear (Required. 2 digits. Cannot be filled by program.),
        /// applicationNumber (Required. 8 digits. Cannot be filled by program.)
        /// startNumber (Optional. 3 digits. Cannot be filled by program.), 
        /// startSequence (Optional. 3 digits. Cannot be filled by program.), 
        /// permitType (Optional. 4 chars max.), 
        /// permitSequence (Optional. 2 digits. Cannot be filled by program.), 
        /// mode (Optional. 1 char. Defaults to "F" if empty.), 
        /// rows (Optional. 4 digits. Defaults to "10" if empty.), 
        /// firstRec (Optional. 4 digits.  Defaults to "0000" if blank.  Program will not fill.), 
        /// lastRec (Optional.  4 digits.  Defaults to the same value in "rows" if blank.  Program will not fill.)
        /// applicationYear and applicationNumber are required.
        /// </param>
        /// <returns>An HTTPRESPONSE with result code, error message and result data (HTTPRESPONSE.data.Result) from the Inspections.
        ///  If successful, data.Result will be an object containing the following key value pairs:
        /// 
        /// Key: errormsg, Value:	[String]	Error message from the program.
        /// Key: mode, Value:	[String]	Mode.
        /// Key: rows, Value: [String]	Number of rows passed in.
        /// Key: totalRecords, Value:	[String]	Number of records returned.
        /// Key: inspections, Value:	[Array]	Array of objects containing the following key value pairs: inspectionkey, a "pipe delimited string" containing the application-year,
        /// application-number, inspection-type, inspection-sequence-number, required, cancelled, completed, failed, overridden, multi-permit indicator, and additional hold indicator.  A "pipe" character is used to delimit
        /// each part of this string.
        /// inspectiondescription — The description of the Inspection Type.
        /// </returns>
        [HttpPost]
        [Route("SearchRequiredInspections")]
        public Result PostSearchRequiredInspections([FromBody] FormDataCollection formData)
        {
            const string programName = "BPAPII67";
            // The program name selects the back-office program this service calls.
            dynamic fusionService = new FusionService(programName, Request);
            // Authorization runs before any input is read, so an unauthorized call never reaches
            // validation or the program.
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());

            List<string> invalid = new List<string>();

            // A missing field reads as an empty string, so the required check below reports it
            // instead of failing on null.
            var applicationYear = formData.Get("applicationYear") ?? "";
            applicationYear = applicationYear.Trim();
            // The value is trimmed before it is URL-decoded, so whitespace produced by decoding,
            // such as "+" becoming a space, is kept and then fails the numeric check.
            applicationYear = HttpUtility.UrlDecode(applicationYear);
            if (string.IsNullOrWhiteSpace(applicationYear))
            {
                invalid.Add("applicationYear is required.");
            }
            else
            {
                // A year longer than two characters is truncated rather than rejected, unlike
                // every other numeric field here.
                if (applicationYear.Length > 2)
                {
                    // Keep only the last two characters, so a four-digit year such as "2019"
                    // becomes "19" before the numeric check.
                    int index = applicationYear.Length;
                    applicationYear = applicationYear.Substring(index - 2, 2);
                }
                if (!Global.IsNumeric(applicationYear))
                {
                    invalid.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                // Padding runs even after the year was found invalid; this is harmless because any
                // entry in invalid stops the call before the program runs.
                applicationYear = Helpers.FillZero(applicationYear, 2);
            }

            var applicationNumber = formData.Get("applicationNumber") ?? "";
            applicationNumber = applicationNumber.Trim();
            applicationNumber = HttpUtility.UrlDecode(applicationNumber);
            if (string.IsNullOrWhiteSpace(applicationNumber))
            {
                invalid.Add("applicationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(applicationNumber) || applicationNumber.Length > 8)
                {
                    invalid.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }

                applicationNumber = Helpers.FillZero(applicationNumber, 8);
            }

            // startNumber, startSequence, permitSequence, mode, rows, firstRec and lastRec are not
            // trimmed, so surrounding spaces count toward their length and numeric checks.
            var startNumber = formData.Get("startNumber") ?? "";
            startNumber = HttpUtility.UrlDecode(startNumber);
            // An omitted optional numeric field stays empty and is passed on unpadded; it is
            // padded only when a value is given.
            if (!string.IsNullOrWhiteSpace(startNumber))
            {
                if (!Global.IsNumeric(startNumber) || startNumber.Length > 3)
                {
                    invalid.Add("startNumber is invalid.  Must be numeric.  Max length is 3 digits.");
                }

                startNumber = Helpers.FillZero(startNumber, 3);
            }

            var startSequence = formData.Get("startSequence") ?? "";
            startSequence = HttpUtility.UrlDecode(startSequence);
            if (!string.IsNullOrWhiteSpace(startSequence))
            {
                if (!Global.IsNumeric(startSequence) || startSequence.Length > 3)
                {
                    invalid.Add("startSequence is invalid.  Must be numeric.  Max length is 3 digits.");
                }

                startSequence = Helpers.FillZero(startSequence, 3);
            }

            var permitType = formData.Get("permitType") ?? "";
            permitType = permitType.Trim();
            permitType = HttpUtility.UrlDecode(permitType);
            // permitType is only length-checked, not padded, so a shorter value goes through at
            // its own length.
            if (!string.IsNullOrWhiteSpace(permitType) && permitType.Length > 4)
            {
                invalid.Add("permitType is invalid.  Max length is 4 chars.");
            }

            var permitSequence = formData.Get("permitSequence") ?? "";
            permitSequence = HttpUtility.UrlDecode(permitSequence);
            if (!string.IsNullOrWhiteSpace(permitSequence))
            {
                if (!Global.IsNumeric(permitSequence) || permitSequence.Length > 2)
                {
                    invalid.Add("permitSequence is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                permitSequence = Helpers.FillZero(permitSequence, 2);
            }

            var mode = formData.Get("mode") ?? "";
            mode = HttpUtility.UrlDecode(mode);
            if (string.IsNullOrWhiteSpace(mode))
            {
                // An empty mode falls back to "F"; any single character is accepted as given.
                mode = "F";
            }
            else if (mode.Length > 1)
            {
                invalid.Add("mode is invalid.  Max length is 1 char.");
            }

            var rows = formData.Get("rows") ?? "";
            rows = HttpUtility.UrlDecode(rows);
            if (string.IsNullOrWhiteSpace(rows))
            {
                // The default rows value is not padded to four digits, and a supplied rows value
                // is never padded either.
                rows = "10";
            }
            else if (!Global.IsNumeric(rows) || rows.Length > 4)
            {
                invalid.Add("rows is invalid.  Must be numeric. Max length is 4 digits.");
            }

            var firstRec = formData.Get("firstRec") ?? "";
            firstRec = HttpUtility.UrlDecode(firstRec);
            if (string.IsNullOrWhiteSpace(firstRec))
            {
                firstRec = "0000";
            }
            else
            {
                if (!Global.IsNumeric(firstRec) || firstRec.Length > 4)
                {
                    invalid.Add("firstRec is invalid.  Must be numeric. Max length is 4 digits.");
                }

                firstRec = Helpers.FillZero(firstRec, 4);
            }

            var lastRec = formData.Get("lastRec") ?? "";
            lastRec = HttpUtility.UrlDecode(lastRec);
            if (string.IsNullOrWhiteSpace(lastRec))
            {
                // lastRec takes the rows value as it stands, so it is only zero-padded when rows
                // was supplied in full, and a defaulted rows gives "10", not "0010".
                lastRec = rows;
            }
            else
            {
                if (!Global.IsNumeric(lastRec) || lastRec.Length > 4)
                {
                    invalid.Add("lastRec is invalid.  Must be numeric. Max length is 4 digits.");
                }

                lastRec = Helpers.FillZero(lastRec, 4);
            }

            // All field errors are gathered first and returned together as one comma-separated
            // message under code "8888", so the caller sees every bad field at once.
            if (invalid.Count > 0)
            {
                string errMsg = string.Join(", ", invalid.ToArray());
                return FusionService.ErrorResult("8888", errMsg);
            }

            // These names are the program's parameter names; each padded value is assigned to its
            // matching one.
            fusionService.APPYER = applicationYear;
            fusionService.APPNBR = applicationNumber;
            fusionService.STR_HASH = startNumber;
            fusionService.STRS = startSequence;
            fusionService.PMTTYP = permitType;
            fusionService.PMTSEQ = permitSequence;
            fusionService.MODE = mode;
            fusionService.ROWS = rows;
            fusionService.FTSRCD = firstRec;
            fusionService.LSTRCD = lastRec;

            var results = fusionService.Execute();

            // The program's result is logged and then returned to the caller unchanged.
            Global.LogInfo(classLogger, ControllerContext, results);

            return results;
        }
    }
}
