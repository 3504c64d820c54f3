/*
 * The two GET actions here validate their route values and gather every problem into one error
 * list. Only when that list is empty do they copy the cleaned values onto a dynamic FusionService
 * request, run Execute, log the result and return it. GetRenewLicensesForBiz sends a zero-filled
 * control number with renewals set to "Y". GetLicenseClassByDate sends a license class and a date
 * range from the given start date to today.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Reflection;
using NLog;


namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {
        [HttpGet]
        [Route("RenewLicensesForBiz/{controlNumber}")]
        public Result GetRenewLicensesForBiz(string controlNumber)
        {
            // nl is dynamic, so the AT_AT_* names assigned later are bound at runtime and the
            // compiler does not check them.
            dynamic nl = new FusionService("OLAPII02A", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Problems are collected rather than returned at the first one, so a caller sees every
            // bad value in one response.
            var errors = new List<string>();

            //pager
            var _pager = "1";
            _pager = HttpUtility.UrlDecode(_pager).Trim();
            if (string.IsNullOrWhiteSpace(_pager))
            {
                _pager = "1";
            }
            else if(_pager.Length > 1)
            {
                errors.Add("Pager is invalid.  Must be 1 char.");
            }

            //controlNumber
            var _controlNumber = controlNumber;
            _controlNumber = HttpUtility.UrlDecode(_controlNumber).Trim();
            if(string.IsNullOrWhiteSpace(_controlNumber))
            {
                errors.Add("controlNumber is required.");
            }
            else
            {
                // A value that fails this check still reaches FillZero below, but the non-empty
                // errors list returns before that value is used.
                if (!Global.IsNumeric(_controlNumber) || _controlNumber.Length > 7)
                {
                    errors.Add("controlNumber is invalid.  Must be numeric.  Max length is 7 digits.");
                }

                // Width 7 matches the 7-digit limit checked just above.
                _controlNumber = Helpers.FillZero(_controlNumber, 7);
            }

            //rows
            var _rows = "9999";
            _rows = HttpUtility.UrlDecode(_rows).Trim();
            if (string.IsNullOrWhiteSpace(_rows))
            {
                _rows = "9999";
            }
            else
            {
                if (!Global.IsNumeric(_rows) || _rows.Length > 4)
                {
                    errors.Add("rows is invalid.  Must be 4 digit numeric");
                }

                _rows = Helpers.FillZero(_rows, 4);
            }

            //validation results
            if (errors.Count > 0)
            {
                // This returns before any field is set on nl, so Execute is not reached with
                // invalid input. All messages are joined with ", " under the single code "8888".
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            nl.AT_AT_BUSNBR = _controlNumber;
            nl.AT_AT_PAGER = _pager;
            nl.AT_AT_ROWS = _rows;
            // This action alone sets the renewals field. GetLicenseClassByDate leaves it unset and
            // uses a different program name.
            nl.AT_AT_RENEWALS = "Y";            

            dynamic result = nl.Execute();
            // The logged object is the same one returned to the caller.
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
            return result;
        }

        [HttpGet]
        [Route("LicenseClassByDate/{licenseClass}/{startDate}")]
        public Result GetLicenseClassByDate(string licenseClass, string startDate)
        {
            dynamic nl = new FusionService("OLAPII02", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var errors = new List<string>();

            //licenseClass
            var _licenseClass = licenseClass;
            _licenseClass = HttpUtility.UrlDecode(_licenseClass).Trim();
            if (string.IsNullOrWhiteSpace(_licenseClass))
            {
                // A blank class is sent as an empty string rather than rejected, and a non-blank
                // class is not padded, unlike the control number.
                _licenseClass = "";
            }
            else
            {
                if (_licenseClass.Length > 7)
                {
                    errors.Add("licenseClass is invalid.  Max length is 7 char.");
                }
            }

            //pager
            var _pager = "1";
            _pager = HttpUtility.UrlDecode(_pager).Trim();
            if (string.IsNullOrWhiteSpace(_pager))
            {
                _pager = "1";
            }
            else if (_pager.Length > 1)
            {
                errors.Add("Pager is invalid.  Must be 1 char.");
            }

            //startDate
            var _startDate = startDate;
            _startDate = HttpUtility.UrlDecode(_startDate).Trim();
            //Optional 
            if (string.IsNullOrWhiteSpace(_startDate))
            {
                // A blank start date becomes eight zeros, the same width as a valid MMddyyyy
                // value.
                _startDate = "00000000";
            }
            else
            {
                // Both tests apply, so a value must parse as MMddyyyy and also be no longer than 8
                // characters.
                if (!Global.IsValidMMddyyyy(_startDate) || _startDate.Length > 8)
                {
                    errors.Add("StartDate is invalid.  Must be valid date in MMddyyyy format");
                }
            }

            //currentDate
            var _currentDate = DateTime.Now.ToString("MMddyyyy");

            

            //rows
            var _rows = "0100";
            _rows = HttpUtility.UrlDecode(_rows).Trim();
            if (string.IsNullOrWhiteSpace(_rows))
            {
                _rows = "0100";
            }
            else
            {
                if (!Global.IsNumeric(_rows) || _rows.Length > 4)
                {
                    errors.Add("rows is invalid.  Must be 4 digit numeric");
                }

                _rows = Helpers.FillZero(_rows, 4);
            }

            //validation results
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            nl.AT_AT_CLASS = _licenseClass;
            nl.AT_AT_STRDAT = _startDate;
            // The end date is the server's local date at request time, in the same MMddyyyy form,
            // so the range ends today.
            nl.AT_AT_ENDDAT = _currentDate;
            nl.AT_AT_PAGER = _pager;
            nl.AT_AT_ROWS = _rows;            

            dynamic result = nl.Execute();
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
            return result;
        }

      
    }
}
