/*
 * Two GET endpoints check and normalize URL route values, then run a named stored procedure
 * through FusionService. Each one builds a FusionService for its procedure and asks for
 * authorization. It then URL-decodes and validates every segment, gathering all messages instead
 * of stopping at the first. If any message was gathered it returns one error Result; otherwise it
 * sets the values as dynamic properties, executes, logs and returns the response. The two methods
 * share no state beyond the request passed to FusionService.
 */
#region

using NLog;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;

#endregion

namespace FusionServices.Controllers
{
    /// <inheritdoc />
    public partial class CodeEnforcementController : ApiController
    {
        /// <summary>
        ///     Search cases by LocationID
        /// </summary>
        /// <param name="locationID">Location ID to search by.</param>
        /// <param name="mode">New feature to allow filtering of <see cref="NavilineCaseDTO" />. (Values: S = Simple, C = Complex)</param>
        /// <param name="rows">Set the required number of rows to return (Value: X (default) = is used to return all rows)</param>
        /// <param name="firstRC">Sets the row that the query starts from.</param>
        /// <param name="lastRC">Sets the row that the query ends with.</param>
        /// <returns><see cref="Result"/>.</returns>
        [HttpGet, Route("CaseByLocation/{locationID}/{mode}/{rows}/{firstRC}/{lastRC}")]
        public Result GetCaseByLocation(string locationID, string mode, string rows, string firstRC, string lastRC)
        {
            var StoredProcedureName = "CEAPII16";

            // Declared dynamic so the procedure inputs can be set as plain properties below; the
            // service is built before validation but only executed once every parameter passes.
            dynamic _service = new FusionService(StoredProcedureName, Request);
            // Authorization is requested before any route value is examined, so it happens even
            // for requests that later fail validation.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Gathering every message lets a caller see all bad parameters in one response.
            var _errors = new List<string>();

            #region Parameter Conversions & Validations
            // Trimmed before URL-decoding; only this value and caseYear are trimmed, while the
            // other segments are decoded as received.
            var _locationId = locationID.Trim();
            _locationId = HttpUtility.UrlDecode(_locationId);
            if (string.IsNullOrWhiteSpace(_locationId))
            {
                _errors.Add("locationID is required.");
            }
            else
            {
                // A value that fails here still reaches FillZero below; the queued error makes the
                // method return before that value is ever assigned to the service.
                if (!Global.IsNumeric(_locationId) || _locationId.Length > 9)
                {
                    _errors.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                // Passed to FillZero with width 9, matching the 9-digit maximum checked above.
                _locationId = Helpers.FillZero(_locationId, 9);
            }
            var _mode = mode;
            _mode = HttpUtility.UrlDecode(_mode);
            if (string.IsNullOrWhiteSpace(_mode))
            {
                _errors.Add("mode is required.");
            }
            else
            {
                // Only the length is checked, so any single character is accepted; upper-casing
                // makes 's' and 'S' reach the procedure the same way.
                if (_mode.Length > 1)
                {
                    _errors.Add("mode is invalid.  Max length is 1 char.");
                }
                _mode = _mode.ToUpper();
            }
            var _rows = rows;
            _rows = HttpUtility.UrlDecode(_rows);
            if (string.IsNullOrWhiteSpace(_rows))
            {
                _errors.Add("rows is required.");
            }
            else
            {
                // rows, firstRC and lastRC all follow one pattern: numeric, at most 4 digits, then
                // FillZero with width 4.
                if (!Global.IsNumeric(_rows) || _rows.Length > 4)
                {
                    _errors.Add("rows is invalid.  Must be numeric.  Max length is 4 digits.");
                }
                _rows = Helpers.FillZero(_rows, 4);
            }
            var _firstRC = firstRC;
            _firstRC = HttpUtility.UrlDecode(_firstRC);
            if (string.IsNullOrWhiteSpace(_firstRC))
            {
                _errors.Add("firstRC is required.");
            }
            else
            {
                if (!Global.IsNumeric(_firstRC) || _firstRC.Length > 4)
                {
                    _errors.Add("firstRC is invalid.  Must be numeric.  Max length is 4 digits.");
                }
                _firstRC = Helpers.FillZero(_firstRC, 4);
            }
            var _lastRC = lastRC;
            _lastRC = HttpUtility.UrlDecode(_lastRC);
            if (string.IsNullOrWhiteSpace(_lastRC))
            {
                _errors.Add("lastRC is required.");
            }
            else
            {
                if (!Global.IsNumeric(_lastRC) || _lastRC.Length > 4)
                {
                    _errors.Add("lastRC is invalid.  Must be numeric.  Max length is 4 digits.");
                }
                _lastRC = Helpers.FillZero(_lastRC, 4);
            }

            // All messages are joined with ", " under code 8888; for example, an empty mode and a
            // 5-digit rows give "mode is required., rows is invalid.  Must be numeric.  Max length
            // is 4 digits."
            if (_errors.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", _errors.ToArray()));

            #endregion Parameter Conversions & Validations

            // Because _service is dynamic, these property names are bound only at run time, so the
            // compiler does not catch a misspelled name.
            _service.LOCNID = _locationId;
            _service.MODE = _mode;
            _service.ROWS = _rows;
            _service.FRSTRC = _firstRC;
            _service.LASTRC = _lastRC;

            // The Result from Execute is logged with the controller context and returned
            // unchanged.
            var response = _service.Execute();
            Global.LogInfo(classLogger, ControllerContext, response);

            return response;
        }

        /// <summary>
        ///     Get Case Fees
        /// </summary>
        /// <param name="caseYear">Case Year</param>
        /// <param name="caseNumber">Case Number</param>
        /// <param name="mode">
        ///     Input Mode (Values: <br />I = Only Return Insepction Fees,<br /> C = Exclude Inspection Fees,
        ///     <br /> B = Return All Fees
        /// </param>
        /// <param name="rows">Set the required number of rows to return (Value: X (default) is used to return all rows)</param>
        /// <param name="firstRC">Sets the row that the query starts from.</param>
        /// <param name="lastRC">Sets the row that the query ends with.</param>
        /// <returns></returns>
        [HttpGet, Route("CaseFees/{caseYear}/{caseNumber}/{mode}/{rows}/{firstRC}/{lastRC}")]
        public Result GetCaseFees(string caseYear, string caseNumber, string mode, string rows, string firstRC, string lastRC)
        {
            // Same flow as GetCaseByLocation, but this method runs CEAPII17 and takes a case year
            // and case number in place of a location ID.
            var StoredProcedureName = "CEAPII17";

            dynamic _service = new FusionService(StoredProcedureName, Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var _errors = new List<string>();

            #region Parameter Conversions & Validations

            var _caseYear = caseYear.Trim();
            _caseYear = HttpUtility.UrlDecode(_caseYear);
            if (string.IsNullOrWhiteSpace(_caseYear))
            {
                _errors.Add("caseYear is required.");
            }
            else
            {
                // A four-character year is cut to its last two characters before validation, so
                // "2019" becomes "19". A two-character year passes as is. A three-character value
                // such as "019" fails the 2-digit limit, and "20ab" becomes "ab" and fails the
                // numeric check.
                if (_caseYear.Length == 4)
                    _caseYear = _caseYear.Substring(_caseYear.Length - 2, 2);
                if (!Global.IsNumeric(_caseYear) || _caseYear.Length > 2)
                {
                    _errors.Add("caseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // Passed to FillZero with width 2, matching the 2-digit limit above.
                _caseYear = Helpers.FillZero(_caseYear, 2);
            }
            var _caseNumber = caseNumber;
            _caseNumber = HttpUtility.UrlDecode(_caseNumber);
            if (string.IsNullOrWhiteSpace(_caseNumber))
            {
                _errors.Add("caseNumber is required.");
            }
            else
            {
                // Case numbers allow up to 8 digits and are passed to FillZero with width 8.
                if (!Global.IsNumeric(_caseNumber) || _caseNumber.Length > 8)
                {
                    _errors.Add("caseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                _caseNumber = Helpers.FillZero(_caseNumber, 8);
            }
            var _mode = mode;
            _mode = HttpUtility.UrlDecode(_mode);
            if (string.IsNullOrWhiteSpace(_mode))
            {
                _errors.Add("mode is required.");
            }
            else
            {
                // As in the location search, the mode is limited to one character but is not
                // compared with I, C or B; upper-casing makes "b" equal to "B".
                if (_mode.Length > 1)
                {
                    _errors.Add("mode is invalid.  Max length is 1 char.");
                }
                _mode = _mode.ToUpper();
            }
            var _rows = rows;
            _rows = HttpUtility.UrlDecode(_rows);
            if (string.IsNullOrWhiteSpace(_rows))
            {
                _errors.Add("rows is required.");
            }
            else
            {
                if (!Global.IsNumeric(_rows) || _rows.Length > 4)
                {
                    _errors.Add("rows is invalid.  Must be numeric.  Max length is 4 digits.");
                }
                _rows = Helpers.FillZero(_rows, 4);
            }
            var _firstRC = firstRC;
            _firstRC = HttpUtility.UrlDecode(_firstRC);
            if (string.IsNullOrWhiteSpace(_firstRC))
            {
                _errors.Add("firstRC is required.");
            }
            else
            {
                if (!Global.IsNumeric(_firstRC) || _firstRC.Length > 4)
                {
                    _errors.Add("firstRC is invalid.  Must be numeric.  Max length is 4 digits.");
                }
                _firstRC = Helpers.FillZero(_firstRC, 4);
            }
            var _lastRC = lastRC;
            _lastRC = HttpUtility.UrlDecode(_lastRC);
            if (string.IsNullOrWhiteSpace(_lastRC))
            {
                _errors.Add("lastRC is required.");
            }
            else
            {
                if (!Global.IsNumeric(_lastRC) || _lastRC.Length > 4)
                {
                    _errors.Add("lastRC is invalid.  Must be numeric.  Max length is 4 digits.");
                }
                _lastRC = Helpers.FillZero(_lastRC, 4);
            }

            // Returning here means Execute never runs with any value that failed validation.
            if (_errors.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", _errors.ToArray()));

            #endregion Parameter Conversions & Validations

            // Assigned the same way as in the location search, with CASYER and CASNBR taking the
            // place of LOCNID.
            _service.CASYER = _caseYear;
            _service.CASNBR = _caseNumber;
            _service.MODE = _mode;
            _service.ROWS = _rows;
            _service.FRSTRC = _firstRC;
            _service.LASTRC = _lastRC;
            var response = _service.Execute();
            Global.LogInfo(classLogger, ControllerContext, response);

            return response;
        }
    }
}
