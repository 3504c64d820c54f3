/*
 * Web API actions that check and normalise request values, pass them to a FusionService identified
 * by a service code, run it, log the outcome and return its result. The step-detail lookup takes
 * seven route segments, the type-code listing takes no input, and the owner-name land search takes
 * form fields. Each action builds its service object and calls FusionService.Authorize before
 * anything else. Every input is validated in turn, with all problems collected into one list, so a
 * caller sees every bad field in a single "8888" error. Only then are values copied onto the
 * service's dynamic properties and Execute called.
 */
namespace FusionServices.Controllers
{
    using CS_threescale;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Formatting;
    using System.Security.Cryptography;
    using System.Web;
    using System.Web.Http;

    public partial class PermitController : ApiController
    {
        /// <summary>
        /// GetStepDetail [BPAPII53]
        /// </summary>
        [HttpGet]
        [Route("Application/StepDetail/{applicationYear}/{applicationNumber}/{revision}/{path}/{step}/{agency}/{sequenceNumber}")]
        public Result GetStepDetail(string applicationYear, string applicationNumber, string revision, string path, string step, string agency, string sequenceNumber)
        {
            // Service Definition parameters live here.
            dynamic service = new FusionService("BPAPII53", Request);

            // Check the SharedSecret key for authentication
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            // Validation never stops at the first bad field: each failure adds a message here, and
            // the list is checked once after all seven parameters.
            List<string> messages = new List<string>();

            // Validate params [APPYER]
            string _applicationYear = applicationYear.Trim();
            // Decoding happens after trimming, so an encoded space such as "%20" becomes " " and
            // is still caught by the whitespace check that follows.
            _applicationYear = HttpUtility.UrlDecode(_applicationYear);
            if (String.IsNullOrWhiteSpace(_applicationYear))
            {
                messages.Add("applicationYear is required.");
            }
            else
            {
                // Longer years are cut to their last two characters before the numeric check, e.g.
                // "2024" has length 4, Substring(2, 2) gives "24".
                if (_applicationYear.Length > 2)
                {
                    int i = _applicationYear.Length;
                    _applicationYear = _applicationYear.Substring(i - 2, 2);
                }

                if (!Global.IsNumeric(_applicationYear))
                {
                    messages.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                // Fill zeros
                _applicationYear = Helpers.FillZero(_applicationYear, 2);
            }

            // Validate params [APPLNBR]
            string _applicationNumber = applicationNumber.Trim();
            // Same pattern as the year, but an over-long value is rejected rather than shortened.
            _applicationNumber = HttpUtility.UrlDecode(_applicationNumber);
            if (String.IsNullOrWhiteSpace(_applicationNumber))
            {
                messages.Add("applicationNumber is required.");
            }
            else
            {
                // A value of nine or more characters fails here even if every character is a
                // digit.
                if (!Global.IsNumeric(_applicationNumber) || _applicationNumber.Length > 8)
                {
                    messages.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }

                // Fill zeros
                _applicationNumber = Helpers.FillZero(_applicationNumber, 8);
            }

            // Validate params [RVSN]
            string _revision = revision.Trim();
            _revision = HttpUtility.UrlDecode(_revision);
            if (String.IsNullOrWhiteSpace(_revision))
            {
                messages.Add("revision is required.");
            }
            else
            {
                // Revision allows up to three characters, so "1" and "001" both pass.
                if (!Global.IsNumeric(_revision) || _revision.Length > 3)
                {
                    messages.Add("revision is invalid.  Must be numeric.  Max length is 3 digits.");
                }

                // Fill zeros
                _revision = Helpers.FillZero(_revision, 3);
            }

            // Validate params [PATH]
            string _path = path.Trim();
            _path = HttpUtility.UrlDecode(_path);
            if (String.IsNullOrWhiteSpace(_path))
            {
                messages.Add("path is required.");
            }
            else
            {
                // Path is limited to a single character, so any value longer than one fails.
                if (!Global.IsNumeric(_path) || _path.Length > 1)
                {
                    messages.Add("path is invalid.  Must be numeric.  Max length is 1 digits.");
                }

                // Fill zeros
                _path = Helpers.FillZero(_path, 1);
            }

            // Validate params [STEP]
            string _step = step.Trim();
            _step = HttpUtility.UrlDecode(_step);
            if (String.IsNullOrWhiteSpace(_step))
            {
                messages.Add("step is required.");
            }
            else
            {
                // Step and sequenceNumber share the two-character limit.
                if (!Global.IsNumeric(_step) || _step.Length > 2)
                {
                    messages.Add("step is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                // Fill zeros
                _step = Helpers.FillZero(_step, 2);
            }

            // Validate params [AGENCY]
            string _agency = agency.Trim();
            _agency = HttpUtility.UrlDecode(_agency);
            if (String.IsNullOrWhiteSpace(_agency))
            {
                messages.Add("agency is required.");
            }
            else
            {
                // Agency has no numeric check and no fill step, so it goes to the service as
                // trimmed and decoded, up to four characters of any kind.
                if (_agency.Length > 4)
                {
                    messages.Add("agency is invalid.  Max length is 4 chars.");
                }
            }

            // Validate params [SEQ]
            string _sequenceNumber = sequenceNumber.Trim();
            _sequenceNumber = HttpUtility.UrlDecode(_sequenceNumber);
            if (String.IsNullOrWhiteSpace(_sequenceNumber))
            {
                messages.Add("sequenceNumber is required.");
            }
            else
            {
                // Like the other numeric fields, the fill below still runs when this check adds a
                // message, but that value is never used because the error return comes first.
                if (!Global.IsNumeric(_sequenceNumber) || _sequenceNumber.Length > 2)
                {
                    messages.Add("sequenceNumber is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                // Fill zeros
                _sequenceNumber = Helpers.FillZero(_sequenceNumber, 2);
            }

            // Return an error if messages present
            if (messages.Count > 0)
            {
                // All messages are joined with ", " into one text, e.g. "path is required., step
                // is required.", and the service is never executed.
                return FusionService.ErrorResult("8888", String.Join(", ", messages.ToArray()));
            }

            // Set parameters
            service.APPYER = _applicationYear;
            // The service's property names match the bracketed tags in the validation comments
            // above.
            service.APPNBR = _applicationNumber;
            service.RVSN = _revision;
            service.PATH = _path;
            service.STEP = _step;
            service.AGENCY = _agency;
            service.SEQ = _sequenceNumber;

            // Execute the service
            dynamic _result = service.Execute();

            // Trace
            Global.LogInfo(classLogger, ControllerContext, _result);

            // Whatever Execute returns is handed back unchanged after logging.
            return _result;
        }

        /// <summary>
        /// GetApplTypeCodes [BPAPII58]
        /// </summary>
        [HttpGet]
        [Route("Application/ApplTypeCodes")]
        public Result GetApplTypeCodes()
        {
            // Service Definition parameters live here.
            dynamic service = new FusionService("BPAPII58", Request);

            // Check the SharedSecret key for authentication
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            // Execute the service
            dynamic _result = service.Execute();

            // Trace
            Global.LogInfo(classLogger, ControllerContext, _result);

            // This action sets no parameters, so it only authorizes, executes and logs.
            return _result;
        }

        /// <summary>
        /// SearchLandInfoByOwnerName [BPAPII59]
        /// </summary>
        [HttpPost]
        [Route("Application/SearchLandInfo/ByOwnerName")]
        public Result PostSearchLandInfoByOwnerName([FromBody] FormDataCollection formData)
        {
            // Service Definition parameters live here.
            dynamic service = new FusionService("BPAPII59", Request);

            // Check the SharedSecret key for authentication
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            // Same collect-then-fail pattern as GetStepDetail, over three form fields.
            List<string> messages = new List<string>();

            // Validate params [OWNAME]
            string _ownerName = formData.Get("ownerName") ?? "";
            // A missing field becomes "" through the ?? fallback, so decoding and the required
            // check always get a string.
            _ownerName = HttpUtility.UrlDecode(_ownerName);
            if (String.IsNullOrWhiteSpace(_ownerName))
            {
                messages.Add("ownerName is required.");
            }
            else
            {
                // The owner name is cut to 30 characters and upper-cased, and it gets no
                // character-type check.
                _ownerName = Helpers.Truncate(_ownerName, 30).ToUpper();
            }

            // Validate params [ROWS]
            string _rows = formData.Get("rows") ?? "0050";
            // A missing rows field arrives as "0050", while a present but blank one is reset to
            // "0050" just below.
            _rows = HttpUtility.UrlDecode(_rows);
            if (String.IsNullOrWhiteSpace(_rows))
            {
                _rows = "0050";
            }
            else
            {
                // Only values the caller actually supplied reach this check.
                if (!Global.IsNumeric(_rows) || _rows.Length > 4)
                {
                    messages.Add("rows is invalid.  Must be numeric.  Max length is 4 digits.");
                }
            }

            // Fill zeros
            _rows = Helpers.FillZero(_rows, 4);

            // Validate params [PAGEN]
            string _page = formData.Get("pageNumber") ?? "00001";
            // pageNumber follows the same rules as rows, with "00001" as the default and a
            // five-character limit.
            _page = HttpUtility.UrlDecode(_page);
            if (String.IsNullOrWhiteSpace(_page))
            {
                _page = "00001";
            }
            else
            {
                // A caller-supplied page of six or more characters is rejected here.
                if (!Global.IsNumeric(_page) || _page.Length > 5)
                {
                    messages.Add("pageNumber is invalid.  Must be numeric.  Max length is 5 digits.");
                }
            }

            // Fill zeros
            _page = Helpers.FillZero(_page, 5);

            // Return an error if messages present
            if (messages.Count > 0)
            {
                // An invalid rows or pageNumber stops the search even when ownerName is valid.
                return FusionService.ErrorResult("8888", String.Join(", ", messages.ToArray()));
            }

            // Set parameters
            service.OWNAME = _ownerName;
            // Rows and page are passed as the filled strings, not as numbers.
            service.ROWS = _rows;
            service.PAGEN = _page;

            // Execute the service
            dynamic _result = service.Execute();

            // Trace
            Global.LogInfo(classLogger, ControllerContext, _result);

            // The search result is logged and returned unchanged, as in the other two actions.
            return _result;
        }
    }
}
