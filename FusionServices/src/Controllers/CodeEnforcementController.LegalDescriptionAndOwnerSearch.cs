/*
 * Two Web API actions check caller input, convert it to fixed-width or uppercase strings, and pass
 * it to a backend program through a dynamic FusionService. Each action creates the service for its
 * program ID and authorizes the request. It then collects every validation message in a list
 * instead of stopping at the first one, and returns one error Result with code "8888" if any
 * exist. Otherwise it sets named input properties on the service, calls Execute, logs the Result
 * and returns it unchanged. The GET action takes all five values from the URL path and requires
 * each one; the POST action reads form fields, requires only ownerName, and defaults mode to "F".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Reflection;
using NLog;


/// <summary>
/// This API is for accessing CodeEnforcement data
/// </summary>
namespace FusionServices.Controllers
{
    public partial class CodeEnforcementController : ApiController
    {

        /// <summary>
        /// get a crosswalk for a given location id
        /// </summary>
        /// <example>
        /// localhost/v1/Naviline/CodeEnforcement/LegalDescription/551099/F/50/0001/0050
        /// </example>
        /// <param name="locationID">The location Id was previously your PSL</param>
        /// <param name="mode">F1,I,IS,V,VS,E,ES</param>
        /// <param name="rows">use '50'</param>
        /// <param name="firstRC">first Record#</param>
        /// <param name="lastRC">last Record#</param>
        /// <returns>a list of record identifiers</returns>
        [Route("LegalDescription/{locationID}/{mode}/{rows}/{firstRC}/{lastRC}")]
        [HttpGet]
        public Result GetLegalDescription(string locationID, string mode, string rows, string firstRC, string lastRC)
        {
            String programID = "LMAPII06";
            // The program ID chosen above decides which backend program this service instance runs
            // when Execute is called.
            dynamic svc = new FusionService(programID, Request);
            // Authorization is checked against the current action's method metadata before any
            // input is read.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());
            /** If any required validation fails, return a descriptive Result error immediately. */
            List<String> errors = new List<String>();
            // Validate locationID
            string _locationID = locationID;
            // The value is URL-decoded before the checks, so the blank, numeric and length tests
            // apply to the decoded text.
            _locationID = HttpUtility.UrlDecode(_locationID);
            if (String.IsNullOrWhiteSpace(_locationID))
            {
                errors.Add("locationID is required.");
            }
            else
            {
                // Length >= 10 rejects ten or more characters, so only 1 to 9 numeric characters
                // pass.
                if ((!Global.IsNumeric(_locationID)) || (_locationID.Length >= 10))
                {
                    errors.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                // Helpers.FillZero is called with width 9, matching the 9-digit maximum. It runs
                // even after an error was recorded, but then the early return below stops the
                // value from being used.
                _locationID = Helpers.FillZero(_locationID, 9);
            }
            // Validate mode
            string _mode = mode;
            _mode = HttpUtility.UrlDecode(_mode);
            if (String.IsNullOrWhiteSpace(_mode))
            {
                errors.Add("mode is required.");
            }
            else
            {
                // Any length of two or more is rejected, so only a single character passes.
                // Uppercasing then makes "f" and "F" reach the service as the same value.
                if (_mode.Length >= 2)
                {
                    errors.Add("mode is invalid.  Max length is 1 char.");
                }
                _mode = _mode.ToUpper();
            }
            // validate rows
            string _rows = rows;
            _rows = HttpUtility.UrlDecode(_rows);
            if (String.IsNullOrWhiteSpace(_rows))
            {
                errors.Add("rows is required.");
            }
            else
            {
                // rows, firstRC and lastRC follow the same rule: numeric and at most 4 characters,
                // so "50" passes and "12345" fails. Each is then normalized with FillZero at width
                // 4.
                if ((!Global.IsNumeric(_rows))  || (_rows.Length >= 5))
                {
                    errors.Add("rows is invalid.  Must be numeric.  Max length is 4 digits.");
                }
                _rows = Helpers.FillZero(_rows, 4);
            }
            // validate First Record #
            string _firstRC = firstRC;
            _firstRC = HttpUtility.UrlDecode(_firstRC);
            if (String.IsNullOrWhiteSpace(_firstRC))
            {
                errors.Add("firstRC is required.");
            }
            else
            {
                if ((!Global.IsNumeric(_firstRC)) || (_firstRC.Length >= 5))
                {
                    errors.Add("firstRC is invalid.  Must be numeric.  Max length is 4 digits.");
                }
                _firstRC = Helpers.FillZero(_firstRC, 4);
            }
            // validate last Record #
            string _lastRC = lastRC;
            _lastRC = HttpUtility.UrlDecode(_lastRC);
            if (String.IsNullOrWhiteSpace(_lastRC))
            {
                errors.Add("lastRC is required.");
            }
            else
            {
                if ((!Global.IsNumeric(_lastRC)) || (_lastRC.Length >= 5))
                {
                    errors.Add("lastRC is invalid.  Must be numeric.  Max length is 4 digits.");
                }
                _lastRC = Helpers.FillZero(_lastRC, 4);
            }
            /** If any required validation fails, return a descriptive Result error immediately. */
            if (errors.Count > 0)
            {
                // All messages are joined with ", ". For example, a blank mode plus rows "abc"
                // gives "mode is required., rows is invalid.  Must be numeric.  Max length is 4
                // digits.".
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }
            /** Validation passed, populate the input parameters. */
            svc.LOCNID = _locationID;
            // Because svc is dynamic, these property names are resolved at runtime, so the
            // compiler does not catch a misspelled name.
            svc.MODE = _mode;
            svc.ROWS = _rows;
            svc.FSTREC = _firstRC;
            svc.LSTREC = _lastRC;
            // Execute runs the backend program with the properties set above. Its Result is logged
            // with the controller context and returned as is.
            var r = svc.Execute();
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, r);
            return r;
        }


        /// <summary>
        /// name,mode,rows,firstRec,lastRec
        /// type:x-www-form-urlencoded
        /// </summary>
        /// <param name="formData">containing input variables.</param>
        /// <example>
        /// localhost:72/v1/Naviline/CodeEnforcement/OwnerName/Search
        /// name,mode,rows,firstRec,lastRec (type:x-www-form-urlencoded)
        /// </example>
        /// <returns>A list of Records containing owner information</returns>
        [Route("OwnerName/Search")]
        [HttpPost]
        public Result PostSearchByOwnerName([FromBody] FormDataCollection formData)
        {
            String programID = "CEAPII19";
            dynamic svc = new FusionService(programID, Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());
            List<String> errors = new List<String>();
            #region Validation
            // Validate ownerName
            string ownerName = (formData.Get("ownerName") ?? "");
            // formData.Get gives null for an absent field, which is turned into "" above, so a
            // missing ownerName reaches the required check as an empty string.
            ownerName = HttpUtility.UrlDecode(ownerName);
            if (String.IsNullOrWhiteSpace(ownerName))
            {
                errors.Add("ownerName is required");
            }
            else
            {
                // Names longer than 30 characters are shortened rather than rejected, then
                // uppercased before they are sent.
                ownerName = Helpers.Truncate(ownerName, 30).ToUpper();
            }
            // Validate mode
            string mode = (formData.Get("mode") ?? "");
            mode = HttpUtility.UrlDecode(mode);
            if (String.IsNullOrWhiteSpace(mode))
            {
                // A blank or missing mode is not an error here, unlike the GET action; it becomes
                // "F".
                mode = "F";
            }
            else
            {
                // Blank input was handled above, so this rejects only values longer than one
                // character.
                if (mode.Length != 1)
                {
                    errors.Add("mode is invalid.  Max 1 char.");
                }
                mode = mode.ToUpper();
            }
            // Validate rows
            string rows = (formData.Get("rows") ?? "");
            rows = HttpUtility.UrlDecode(rows);
            // rows, firstRec and lastRec are optional. A blank value skips both validation and
            // padding, so an absent field reaches the service as an empty string.
            if (!String.IsNullOrWhiteSpace(rows))
            {
                if ((!Global.IsNumeric(rows)) || (rows.Length >= 5))
                {
                    errors.Add("rows is invalid.  Must be numeric. Max 4 digits.");
                }
                rows = Helpers.FillZero(rows, 4);
            }
            // Validate firstRec
            string firstRec = (formData.Get("firstRec") ?? "");
            firstRec = HttpUtility.UrlDecode(firstRec);
            if (!String.IsNullOrWhiteSpace(firstRec))
            {
                if ((!Global.IsNumeric(firstRec)) || (firstRec.Length >= 5))
                {
                    errors.Add("firstRec is invalid.  Must be numeric. Max 4 digits.");
                }
                firstRec = Helpers.FillZero(firstRec, 4);
            }
            // Validate lasRec
            string lastRec = (formData.Get("lastRec") ?? "");
            lastRec = HttpUtility.UrlDecode(lastRec);
            if (!String.IsNullOrWhiteSpace(lastRec))
            {
                if ((!Global.IsNumeric(lastRec)) || (lastRec.Length >= 5))
                {
                    errors.Add("lastRec is invalid.  Must be numeric. Max 4 digits.");
                }
                lastRec = Helpers.FillZero(lastRec, 4);
            }
            #endregion
            /** If any required validation fails, return a descriptive Result error immediately. */
            if (errors.Count > 0)
            {
                // The same "8888" code and ", " joining are used as in GET, so callers can handle
                // both actions alike.
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }
            /** Validation passed, populate the input parameters. */
            svc.OWNER = ownerName;
            svc.MODE = mode;
            // The form fields firstRec and lastRec are sent as FREC and LREC, while the GET action
            // uses FSTREC and LSTREC for its record bounds.
            svc.ROWS = rows;
            svc.FREC = firstRec;
            svc.LREC = lastRec;
            var r = svc.Execute();
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, r);
            return r;
        }
    }
}
