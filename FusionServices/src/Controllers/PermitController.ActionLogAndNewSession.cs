/*
 * Serves two GET endpoints of the permit controller, each backed by a dynamic FusionService object
 * built for a given program identifier. The action-log comments endpoint trims and URL-decodes
 * eleven route values and validates each one. It collects every failure in a list rather than
 * stopping at the first, so the caller gets all problems at once. It copies the values onto the
 * service and executes it only when no error was recorded, then logs and returns the result. The
 * new-session endpoint takes no input, sets a single type value, and executes without logging.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Http.Results;
using System.Web.UI;

namespace FusionServices.Controllers
{
    public partial class PermitController : ApiController
    {
        [HttpGet()]
        [Route("Application/ActionLogDetailComments/{applicationYear}/{applicationNumber}/{revision}/{path}/{step}/{agency}/{sequenceNumber}/{actionDate}/{actionType}/{actionBy}/{systemTime}")]
        public Result GetActionLogDetailComments(string applicationYear, string applicationNumber, string revision, string path, string step, string agency, string sequenceNumber, string actionDate, string actionType, string actionBy, string systemTime)
        {
            // The service is created with the request before authorization runs; its input
            // properties are assigned only after validation passes.
            dynamic service = new FusionService("K3APII47", this.Request);

            FusionService.Authorize(this.Request, System.Reflection.MethodBase.GetCurrentMethod());
            
            List<string> errorMsg = new List<string>();

            // Trimming happens before URL decoding, so an encoded space such as %20 survives the
            // trim and becomes a real space afterwards; the whitespace check below still rejects a
            // value made only of such spaces.
            string AT_AT_APPYER = applicationYear.Trim();
            AT_AT_APPYER = System.Web.HttpUtility.UrlDecode(AT_AT_APPYER);

            if (string.IsNullOrWhiteSpace(AT_AT_APPYER))
            {
                errorMsg.Add("applicationYear is required.");
            }
            else
            {
                // A year longer than two characters keeps only its last two, so 2024 becomes 24.
                // Only those trailing two are checked for digits, unlike the other numeric keys,
                // which are rejected when too long rather than shortened.
                if (AT_AT_APPYER.Length > 2)
                {
                    var numChars = AT_AT_APPYER.Length;
                    AT_AT_APPYER = AT_AT_APPYER.Substring(numChars - 2, 2);
                }

                if (!Global.IsNumeric(AT_AT_APPYER))
                {
                    errorMsg.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                // FillZero runs even after the numeric check has failed; that is harmless because
                // any recorded error returns before the value reaches the service.
                AT_AT_APPYER = Helpers.FillZero(AT_AT_APPYER, 2);
            }

            string AT_AT_APPNBR = applicationNumber.Trim();
            AT_AT_APPNBR = System.Web.HttpUtility.UrlDecode(AT_AT_APPNBR);

            if (string.IsNullOrWhiteSpace(AT_AT_APPNBR))
            {
                errorMsg.Add("applicationNumber is required.");
            }
            else
            {
                // The length limit here matches the width passed to FillZero below, so an accepted
                // value never exceeds the width it is filled to.
                if (!Global.IsNumeric(AT_AT_APPNBR) || AT_AT_APPNBR.Length > 8)
                {
                    errorMsg.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }

                AT_AT_APPNBR = Helpers.FillZero(AT_AT_APPNBR, 8);
            }

            string AT_AT_RVSN = revision.Trim();
            AT_AT_RVSN = System.Web.HttpUtility.UrlDecode(AT_AT_RVSN);

            if (string.IsNullOrWhiteSpace(AT_AT_RVSN))
            {
                errorMsg.Add("revision is required.");
            }
            else
            {
                if (!Global.IsNumeric(AT_AT_RVSN) || AT_AT_RVSN.Length > 3)
                {
                    errorMsg.Add("revision is invalid.  Must be numeric.  Max length is 3 digits.");
                }

                AT_AT_RVSN = Helpers.FillZero(AT_AT_RVSN, 3);
            }

            string AT_AT_PATH = path.Trim();
            AT_AT_PATH = System.Web.HttpUtility.UrlDecode(AT_AT_PATH);

            if (string.IsNullOrWhiteSpace(AT_AT_PATH))
            {
                errorMsg.Add("path is required.");
            }
            else
            {
                if (!Global.IsNumeric(AT_AT_PATH) || AT_AT_PATH.Length > 1)
                {
                    errorMsg.Add("path is invalid.  Must be numeric.  Max length is 1 digits.");
                }

                // With a width of 1 and a one-character limit, path must be a single digit.
                AT_AT_PATH = Helpers.FillZero(AT_AT_PATH, 1);
            }

            string AT_AT_STEP = step.Trim();
            AT_AT_STEP = System.Web.HttpUtility.UrlDecode(AT_AT_STEP);

            if (string.IsNullOrWhiteSpace(AT_AT_STEP))
            {
                errorMsg.Add("step is required.");
            }
            else
            {
                if (!Global.IsNumeric(AT_AT_STEP) || AT_AT_STEP.Length > 2)
                {
                    errorMsg.Add("step is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                AT_AT_STEP = Helpers.FillZero(AT_AT_STEP, 2);
            }

            // Agency is only checked for presence and length, with no numeric test and no
            // FillZero, so it is passed on as decoded.
            string AT_AT_AGENCY = agency.Trim();
            AT_AT_AGENCY = System.Web.HttpUtility.UrlDecode(AT_AT_AGENCY);

            if (string.IsNullOrWhiteSpace(AT_AT_AGENCY))
            {
                errorMsg.Add("agency is required.");
            }
            else if (AT_AT_AGENCY.Length > 4)
            {
                errorMsg.Add("agency is invalid.  Max length is 4 chars.");
            }

            string AT_AT_SEQ = sequenceNumber.Trim();
            AT_AT_SEQ = System.Web.HttpUtility.UrlDecode(AT_AT_SEQ);

            if (string.IsNullOrWhiteSpace(AT_AT_SEQ))
            {
                errorMsg.Add("sequenceNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(AT_AT_SEQ) || AT_AT_SEQ.Length > 2)
                {
                    errorMsg.Add("sequenceNumber is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                AT_AT_SEQ = Helpers.FillZero(AT_AT_SEQ, 2);
            }

            string AT_AT_LOGDAT = actionDate.Trim();
            AT_AT_LOGDAT = System.Web.HttpUtility.UrlDecode(AT_AT_LOGDAT);

            if (string.IsNullOrWhiteSpace(AT_AT_LOGDAT))
            {
                errorMsg.Add("actionDate is required.");
            }
            else if (!Global.IsValidMMddyy(AT_AT_LOGDAT) || AT_AT_LOGDAT.Length > 6)
            {
                errorMsg.Add("actionDate is invalid.  Must be MMddyy.  Max length is 6 digits.");
            }

            string AT_AT_LOGCD = actionType.Trim();
            AT_AT_LOGCD = System.Web.HttpUtility.UrlDecode(AT_AT_LOGCD);

            // Action type and action by take any characters up to three, with no format check and
            // no fill.
            if (string.IsNullOrWhiteSpace(AT_AT_LOGCD))
            {
                errorMsg.Add("actionType is required.");
            }
            else if (AT_AT_LOGCD.Length > 3)
            {
                errorMsg.Add("actionType is invalid.  Max length is 3 chars.");
            }

            string AT_AT_LOGABY = actionBy.Trim();
            AT_AT_LOGABY = System.Web.HttpUtility.UrlDecode(AT_AT_LOGABY);

            if (string.IsNullOrWhiteSpace(AT_AT_LOGABY))
            {
                errorMsg.Add("actionBy is required.");
            }
            else if (AT_AT_LOGABY.Length > 3)
            {
                errorMsg.Add("actionBy is invalid.  Max length is 3 chars.");
            }

            string AT_AT_LOGTM = systemTime.Trim();
            AT_AT_LOGTM = System.Web.HttpUtility.UrlDecode(AT_AT_LOGTM);

            if (string.IsNullOrWhiteSpace(AT_AT_LOGTM))
            {
                errorMsg.Add("systemTime is required.");
            }
            else if (!Global.IsValidHHmmss(AT_AT_LOGTM) || AT_AT_LOGTM.Length > 6)
            {
                errorMsg.Add("systemTime is invalid.  Must be HHmmss.  Max length is 6 digits.");
            }

            // All messages are joined with ", " into one error result under code 8888. For
            // example, a missing step and a five-digit path yield two messages in a single
            // response.
            if (errorMsg.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errorMsg.ToArray()));
            }

            // These assignments go through a dynamic object, so the property names are resolved at
            // runtime and a misspelled name is not caught by the compiler.
            service.AT_AT_APPYER = AT_AT_APPYER;
            service.AT_AT_APPNBR = AT_AT_APPNBR;
            service.AT_AT_RVSN = AT_AT_RVSN;
            service.AT_AT_PATH = AT_AT_PATH;
            service.AT_AT_STEP = AT_AT_STEP;
            service.AT_AT_AGENCY = AT_AT_AGENCY;
            service.AT_AT_SEQ = AT_AT_SEQ;
            service.AT_AT_LOGDAT = AT_AT_LOGDAT;
            service.AT_AT_LOGCD = AT_AT_LOGCD;
            service.AT_AT_LOGABY = AT_AT_LOGABY;
            service.AT_AT_LOGTM = AT_AT_LOGTM;

            var result = service.Execute();

            // The result is logged with the controller context before being returned to the
            // caller.
            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }

        [HttpGet()]
        [Route("Application/NewPermitSession")]
        public Result GetNewPermitSession()
        {
            dynamic service = new FusionService("K3APII55A", this.Request);
            
            FusionService.Authorize(this.Request, System.Reflection.MethodBase.GetCurrentMethod());

            // No route values exist here, so nothing is validated and the service receives only
            // this fixed type value.
            service.AT_AT_TYPE = "N";

            // Unlike the action-log endpoint, this result is returned without a Global.LogInfo
            // call.
            var result = service.Execute();

            return result;
        }
    }
}
