using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using NLog;
using System.Web.Http.Controllers;
using System.Reflection;

namespace FusionServices.Controllers
{
    /// <summary>
    /// The web controller is mapped to the url to expose the web service.
    ///
    /// The controller extends the ApiController which provides the default methods of handling 
    /// the GET, DELETE, PUT, and POST requests.
    ///
    /// </summary>
    public partial class EmployeeSelfServiceController : ApiController
    {
        #region  Static Methods
        // The new instance of the nlog logger class to use to log messages tot the logger class
        private static readonly Logger classLogger = LogManager.GetCurrentClassLogger();
        #endregion

        #region public methods


        #region GetEmployee
        /// <summary>
        /// GET: Get EmployeePosition
        /// </summary>
        [HttpGet()]
        [Route("EmployeePosition/{userNumber}/{userPIN}/{rows}/{pageNumber}")]
        public Result GetEmployeePosition(string userNumber, string userPIN, string rows, string pageNumber) {

            // The procedure's parameters are set as dynamic members on this object, so a
            // misspelled AT_AT_ name is not caught at compile time.
            dynamic fusion = new FusionService("PRKI010", Request);

            // Telling the library to authorize using the current calling method.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Keep track of errors for the user
            List<string> errors = new List<string>();

            // Validation rules for entering the procedure.

            // userNumber is a required string up to 10 characters.
            string _userNumber = userNumber.Trim();
            // Trim runs before decoding, so whitespace that only appears after decoding (such as
            // an encoded space) is not trimmed and still reaches the numeric and length checks.
            _userNumber = HttpUtility.UrlDecode(_userNumber);

            if (string.IsNullOrWhiteSpace(_userNumber)) {
                errors.Add("userNumber is required.");
            } else {

                // The 10-digit limit is checked on the decoded value. The value is sent unpadded,
                // unlike rows and pageNumber.
                if (!Global.IsNumeric(_userNumber) || _userNumber.Length > 10)
                    errors.Add("userNumber is invalid.  Must be numeric.  Max length is 10 digits.");
            }

            // userPIN is a required string up to 10 characters.
            string _userPIN = userPIN;
            // Unlike userNumber, the PIN is not trimmed, so surrounding spaces stay part of the
            // value that is checked.
            _userPIN = HttpUtility.UrlDecode(_userPIN);
            if (string.IsNullOrWhiteSpace(_userPIN)) {
                errors.Add("userPIN is required.");
            } else {

                if (!Global.IsNumeric(_userPIN) || _userPIN.Length > 10)
                    errors.Add("userPIN is invalid.  Must be numeric.  Max length is 10 digits.");
            }


            // rows is a required numeric string and needs to be 0 filled to 4.
            string _rows = rows;
            _rows = HttpUtility.UrlDecode(_rows);
            if (string.IsNullOrWhiteSpace(_rows)) {
                errors.Add("rows is required.");
            } else {

                if (!Global.IsNumeric(_rows) || _rows.Length > 4) {
                    errors.Add("rows is invalid.  Must be numeric.  Max length is 4 digits.");
                }

                // Padding runs even when the value was just rejected. That does no harm, because
                // any error returns before parameters are set. Example: "25" becomes "0025".
                _rows = Helpers.FillZero(_rows, 4);
            }

            // pageNumber is a required numeric string and needs to be 0 filled to 5.
            string _pageNumber = pageNumber;
            _pageNumber = HttpUtility.UrlDecode(_pageNumber);
            if (string.IsNullOrWhiteSpace(_pageNumber)) {
                errors.Add("pageNumber is required.");
            } else {

                if (!Global.IsNumeric(_pageNumber) || _pageNumber.Length > 5) {
                    errors.Add("pageNumber is invalid.  Must be numeric.  Max length is 5 digits.");
                }

                // Example: "3" becomes "00003". The length check runs before padding, so a 5-digit
                // value is passed through unchanged.
                _pageNumber = Helpers.FillZero(_pageNumber, 5);
            }


            // All input errors are gathered first so the caller sees every problem in one
            // response. They are joined with ", " under code "8888", and the procedure is never
            // run.
            if (errors.Count > 0) {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // Send in the SQL parameters in as strings with zeros filled (input and outputs)
            fusion.AT_AT_ROWS = _rows;
            fusion.AT_AT_IUSR = _userNumber;
            fusion.AT_AT_PAGE = _pageNumber;
            fusion.AT_AT_IPIN = _userPIN;


            // Execute the stored procedure without a return dataset.  Only output parameters are used.
            var results = fusion.Execute();

            // Optional, Log All Results
            Global.LogInfo(classLogger, this.ControllerContext, results);

            // Return the results :  If you only want output parameters, use "return results;" 
            // If you want the dataset, use "return results.Data;".  Results.Data contains the PDO results.
            return results; 

        }
        #endregion GetEmployee

        #region Get Check History
        /// <summary>
        /// POST: Post CheckHistory
        /// </summary>
        [HttpPost()]
        [Route("CheckHistory")]
        public Result PostCheckHistory([FromBody] FormDataCollection formBody) {

            // Authorization is requested only after the service object is built for this
            // procedure, so the two steps stay in this order.
            dynamic fusion = new FusionService("PRKI011", Request);

            // Telling the library to authorize using the current calling method.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Keep track of errors for the user
            List<string> errors = new List<string>();

            // Validation rules for entering the procedure.

            // checkCentury is an optional numeric string of 1 digit.
            string _checkCentury = formBody.Get("checkCentury") ?? "";
            _checkCentury = HttpUtility.UrlDecode(_checkCentury);
            if (string.IsNullOrWhiteSpace(_checkCentury)) {
                // An empty century defaults to "1". Any supplied value must be exactly one digit.
                _checkCentury = "1";
            } else {
                if (!Global.IsNumeric(_checkCentury) || _checkCentury.Length > 1) {
                    errors.Add("checkCentury is invalid.  Must be numeric.  Max length is 1 digit.");
                }
            }

            // checkYear is an optional numeric string and needs to be 0 filled to 2
            string _checkYear = formBody.Get("checkYear") ?? "";
            _checkYear = HttpUtility.UrlDecode(_checkYear);
            if (string.IsNullOrWhiteSpace(_checkYear)) {
                // An empty year defaults to the current year on the server clock.
                _checkYear = DateTime.Now.Year.ToString();
                // This keeps the last two digits of the four-digit year, to match the two-digit
                // width used for supplied years.
                _checkYear = _checkYear.Substring(2, 2);
            } else {

                if (!Global.IsNumeric(_checkYear) || _checkYear.Length > 2) {
                    errors.Add("checkYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                // A supplied year is zero-filled, so "5" becomes "05".
                _checkYear = Helpers.FillZero(_checkYear, 2);
            }

            // checkMonth is an optional numeric string and needs to be 0 filled to 2
            string _checkMonth = formBody.Get("checkMonth") ?? "";
            _checkMonth = HttpUtility.UrlDecode(_checkMonth);
            if (string.IsNullOrWhiteSpace(_checkMonth)) {
                // An empty month stays empty rather than being defaulted or padded, unlike century
                // and year.
                _checkMonth = "";
            } else {

                if (!Global.IsNumeric(_checkMonth) || _checkMonth.Length > 2) {
                    errors.Add("checkMonth is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                _checkMonth = Helpers.FillZero(_checkMonth, 2);
            }

            // checkDay is an optional numeric string and needs to be 0 filled to 2
            string _checkDay = formBody.Get("checkDay") ?? "";
            _checkDay = HttpUtility.UrlDecode(_checkDay);
            if (string.IsNullOrWhiteSpace(_checkDay)) {
                // An empty day stays empty and is sent as an empty string.
                _checkDay = "";
            } else {
                if (!Global.IsNumeric(_checkDay) || _checkDay.Length > 2) {
                    errors.Add("checkDay is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                _checkDay = Helpers.FillZero(_checkDay, 2);
            }


            // userNumber is a required string up to 10 characters.
            string _userNumber = formBody.Get("userNumber") ?? "";
            // In the form body the value is also trimmed before decoding, so decoded whitespace is
            // kept and checked.
            _userNumber = _userNumber.Trim();
            _userNumber = HttpUtility.UrlDecode(_userNumber);

            if (string.IsNullOrWhiteSpace(_userNumber)) {
                errors.Add("userNumber is required.");
            } else {

                if (!Global.IsNumeric(_userNumber) || _userNumber.Length > 10)
                    errors.Add("userNumber is invalid.  Must be numeric.  Max length is 10 digits.");
            }

            // userPIN is a required string up to 10 characters.
            string _userPIN = formBody.Get("userPIN") ?? "";
            _userPIN = HttpUtility.UrlDecode(_userPIN);
            if (string.IsNullOrWhiteSpace(_userPIN)) {
                errors.Add("userPIN is required.");
            } else {

                if (!Global.IsNumeric(_userPIN) || _userPIN.Length > 10)
                    errors.Add("userPIN is invalid.  Must be numeric.  Max length is 10 digits.");
            }

            // rows is an optional numeric string and needs to be 0 filled to 4.
            string _rows = formBody.Get("rows") ?? "";
            _rows = HttpUtility.UrlDecode(_rows);
            if (string.IsNullOrWhiteSpace(_rows)) {
                // Unlike the GET endpoint, rows is optional here and defaults to 10, padded to
                // "0010".
                _rows = "10";
                _rows = Helpers.FillZero(_rows, 4);
            } else {

                if (!Global.IsNumeric(_rows) || _rows.Length > 4) {
                    errors.Add("rows is invalid.  Must be numeric.  Max length is 4 digits.");
                }

                _rows = Helpers.FillZero(_rows, 4);
            }

            // pageNumber is an optional numeric string and needs to be 0 filled to 5.
            string _pageNumber = formBody.Get("pageNumber") ?? "";
            _pageNumber = HttpUtility.UrlDecode(_pageNumber);
            if (string.IsNullOrWhiteSpace(_pageNumber)) {
                // pageNumber defaults to the first page, padded to "00001".
                _pageNumber = "1";
                _pageNumber = Helpers.FillZero(_pageNumber, 5);
            } else {

                if (!Global.IsNumeric(_pageNumber) || _pageNumber.Length > 5) {
                    errors.Add("pageNumber is invalid.  Must be numeric.  Max length is 5 digits.");
                }

                _pageNumber = Helpers.FillZero(_pageNumber, 5);
            }

            // userSocial is an optional numeric string up to 9 characters.
            string _userSocial = formBody.Get("userSocial") ?? "";
            // Trimming happens before decoding here as well.
            _userSocial = _userSocial.Trim();
            _userSocial = HttpUtility.UrlDecode(_userSocial);

            if (string.IsNullOrWhiteSpace(_userSocial)) {
                // An empty social value is sent as an empty string. A non-empty value must be at
                // most 9 digits and is not padded.
                _userSocial = "";
            } else {
                if (!Global.IsNumeric(_userSocial) || _userSocial.Length > 9)
                    errors.Add("userSocial is invalid.  Must be numeric.  Max length is 9 digits.");
            }

            // This uses the same all-errors-at-once return as the GET endpoint. Nothing is sent to
            // the procedure when any field fails.
            if (errors.Count > 0) {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // Send in the SQL parameters in as strings with zeros filled (input and outputs)
            fusion.AT_AT_ROWS = _rows;
            fusion.AT_AT_IUSR = _userNumber;
            fusion.AT_AT_PAGE = _pageNumber;
            fusion.AT_AT_IPIN = _userPIN;
            // Optional fields are always assigned, even when empty, so every parameter the
            // procedure expects is present.
            fusion.AT_AT_SSN = _userSocial;
            fusion.AT_AT_CHKC = _checkCentury;
            fusion.AT_AT_CHKY = _checkYear;
            fusion.AT_AT_CHKM = _checkMonth;
            fusion.AT_AT_CHKD = _checkDay;


            // Execute the stored procedure without a return dataset.  Only output parameters are used.
            var results = fusion.Execute();

            // Optional, Log All Results
            Global.LogInfo(classLogger, this.ControllerContext, results);

            // Return the results :  If you only want output parameters, use "return results;" 
            // If you want the dataset, use "return results.Data;".  Results.Data contains the PDO results.
            return results; 

        }
        #endregion Get Check History        


        #endregion

    }
}
