/*
 * Exposes two GET actions that take key segments from the route, validate and normalize them, and
 * pass them to a backend call through a dynamic FusionService request. Each action builds the
 * request with its own program identifier and calls FusionService.Authorize with the current
 * method. It then checks every segment in turn, collecting messages in a list rather than stopping
 * at the first. If any message was collected, the joined messages come back as one error Result
 * and the request is never executed. Otherwise the normalized values are assigned to request
 * fields, Execute runs, and its result is logged and returned. The second action uses the first
 * six segments of the first and omits inspection type and sequence.
 */
using NLog;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class InspectionController : ApiController
    {
        /// <summary>
        /// Looks up one inspection keyed by eight route segments, all required, and returns the
        /// Result produced by Execute.
        /// </summary>
        [HttpGet]
        [Route("GetInspectionDetails/{applicationYear}/{applicationNumber}/{startNumber}/{startSequence}/{permitType}/{permitSequence}/{inspectionType}/{inspectionSequence}")]
        public Result GetInspectionDetails(string applicationYear, string applicationNumber, string startNumber, string startSequence, string permitType, string permitSequence, string inspectionType, string inspectionSequence)
        {
            // The request is created before authorization and validation, but its fields are set
            // only after every check passes.
            dynamic request = new FusionService("BPAPII44", Request);

            // Receives this action's MethodBase through reflection; it runs before any route value
            // is examined.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Each failing check appends here instead of returning, so a caller with several bad
            // segments gets all messages in one response.
            List<string> errors = new List<string>();

            // application year
            var appyerstr = applicationYear.Trim();
            // Only the year is trimmed, and trimming happens before decoding, so a space encoded
            // as %20 at either end remains in the decoded text.
            appyerstr = HttpUtility.UrlDecode(appyerstr);
            // Blank after decoding counts as missing; for example a segment of "+" decodes to a
            // single space and is reported as required.
            if (string.IsNullOrWhiteSpace(appyerstr))
            {
                errors.Add("applicationYear is required.");
            }
            else
            {
                if (appyerstr.Length > 2)
                {
                    // Longer years keep only their last two characters: "2024" has length 4, so
                    // Substring(2, 2) yields "24".
                    var pos = appyerstr.Length;
                    appyerstr = appyerstr.Substring(pos - 2, 2);
                }

                // The numeric test runs on the shortened value, so only the final two characters
                // are checked.
                if (!Global.IsNumeric(appyerstr))
                    errors.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");

                // FillZero runs even after a failed check, but the value is used only when the
                // error list stays empty.
                appyerstr = Helpers.FillZero(appyerstr, 2);
            }

            // application number
            var appnbrstr = applicationNumber;
            appnbrstr = HttpUtility.UrlDecode(appnbrstr);
            if (string.IsNullOrWhiteSpace(appnbrstr))
            {
                errors.Add("applicationNumber is required.");
            }
            else
            {
                // Length is tested on the decoded text before FillZero, so over eight characters
                // is rejected rather than shortened as the year is.
                if (!Global.IsNumeric(appnbrstr) || appnbrstr.Length > 8)
                    errors.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");

                appnbrstr = Helpers.FillZero(appnbrstr, 8);
            }

            // start number
            var stnostr = startNumber;
            stnostr = HttpUtility.UrlDecode(stnostr);
            // Unlike the other numeric fields in this action, start number and start sequence
            // reach FillZero only in the final else branch, so only values that passed both checks
            // are changed.
            if (string.IsNullOrWhiteSpace(stnostr))
                errors.Add("startNumber is required.");
            else if (!Global.IsNumeric(stnostr) || stnostr.Length > 3)
                errors.Add("startNumber is invalid.  Must be numeric.  Max length is 3 digits.");
            else
                stnostr = Helpers.FillZero(stnostr, 3);

            // start sequence
            var stseqstr = startSequence;
            stseqstr = HttpUtility.UrlDecode(stseqstr);
            if (string.IsNullOrWhiteSpace(stseqstr))
                errors.Add("startSequence is required.");
            else if (!Global.IsNumeric(stseqstr) || stseqstr.Length > 3)
                errors.Add("startSequence is invalid.  Must be numeric.  Max length is 3 digits.");
            else
                stseqstr = Helpers.FillZero(stseqstr, 3);

            // permit type
            var pmtypstr = permitType;
            pmtypstr = HttpUtility.UrlDecode(pmtypstr);
            // Permit type is checked only for presence and a length of at most four characters; no
            // numeric test is applied.
            if (string.IsNullOrWhiteSpace(pmtypstr))
            {
                errors.Add("permitType is required.");
            }
            else if (pmtypstr.Length > 4)
            {
                errors.Add("permitType is invalid.  Must be numeric.  Max length is 4 char.");
            }
            // ToUpper sits outside the if/else, so the value is upper-cased whether or not it
            // passed, e.g. "ab" becomes "AB".
            pmtypstr = pmtypstr.ToUpper();

            // permit sequence
            var pmseqstr = permitSequence;
            pmseqstr = HttpUtility.UrlDecode(pmseqstr);
            if (string.IsNullOrWhiteSpace(pmseqstr))
            {
                errors.Add("permitSequence is required.");
            }
            else
            {
                if (!Global.IsNumeric(pmseqstr) || pmseqstr.Length > 2)
                    errors.Add("permitSequence is invalid.  Must be numeric.  Max length is 2 digits.");

                pmseqstr = Helpers.FillZero(pmseqstr, 2);
            }

            // inspection type
            var ityp = inspectionType;
            ityp = HttpUtility.UrlDecode(ityp);
            if (string.IsNullOrWhiteSpace(ityp))
            {
                errors.Add("inspectionType is required.");
            }
            else
            {
                // Inspection type is upper-cased before its length test; only presence and a
                // maximum of four characters are checked.
                ityp = ityp.ToUpper();
                if (ityp.Length > 4)
                    errors.Add("inspectionType is invalid.  Must be numeric.  Max length is 4 char.");
            }

            // inspection sequence
            var iseq = inspectionSequence;
            iseq = HttpUtility.UrlDecode(iseq);
            if (string.IsNullOrWhiteSpace(iseq))
            {
                errors.Add("inspectionSequence is required.");
            }
            else
            {
                // Inspection sequence must be numeric and at most four characters; FillZero is
                // then given width 4.
                if (!Global.IsNumeric(iseq) || iseq.Length > 4)
                    errors.Add("inspectionSequence is invalid.  Must be numeric.  Max length is 4 digit.");

                iseq = Helpers.FillZero(iseq, 4);
            }

            // Any collected error stops the action here, so Execute never runs with partial input;
            // messages are joined with ", " into one string under code "8888".
            if (errors.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));

            // The dynamic request's field names are not checked by the compiler, so each name must
            // match what Execute reads.
            request.APPYER = appyerstr;
            request.APPNBR = appnbrstr;
            request.STNO = stnostr;
            request.STSEQ = stseqstr;
            request.PMTYP = pmtypstr;
            request.PMSEQ = pmseqstr;
            request.ITYP = ityp;
            request.ISEQ = iseq;
            // The Execute result is logged and then returned unchanged to the caller.
            var model = request.Execute();
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, model);

            return model;
        }

        // GET: NextRequiredInspection
        /// <summary>
        /// Return next required application/permit details.
        /// </summary>
        /// <param name="applicationYear"></param>
        /// <param name="applicationNumber"></param>
        /// <param name="startNumber"></param>
        /// <param name="startSequence"></param>
        /// <param name="permitType"></param>
        /// <param name="permitSequence"></param>
        /// <returns>Result object</returns>
        [HttpGet]
        [Route("NextRequiredInspection/{applicationYear}/{applicationNumber}/{startNumber}/{startSequence}/{permitType}/{permitSequence}")]
        public Result GetNextRequiredInspection(string applicationYear, string applicationNumber, string startNumber, string startSequence, string permitType, string permitSequence)
        {

            // Uses a different program identifier from GetInspectionDetails but follows the same
            // authorize, validate, assign and execute sequence with six segments.
            dynamic request = new FusionService("BPAPII49", Request);

            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            List<string> errors = new List<string>();

            //application year
            var appyerstr = applicationYear.Trim();
            appyerstr = HttpUtility.UrlDecode(appyerstr);
            if (string.IsNullOrWhiteSpace(appyerstr))
            {
                errors.Add("applicationYear is required.");
            }
            else
            {
                // Same year rule as above: "2024" keeps "24", while a one-character year such as
                // "7" is left for FillZero with width 2.
                if (appyerstr.Length > 2)
                {
                    var pos = appyerstr.Length;
                    appyerstr = appyerstr.Substring(pos - 2, 2);
                }

                if (!Global.IsNumeric(appyerstr))
                    errors.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");

                appyerstr = Helpers.FillZero(appyerstr, 2);
            }

            // application number
            var appnbrstr = applicationNumber;
            appnbrstr = HttpUtility.UrlDecode(appnbrstr);
            if (string.IsNullOrWhiteSpace(appnbrstr))
            {
                errors.Add("applicationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(appnbrstr) || appnbrstr.Length > 8)
                    errors.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");

                appnbrstr = Helpers.FillZero(appnbrstr, 8);
            }

            // start number
            var stnostr = startNumber;
            stnostr = HttpUtility.UrlDecode(stnostr);
            if (string.IsNullOrWhiteSpace(stnostr))
            {
                errors.Add("startNumber is required.");
            }
            else
            {
                // Here start number and start sequence go to FillZero whenever they are non-blank,
                // valid or not; the error list still blocks their use.
                if (!Global.IsNumeric(stnostr) || stnostr.Length > 3)
                    errors.Add("startNumber is invalid.  Must be numeric.  Max length is 3 digits.");

                stnostr = Helpers.FillZero(stnostr, 3);
            }

            // start sequence
            var stseqstr = startSequence;
            stseqstr = HttpUtility.UrlDecode(stseqstr);
            if (string.IsNullOrWhiteSpace(stseqstr))
            {
                errors.Add("startSequence is required.");
            }
            else
            {
                if (!Global.IsNumeric(stseqstr) || stseqstr.Length > 3)
                    errors.Add("startSequence is invalid.  Must be numeric.  Max length is 3 digits.");

                stseqstr = Helpers.FillZero(stseqstr, 3);
            }

            // permit type
            var pmtypstr = permitType;
            pmtypstr = HttpUtility.UrlDecode(pmtypstr);
            if (string.IsNullOrWhiteSpace(pmtypstr))
            {
                errors.Add("permitType is required.");
            }
            else
            {
                // Permit type is checked for presence and a maximum of four characters, and in
                // this action only non-blank values are upper-cased.
                if (pmtypstr.Length > 4)
                    errors.Add("permitType is invalid.  Max length is 4 chars.");

                pmtypstr = pmtypstr.ToUpper();
            }

            // permit sequence
            var pmseqstr = permitSequence;
            pmseqstr = HttpUtility.UrlDecode(pmseqstr);
            if (string.IsNullOrWhiteSpace(pmseqstr))
            {
                errors.Add("permitSequence is required.");
            }
            else
            {
                if (!Global.IsNumeric(pmseqstr) || pmseqstr.Length > 2)
                    errors.Add("permitSequence is invalid.  Must be numeric.  Max length is 2 digits.");

                pmseqstr = Helpers.FillZero(pmseqstr, 2);
            }

            // Without inspection type and sequence, validation ends after the permit sequence;
            // errors use the same code and joining as the first action.
            if (errors.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));

            request.APPYER = appyerstr;
            request.APPNBR = appnbrstr;
            request.STNO = stnostr;
            request.STSEQ = stseqstr;
            request.PMTYP = pmtypstr;
            request.PMSEQ = pmseqstr;
            // Six fields are set before Execute, so no inspection type or sequence is sent with
            // this request.
            var model = request.Execute();
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, model);

            return model;
        }
    }
}
