/*
 * Two GET endpoints take a permit's identifying parts from URL route segments, check and normalize
 * them, and pass them to a backend service call whose result is returned to the caller. Each
 * method builds a dynamic FusionService for its own program id and calls Authorize before reading
 * any input. It then URL-decodes each segment and collects every validation message in a list. If
 * the list is non-empty, the method returns one combined error result; otherwise it copies the
 * values onto the service, runs Execute, logs the result and returns it.
 */
using System;
using System.Net.Http;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class InspectionController : ApiController
    {

        /// <summary>
        /// Request for Inspections data for GS2
        /// </summary>
        /// <param name="applicationYear">2-Digit Application Year</param>
        /// <param name="applicationNumber">8-Digit  Permit Application Number</param>
        /// <param name="startNumber">3-Digit  Certificate Start Number</param>
        /// <param name="startSequence">3-Digit  Certificate Start Sequence</param>
        /// <param name="permitType">4-Chars Permit Type</param>
        /// <param name="permitSequence">2-Digit Permit Sequence</param>
        /// <returns>A list of Required Inspections</returns>
        [HttpGet]
        [Route("RequiredInspections/{applicationYear}/{applicationNumber}/{startNumber}/{startSequence}/{permitType}/{permitSequence}")]
        public Result GetRequiredInspections(string applicationYear, string applicationNumber, string startNumber, string startSequence, string permitType, string permitSequence)
        {
            // Service is dynamic, so the property names assigned below are resolved only at
            // runtime; a misspelled field name still compiles.
            dynamic Service = new FusionService("BPAPII63", this.Request);
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());

            // Messages are accumulated rather than returned at the first failure, so one response
            // reports every bad segment.
            var errs = new System.Collections.Generic.List<string>();

            // Only the year is trimmed; the other segments are validated exactly as decoded.
            string a_YER = applicationYear.Trim();
            a_YER = HttpUtility.UrlDecode(a_YER);
            if (String.IsNullOrWhiteSpace(a_YER))
            {
                errs.Add("applicationYear is required.");
            }
            else
            {
                // Unlike the other fields, an over-long year is cut to its last two characters
                // instead of rejected, so "2024" becomes "24" and then passes the numeric check.
                if (a_YER.Length > 2) { var strt = a_YER.Length; a_YER = a_YER.Substring(strt - 2, 2); }

                if (!Global.IsNumeric(a_YER))
                    errs.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                // FillZero runs even when the numeric check just failed; that is harmless because
                // the error list stops the call before the value is used.
                a_YER = Helpers.FillZero(a_YER, 2);
            }

            string a_NBR = applicationNumber;
            a_NBR = HttpUtility.UrlDecode(a_NBR);
            if (String.IsNullOrWhiteSpace(a_NBR))
            {
                errs.Add("applicationNumber is required.");
            }
            else
            {
                // Numeric and length rules share one message, so "123456789" and "12A" both
                // produce the same "invalid" text.
                if (!Global.IsNumeric(a_NBR) || a_NBR.Length > 8)
                    errs.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                a_NBR = Helpers.FillZero(a_NBR, 8);
            }
            string a_SN = startNumber;
            a_SN = HttpUtility.UrlDecode(a_SN);
            if (String.IsNullOrWhiteSpace(a_SN))
            {
                errs.Add("startNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(a_SN) || a_SN.Length > 3)
                    errs.Add("startNumber is invalid.  Must be numeric.  Max length is 3 digits.");
                a_SN = Helpers.FillZero(a_SN, 3);
            }
            string a_SSQ = startSequence;
            a_SSQ = HttpUtility.UrlDecode(a_SSQ);
            if (String.IsNullOrWhiteSpace(a_SSQ))
            {
                errs.Add("startSequence is required.");
            }
            else
            {
                if (!Global.IsNumeric(a_SSQ) || a_SSQ.Length > 3)
                    errs.Add("startSequence is invalid.  Must be numeric.  Max length is 3 digits.");
                a_SSQ = Helpers.FillZero(a_SSQ, 3);
            }

            string a_TYP = permitType;
            a_TYP = HttpUtility.UrlDecode(a_TYP);
            if (String.IsNullOrWhiteSpace(a_TYP))
            {
                errs.Add("permitType is required.");
            }
            else
            {
                // permitType is checked only for length, not for digits, and is upper-cased, so
                // "abcd" is sent as "ABCD".
                if (a_TYP.Length > 4) { errs.Add("permitType is invalid.  Max length is 4 chars."); }
                a_TYP = a_TYP.ToUpper();
            }
            string a_PSQ = permitSequence;
            a_PSQ = HttpUtility.UrlDecode(a_PSQ);
            if (String.IsNullOrWhiteSpace(a_PSQ))
            {
                errs.Add("permitSequence is required.");
            }
            else
            {
                if (!Global.IsNumeric(a_PSQ) || a_PSQ.Length > 2)
                    errs.Add("permitSequence is invalid.  Must be numeric.  Max length is 2 digits.");
                a_PSQ = Helpers.FillZero(a_PSQ, 2);
            }

            // Any message blocks Execute; the result carries code "8888" and the messages joined
            // by ", ", e.g. "startNumber is required., mode is required.".
            if (errs.Count > 0) { return FusionService.ErrorResult("8888", String.Join(", ", errs.ToArray())); }

            // Fields are assigned only after every check has passed, so the service never sees a
            // partly validated request.
            Service.AT_AT_PYER = a_YER;
            Service.AT_AT_PCNB = a_NBR;
            Service.AT_AT_SSNO = a_SN;
            Service.AT_AT_SSSQ = a_SSQ;
            Service.AT_AT_PTCD = a_TYP;
            Service.AT_AT_PPSQ = a_PSQ;
            // Execute runs the backend program named when the service was constructed and produces
            // the Result returned to the caller.
            var result = Service.Execute();

            // The result is logged with the controller context on the success path only; the error
            // return above is not logged here.
            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }

        /// <summary>
        /// Request for Inspections with mode data for GS2
        /// </summary>
        /// <param name="applicationYear">2-Digit Application Year</param>
        /// <param name="applicationNumber">8-Digit  Permit Application Number</param>
        /// <param name="startNumber">3-Digit  Certificate Start Number</param>
        /// <param name="startSequence">3-Digit  Certificate Start Sequence</param>
        /// <param name="permitType">4-Chars Permit Type</param>
        /// <param name="permitSequence">2-Digit Permit Sequence</param>
        /// <param name="mode">1-Char Mode</param>
        /// <returns>A list of Required Inspections</returns>
        [HttpGet]
        [Route("RequiredInspections2/{applicationYear}/{applicationNumber}/{startNumber}/{startSequence}/{permitType}/{permitSequence}/{mode}")]
        public Result GetRequiredInspections2(string applicationYear, string applicationNumber, string startNumber, string startSequence, string permitType, string permitSequence, string mode)
        {
            // The program id differs from the first endpoint, and so do the field names set
            // further down.
            dynamic Service = new FusionService("BPAPII67", this.Request);
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());

            var errs = new System.Collections.Generic.List<string>();

            // As in the first endpoint, the year is the only segment trimmed and the only one
            // shortened to its last two characters.
            string a_YER = applicationYear.Trim();
            a_YER = HttpUtility.UrlDecode(a_YER);
            if (String.IsNullOrWhiteSpace(a_YER))
            {
                errs.Add("applicationYear is required.");
            }
            else
            {
                if (a_YER.Length > 2) { var strt = a_YER.Length; a_YER = a_YER.Substring(strt - 2, 2); }

                if (!Global.IsNumeric(a_YER))
                    errs.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                a_YER = Helpers.FillZero(a_YER, 2);
            }

            string a_NBR = applicationNumber;
            a_NBR = HttpUtility.UrlDecode(a_NBR);
            if (String.IsNullOrWhiteSpace(a_NBR))
            {
                errs.Add("applicationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(a_NBR) || a_NBR.Length > 8)
                    errs.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                a_NBR = Helpers.FillZero(a_NBR, 8);
            }

            // In this endpoint startNumber is validated but never zero-filled, so "7" is sent as
            // "7", not "007".
            string a_SN = startNumber;
            a_SN = HttpUtility.UrlDecode(a_SN);
            if (String.IsNullOrWhiteSpace(a_SN))
            {
                errs.Add("startNumber is required.");
            }
            else if (!Global.IsNumeric(a_SN) || a_SN.Length > 3)
                errs.Add("startNumber is invalid.  Must be numeric.  Max length is 3 digits.");
            // startSequence is likewise checked for digits and length but passed on without
            // padding.
            string a_SSQ = startSequence;
            a_SSQ = HttpUtility.UrlDecode(a_SSQ);
            if (String.IsNullOrWhiteSpace(a_SSQ))
            {
                errs.Add("startSequence is required.");
            }
            else if (!Global.IsNumeric(a_SSQ) || a_SSQ.Length > 3)
                errs.Add("startSequence is invalid.  Must be numeric.  Max length is 3 digits.");

            // permitType is not upper-cased here, so its case reaches the service as typed.
            string a_TYP = permitType;
            a_TYP = HttpUtility.UrlDecode(a_TYP);
            if (String.IsNullOrWhiteSpace(a_TYP))
            {
                errs.Add("permitType is required.");
            }
            else if (a_TYP.Length > 4) { errs.Add("permitType is invalid.  Max length is 4 chars."); }
            string a_PSQ = permitSequence;
            a_PSQ = HttpUtility.UrlDecode(a_PSQ);
            if (String.IsNullOrWhiteSpace(a_PSQ))
            {
                errs.Add("permitSequence is required.");
            }
            else
            {
                if (!Global.IsNumeric(a_PSQ) || a_PSQ.Length > 2)
                    errs.Add("permitSequence is invalid.  Must be numeric.  Max length is 2 digits.");
                // permitSequence is the only field other than the year that is zero-filled in this
                // endpoint, to width 2.
                a_PSQ = Helpers.FillZero(a_PSQ, 2);
            }

            // mode must be exactly one non-blank character; any such character is accepted, with
            // no list of allowed values.
            string a_mode = mode;
            a_mode = HttpUtility.UrlDecode(a_mode);
            if (String.IsNullOrWhiteSpace(a_mode))
            {
                errs.Add("mode is required.");
            }
            else if (a_mode.Length > 1) { errs.Add("mode is invalid.  Max length is 1 char."); }

            // Error handling matches the first endpoint: one combined "8888" result, and the
            // service is not executed.
            if (errs.Count > 0) { return FusionService.ErrorResult("8888", String.Join(", ", errs.ToArray())); }

            // These property names are specific to this service; the same input values go under
            // different names than in GetRequiredInspections.
            Service.APPYER = a_YER;
            Service.APPNBR = a_NBR;
            Service.STR_HASH = a_SN;
            Service.STRS = a_SSQ;
            Service.PMTTYP = a_TYP;
            Service.PMTSEQ = a_PSQ;
            Service.MODE = a_mode;
            var result = Service.Execute();

            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }
    }
}
