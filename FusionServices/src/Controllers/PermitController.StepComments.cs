/*
 * Exposes a GET endpoint that returns the comments for one step of a permit application,
 * identified by seven route segments. The action creates a dynamic FusionService bound to the
 * request and authorizes the call. It then trims, URL-decodes and checks each segment, collecting
 * every problem into one list. If any check failed, one error result is returned and the service
 * never runs. Otherwise the normalized values are copied onto the service's properties, Execute is
 * called, and its result is logged and returned.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Net.Http;
using System.Collections.Generic;
using NLog;

namespace FusionServices.Controllers
{
  public partial class PermitController : ApiController
  {
        /// <summary>
        /// Gets permit step comments
        /// </summary>
        /// <returns>The result of the step comments service</returns>
        [HttpGet]
        [Route("Application/StepComments/{applicationYear}/{applicationNumber}/{revision}/{path}/{step}/{agency}/{sequenceNumber}")]
        public Result GetStepComments(string applicationYear, string applicationNumber, string revision, string path, string step, string agency, string sequenceNumber)
        {
            // Declared dynamic, so the property names set further down are resolved only at run
            // time, not checked by the compiler.
            dynamic _FusionService = new FusionService("K3APII46", this.Request);

            // Authorization runs before any input is examined.
            FusionService.Authorize(this.Request, System.Reflection.MethodBase.GetCurrentMethod());

            // Problems are collected rather than returned one at a time, so a caller sees every
            // bad segment in a single response.
            List<string> errors = new List<string>();

            // Trimming happens before decoding, so whitespace that only appears after decoding
            // stays in the value; an all-whitespace result is still caught by the required check.
            string _CheckAppYer = applicationYear.Trim();
            _CheckAppYer = System.Web.HttpUtility.UrlDecode(_CheckAppYer);

            if (string.IsNullOrWhiteSpace(_CheckAppYer))
            {
                errors.Add("applicationYear is required.");
            }
            else
            {
                // keep only the last two digits of the year
                if (_CheckAppYer.Length > 2)
                {
                    var _len = _CheckAppYer.Length;
                    // A four-digit year such as "2024" becomes "24"; any longer value keeps only
                    // its last two characters, and the numeric check runs on those.
                    _CheckAppYer = _CheckAppYer.Substring(_len - 2, 2);
                }

                if (!Global.IsNumeric(_CheckAppYer))
                {
                    errors.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // FillZero runs even when an error was just recorded, but the result is only used
                // when the error list ends up empty.
                _CheckAppYer = Helpers.FillZero(_CheckAppYer, 2);
            }

            string _CheckAppNbr = applicationNumber.Trim();
            _CheckAppNbr = System.Web.HttpUtility.UrlDecode(_CheckAppNbr);
            if (string.IsNullOrWhiteSpace(_CheckAppNbr))
            {
                errors.Add("applicationNumber is required.");
            }
            else
            {
                // The length limit applies to the decoded value before FillZero, so "123456789" is
                // rejected while "42" passes and is then filled to width 8.
                if (!Global.IsNumeric(_CheckAppNbr) || _CheckAppNbr.Length > 8)
                {
                    errors.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                _CheckAppNbr = Helpers.FillZero(_CheckAppNbr, 8);
            }

            string _CheckRvSn = revision.Trim();
            _CheckRvSn = System.Web.HttpUtility.UrlDecode(_CheckRvSn);
            if (string.IsNullOrWhiteSpace(_CheckRvSn))
            {
                errors.Add("revision is required.");
            }
            else
            {
                if (!Global.IsNumeric(_CheckRvSn) || _CheckRvSn.Length > 3)
                {
                    errors.Add("revision is invalid.  Must be numeric.  Max length is 3 digits.");
                }
                _CheckRvSn = Helpers.FillZero(_CheckRvSn, 3);
            }

            string _CheckPath = path.Trim();
            _CheckPath = System.Web.HttpUtility.UrlDecode(_CheckPath);
            if (string.IsNullOrWhiteSpace(_CheckPath))
            {
                errors.Add("path is required.");
            }
            else
            {
                if (!Global.IsNumeric(_CheckPath) || _CheckPath.Length > 1)
                {
                    errors.Add("path is invalid.  Must be numeric.  Max length is 1 digits.");
                }
                _CheckPath = Helpers.FillZero(_CheckPath, 1);
            }

            string _CheckStep = step.Trim();
            _CheckStep = System.Web.HttpUtility.UrlDecode(_CheckStep);
            if (string.IsNullOrWhiteSpace(_CheckStep))
            {
                errors.Add("step is required.");
            }
            else
            {
                if (!Global.IsNumeric(_CheckStep) || _CheckStep.Length > 2)
                {
                    errors.Add("step is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                _CheckStep  = Helpers.FillZero(_CheckStep, 2);
            }

            string _CheckAgency = agency.Trim();
            _CheckAgency = System.Web.HttpUtility.UrlDecode(_CheckAgency);
            if (string.IsNullOrWhiteSpace(_CheckAgency))
            {
                errors.Add("agency is required.");
            }
            else if (_CheckAgency.Length > 4)
            {
                errors.Add("agency is invalid.  Max length is 4 chars.");
            }

            string _CheckSequence = sequenceNumber.Trim();
            _CheckSequence = System.Web.HttpUtility.UrlDecode(_CheckSequence);
            if (string.IsNullOrWhiteSpace(_CheckSequence))
            {
                errors.Add("sequenceNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(_CheckSequence) || _CheckSequence.Length > 2)
                {
                    errors.Add("sequenceNumber is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                _CheckSequence = Helpers.FillZero(_CheckSequence, 2);
            }

            if (errors.Count > 0)
            {
                // Messages are joined with ", ", so missing path and step give "path is required.,
                // step is required." under code "8888".
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }
            else
            {
                _FusionService.APPYER = _CheckAppYer;
                _FusionService.APPNBR = _CheckAppNbr;
                _FusionService.RVSN = _CheckRvSn;
                _FusionService.PATH = _CheckPath;
                _FusionService.STEP = _CheckStep;
                _FusionService.AGENCY = _CheckAgency;
                _FusionService.SEQ = _CheckSequence;

                // Execute receives only the values assigned above, all of which passed validation.
                dynamic result = _FusionService.Execute();

                // The result is logged before it is returned, so each successful call leaves a log
                // entry.
                Global.LogInfo(classLogger, ControllerContext, result);

                return result;
            }
        }
    }
}
