using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Web.Http;
using NLog;
using IBM.Data.DB2.iSeries;
using System.Web.Http.Description;

namespace FusionServices.Controllers
{
    /// <summary>
    /// Controller for Code Enforcement in Naviline database.
    /// </summary>
    public partial class CodeEnforcementController : ApiController
    {
        /// <summary>
        /// Get a list of Code Enforcement Action info for a specific Case Year and Case Number.
        /// </summary>
        /// <param name="caseYear">The case year portion of the case number to get case data for.</param>
        /// <param name="caseNumber">The case number portion of the case number to get case data for.</param>
        /// <param name="mode">I = Show only Non-Void/Inactive results, L = List all results.  No effect on Case.</param>
        /// <param name="rows">Max number of Action info rows returned.</param>
        /// <param name="display">LCFIRST = Returned the first Legal Case Action, LCLAST = Return the last Legal Case action.  No effect on Case.</param>
        /// <returns>Returns Result</returns>
        [HttpGet]
        [Route("CaseActionInfo/{caseYear}/{caseNumber}/{mode}/{rows}/{display}")]
        public Result GetCaseActionInfo(string caseYear, string caseNumber, string mode, string rows, string display)
        {
            // The service object is created before authorization and before validation, so the
            // program name is fixed even for requests that end in an error result.
            dynamic svc = new FusionService("CEAPII03", Request);

            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            List<string> msgs = new List<string>();

            // Case Year
            string caseYry = caseYear.Trim();
            caseYry = HttpUtility.UrlDecode(caseYry);
            if (String.IsNullOrWhiteSpace(caseYry))
            {
                msgs.Add("caseYear is required.");
            }
            else
            {
                // A four-character year keeps only its last two characters, e.g. "2019" becomes
                // "19"; any other length is checked as given, so a three-digit year fails the
                // length check below.
                if (caseYry.Length == 4)
                {
                    int len = caseYry.Length;
                    caseYry = caseYry.Substring((len - 2), 2);
                }
                if (!Global.IsNumeric(caseYry) || caseYry.Length > 2) { msgs.Add("caseYear is invalid.  Must be numeric.  Max length is 2 digits."); }
                // Padding runs even after a failed check, but the padded value is never sent
                // because any message returns the error result first.
                caseYry = Helpers.FillZero(caseYry, 2);
            }


            // Case Number
            string caseNbr = caseNumber; caseNbr = HttpUtility.UrlDecode(caseNbr);
            if (String.IsNullOrWhiteSpace(caseNbr)) { msgs.Add("caseNumber is required."); }
            else
            {
                // Eight digits is the widest value accepted; "123" is sent as "00000123".
                if (!Global.IsNumeric(caseNbr) || caseNbr.Length > 8) { msgs.Add("caseNumber is invalid.  Must be numeric.  Max length is 8 digits."); }
                caseNbr = Helpers.FillZero(caseNbr, 8);
            }

            // Mode
            string cMode = mode; cMode = HttpUtility.UrlDecode(cMode);
            if (String.IsNullOrWhiteSpace(cMode)) { msgs.Add("mode is required."); }
            else
            {
                if (cMode.Length > 1) { msgs.Add("mode is invalid.  Max length is 1 char."); }
                cMode = cMode.ToUpper();
            }

            // Rows is checked only as numeric text of up to four characters; "0" passes and is
            // sent as "0000".
            string rowz = rows; rowz = HttpUtility.UrlDecode(rowz);
            if (String.IsNullOrWhiteSpace(rowz)) { msgs.Add("rows is required."); }
            else
            {
                if (!Global.IsNumeric(rowz) || rowz.Length > 4) { msgs.Add("rows is invalid.  Must be numeric.  Max length is 4 digits."); }
                rowz = Helpers.FillZero(rowz, 4);
            }

            string dispy = display; dispy = HttpUtility.UrlDecode(dispy);
            if (String.IsNullOrWhiteSpace(dispy)) { msgs.Add("display is required."); }
            else
            {
                // Display is neither padded nor upper-cased, so it reaches the program exactly as
                // decoded, up to seven characters.
                if (dispy.Length > 7) { msgs.Add("display is invalid.  Max length is 7 chars."); }
            }


            // All inputs are checked before returning, so the caller gets every problem in one
            // comma-joined message rather than only the first.
            if (msgs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", msgs.ToArray()));
            }

            // These dynamic member names are passed as given to the back-end program, so they must
            // match its parameter names exactly; a misspelling is not caught at compile time.
            svc.CASYER = caseYry;
            svc.CASNBR = caseNbr;
            svc.DISP = dispy;
            svc.MODE = cMode;
            svc.ROWS = rowz;

            // The back-end result is logged before it is returned, whether or not it reports
            // success.
            dynamic oData = svc.Execute();

            // Logging happens only on the path that reaches the back end; validation errors return
            // earlier without this log call.
            Global.LogInfo(typeof(Global), classLogger, this.ControllerContext, oData);
            return oData;
        }

        /// <summary>
        /// Get a list of Code Enforcement Case Inspection info for a specific Case Year, Case Number and Inspection Number.
        /// </summary>
        /// <param name="caseYear">The case year portion of the case number to get case data for.</param>
        /// <param name="caseNumber">The case number portion of the case number to get case data for.</param>
        /// <param name="inspectionNumber">Inspection number for case number.</param>
        /// <returns>Returns Result</returns>
        [HttpGet]
        [Route("CaseInspectionInfo/{caseYear}/{caseNumber}/{inspectionNumber}")]
        public Result GetCaseInspectionInfo(string caseYear, string caseNumber, string inspectionNumber)
        {
            dynamic svc = new FusionService("CEAPII04", Request);

            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            List<string> msgs = new List<string>();

            // Case Year
            string caseYry = caseYear.Trim();
            caseYry = HttpUtility.UrlDecode(caseYry);
            if (String.IsNullOrWhiteSpace(caseYry))
            {
                msgs.Add("caseYear is required.");
            }
            else
            {
                if (caseYry.Length == 4)
                {
                    int len = caseYry.Length;
                    caseYry = caseYry.Substring((len - 2), 2);
                }
                if (!Global.IsNumeric(caseYry) || caseYry.Length > 2) { msgs.Add("caseYear is invalid.  Must be numeric.  Max length is 2 digits."); }
                caseYry = Helpers.FillZero(caseYry, 2);
            }


            // Case Number
            string caseNbr = caseNumber; caseNbr = HttpUtility.UrlDecode(caseNbr);
            if (String.IsNullOrWhiteSpace(caseNbr)) { msgs.Add("caseNumber is required."); }
            else
            {
                if (!Global.IsNumeric(caseNbr) || caseNbr.Length > 8) { msgs.Add("caseNumber is invalid.  Must be numeric.  Max length is 8 digits."); }
                caseNbr = Helpers.FillZero(caseNbr, 8);
            }

            // The inspection number follows the same pattern, padded to three digits, e.g. "7"
            // becomes "007".
            string inspHash = inspectionNumber; inspHash = HttpUtility.UrlDecode(inspHash);
            if (String.IsNullOrWhiteSpace(inspHash)) { msgs.Add("inspectionNumber is required."); }
            else
            {
                if (!Global.IsNumeric(inspHash) || inspHash.Length > 3) { msgs.Add("inspectionNumber is invalid.  Must be numeric.  Max length is 3 digits."); }
                inspHash = Helpers.FillZero(inspHash, 3);
            }

            if (msgs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", msgs.ToArray()));
            }

            // This program takes its parameters under different names from the other endpoints, so
            // the same year and number are assigned to AT_AT_ members here.
            svc.AT_AT_CASYER = caseYry;
            svc.AT_AT_CASNBR = caseNbr;
            svc.AT_AT_INSP_HASH = inspHash;

            dynamic oData = svc.Execute();

            Global.LogInfo(typeof(Global), classLogger, this.ControllerContext, oData);
            return oData;
        }

        /// <summary>
        /// Get a list of Code Enforcement Case Violation info for a specific Case Year and Case Number.
        /// </summary>
        /// <param name="caseYear">The case year portion of the case number to get case data for.</param>
        /// <param name="caseNumber">The case number portion of the case number to get case data for.</param>
        /// <returns>Returns Result</returns>
        [HttpGet]
        [Route("CaseViolationInfo/{caseYear}/{caseNumber}")]
        public Result GetCaseViolationInfo(string caseYear, string caseNumber)
        {
            dynamic svc = new FusionService("CEAPII08", Request);

            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            List<string> msgs = new List<string>();

            // Case Year
            string caseYry = caseYear.Trim();
            caseYry = HttpUtility.UrlDecode(caseYry);
            if (String.IsNullOrWhiteSpace(caseYry))
            {
                msgs.Add("caseYear is required.");
            }
            else
            {
                if (caseYry.Length == 4)
                {
                    int len = caseYry.Length;
                    caseYry = caseYry.Substring((len - 2), 2);
                }
                if (!Global.IsNumeric(caseYry) || caseYry.Length > 2) { msgs.Add("caseYear is invalid.  Must be numeric.  Max length is 2 digits."); }
                caseYry = Helpers.FillZero(caseYry, 2);
            }


            // Case Number
            string caseNbr = caseNumber; caseNbr = HttpUtility.UrlDecode(caseNbr);
            if (String.IsNullOrWhiteSpace(caseNbr)) { msgs.Add("caseNumber is required."); }
            else
            {
                if (!Global.IsNumeric(caseNbr) || caseNbr.Length > 8) { msgs.Add("caseNumber is invalid.  Must be numeric.  Max length is 8 digits."); }
                caseNbr = Helpers.FillZero(caseNbr, 8);
            }

            if (msgs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", msgs.ToArray()));
            }

            // Only year and number are sent; this endpoint has no mode, rows or display inputs.
            svc.CASYER = caseYry;
            svc.CASNBR = caseNbr;

            dynamic oData = svc.Execute();

            Global.LogInfo(typeof(Global), classLogger, this.ControllerContext, oData);
            return oData;
        }
    }
}
