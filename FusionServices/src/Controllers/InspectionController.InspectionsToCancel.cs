/*
 * Validates and normalizes seven route segments for a query of inspections to cancel, then sends
 * them to a dynamic FusionService created with "BPAPII43" and returns what its Execute call
 * yields. Each segment is URL-decoded, checked, and then either zero-filled to a fixed width or
 * upper-cased. Problems are collected instead of returned at once, so a caller sees every bad
 * segment in one "8888" error result. Only when no errors exist are the values set on the service,
 * executed and logged.
 */
namespace FusionServices.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Reflection;
    using System.Web;
    using System.Web.Http;
    using System.Data.Odbc;
    using NLog;
    using System.Data.SqlClient;
    using System.Net;
    using status = System.Net.HttpStatusCode;

    public partial class InspectionController : ApiController
    {


        /// <summary>
        /// Get list of inspections to cancel
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("InspectionsToCancel/{applicationYear}/{applicationNumber}/{startNumber}/{startSequence}/{permitType}/{permitSequence}/{function}")]
        public Result GetInspectionsToCancel(string applicationYear, string applicationNumber, string startNumber, string startSequence, string permitType, string permitSequence, string function)
        {
            // Created before authorization and validation, but given its inputs only after every
            // check has passed.
            dynamic service = new FusionService("BPAPII43", Request);

            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            List<string> errors = new List<string>();

            #region URL Validation
            // Only applicationYear is trimmed before decoding; in the other segments, spaces stay
            // and count toward their length limits.
            string appyer = applicationYear.Trim();
            appyer = HttpUtility.UrlDecode(appyer);
            if (string.IsNullOrWhiteSpace(appyer))
            {
                errors.Add("applicationYear is required.");
            }
            else
            {
                // Longer years keep their last two characters, so "2024" becomes "24" and passes
                // the two-digit rule.
                if (appyer.Length > 2)
                {
                    var max = appyer.Length;
                    appyer = appyer.Substring(max - 2, 2); // truncate from front to take last 2
                }
                if (!Global.IsNumeric(appyer))
                {
                    errors.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // Zero-filling also runs on a value that failed the numeric check, but any error
                // returns before the value reaches the service.
                appyer = Helpers.FillZero(appyer, 2);
            }


            string appno = applicationNumber;
            appno = HttpUtility.UrlDecode(appno);
            if (string.IsNullOrWhiteSpace(appno))
            {
                errors.Add("applicationNumber is required.");
            }
            else
            {
                // Unlike the year, a number longer than its limit is rejected rather than
                // shortened.
                if (!Global.IsNumeric(appno) || appno.Length > 8)
                {
                    errors.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                appno = Helpers.FillZero(appno, 8);
            }

            string st_no = startNumber;
            st_no = HttpUtility.UrlDecode(st_no);
            if (string.IsNullOrWhiteSpace(st_no))
            {
                errors.Add("startNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(st_no) || st_no.Length > 3)
                {
                    errors.Add("startNumber is invalid.  Must be numeric.  Max length is 3 digits.");
                }
                st_no = Helpers.FillZero(st_no, 3);
            }

            string st_seq = startSequence;
            st_seq = HttpUtility.UrlDecode(st_seq);
            if (string.IsNullOrWhiteSpace(st_seq))
            {
                errors.Add("startSequence is required.");
            }
            else
            {
                if (!Global.IsNumeric(st_seq) || st_seq.Length > 3)
                {
                    errors.Add("startSequence is invalid.  Must be numeric.  Max length is 3 digits.");
                }
                st_seq = Helpers.FillZero(st_seq, 3);
            }

            string pm_typ = permitType;
            pm_typ = HttpUtility.UrlDecode(pm_typ);
            if (string.IsNullOrWhiteSpace(pm_typ))
            {
                errors.Add("permitType is required.");
            }
            else
            {
                // permitType is the only free-text segment: there is no numeric check, just a
                // length of at most 4, and it is then upper-cased, so "bld" and "BLD" are treated
                // the same.
                if (pm_typ.Length > 4)
                {
                    errors.Add("permitType is invalid.  Max length is 4 chars.");
                }
                pm_typ = pm_typ.ToUpper();
            }

            string pm_seq = permitSequence;
            pm_seq = HttpUtility.UrlDecode(pm_seq);
            if (string.IsNullOrWhiteSpace(pm_seq))
            {
                errors.Add("permitSequence is required.");
            }
            else
            {
                if (!Global.IsNumeric(pm_seq) || pm_seq.Length > 2)
                {
                    errors.Add("permitSequence is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                pm_seq = Helpers.FillZero(pm_seq, 2);
            }

            string func = function;
            func = HttpUtility.UrlDecode(func);
            // function is the only optional segment: a value that decodes to blank, such as "%20",
            // defaults to "I".
            if (string.IsNullOrWhiteSpace(func))
            {
                func = "I";
            }
            else
            {
                if (func.Length > 1)
                {
                    errors.Add("function is invalid.  Max length is 1 char.");
                }
                func = func.ToUpper();
            }
            #endregion

            // Messages are joined with ", ", so two failures give "applicationNumber is required.,
            // startNumber is required.".
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // These members are bound at run time on the dynamic service, so a misspelled name
            // shows up only when the request runs, not at compile time.
            service.APPYER = appyer;
            service.APPNBR = appno;
            service.STNO = st_no;
            service.STSEQ = st_seq;
            service.PMTYP = pm_typ;
            service.PMSEQ = pm_seq;
            service.FUNC = func;
            // Row limit is passed as the string "1000", like every other service input.
            service.ROWS = "1000"; // max rows

            dynamic result = service.Execute();

            // The result is logged whatever it holds, and is then returned unchanged.
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }
    }
}
