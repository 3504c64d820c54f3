/*
 * Exposes three HTTP endpoints. Each builds a dynamic FusionService bound to a named program,
 * authorizes the request, URL-decodes its inputs and copies them onto the service's dynamic
 * properties, then executes it and logs and returns the Result. PostInspection and GetAssessFee
 * validate every input first and gather all messages into one list. If any message was gathered,
 * they return a single error result instead, so the service does not run. GetAddComment passes its
 * route values through without checks.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    [RoutePrefix("v{id:int}/Naviline/Inspection")]
    public partial class InspectionController : ApiController
    {
        /// <summary>
        /// One logger shared by all actions; Global.LogInfo writes each execution result through
        /// it.
        /// </summary>
        private static readonly NLog.Logger classLogger = LogManager.GetCurrentClassLogger();

        // POST /V1/Naviline/Inspection/PostInspection
        [HttpPost]
        [Route("PostInspection")]
        public Result PostInspection([FromBody] FormDataCollection formData)
        {
            // Because the service is dynamic, the property assignments below are resolved by name
            // at run time, so a misspelled property name is not caught by the compiler.
            dynamic service = new FusionService("BPAPII12L", Request);

            FusionService.Authorize( Request, MethodBase.GetCurrentMethod());

            // Errors are collected rather than returned one at a time, so a caller sees every bad
            // field in one response.
            var errors = new List<string>();

            // A missing field becomes "", so absent and blank values fail the same whitespace
            // check.
            var inspectionIVR = formData.Get("inspectionIVR") ?? "";
            inspectionIVR = HttpUtility.UrlDecode(inspectionIVR);

            if (String.IsNullOrWhiteSpace(inspectionIVR))
            {
                errors.Add("inspectionIVR is required.");
            }
            else
            {
                if ((!Global.IsNumeric(inspectionIVR)) || inspectionIVR.Length > 9)
                {
                    errors.Add("inspectionIVR is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                // Padding to width 9 runs even after an error was just recorded; this is harmless
                // because any recorded error stops the method before the service is called.
                inspectionIVR = Helpers.FillZero(inspectionIVR, 9);
            }

            var inspectorID = formData.Get("inspectorID") ?? "";
            // The alternate name is read only when inspectorID is missing or blank, so inspectorID
            // wins when both are sent.
            if (String.IsNullOrWhiteSpace(inspectorID))
            {
                // try alternate parameter name
                inspectorID = formData.Get("inspectorIVR") ?? "";
            }
            // Decoding happens after the parameter name is chosen, so the fallback test sees the
            // raw value.
            inspectorID = HttpUtility.UrlDecode(inspectorID);

            if (String.IsNullOrWhiteSpace(inspectorID))
            {
                errors.Add("inspectorID is required.");
            }
            else if (inspectorID.Length > 5)
            {
                errors.Add("inspectorID is invalid. Max length is 5 chars.");
            }

            var state = formData.Get("state") ?? "";
            state = HttpUtility.UrlDecode(state);

            if (String.IsNullOrWhiteSpace(state))
            {
                errors.Add("state is required.");
            }
            else if (state.Length > 2)
            {
                errors.Add("state is invalid. Max length is 2 chars.");
            }

            var finalFlag = formData.Get("finalFlag") ?? "";
            finalFlag = HttpUtility.UrlDecode(finalFlag);

            if (String.IsNullOrWhiteSpace(finalFlag))
            {
                // A missing finalFlag is not an error; it defaults to "N".
                finalFlag = "N";
            }
            else
            {
                if (finalFlag.Length > 1)
                {
                    // Longer input is cut to one character before the Y/N check, so only its
                    // leading character is judged, in either case.
                    finalFlag = Helpers.Truncate(finalFlag, 1);
                }
                finalFlag = finalFlag.ToUpper();
                if (("Y" != finalFlag) && ("N" != finalFlag))
                {
                    errors.Add("finalFlag is invalid.  Must be Y/N");
                }
            }

            if (errors.Count > 0)
            {
                // All messages are joined with ", " into one error carrying code "8888".
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // The inspector ID is stored in INVRU_HASH and the state in INRSLT, not in properties
            // named after them.
            service.INIVR = inspectionIVR;
            service.INVRU_HASH = inspectorID;
            service.INRSLT = state;
            service.FNLFLG = finalFlag;

            // Executes the program; the Result is logged and then returned unchanged.
            var r = service.ExecuteReturnParms();

            Global.LogInfo(classLogger, ControllerContext, r);

            return r;
        }

        // GET /V1/Naviline/Inspection/AssessFee/{inspectionIVR}/{feeCode}
        [HttpGet]
        [Route("AssessFee/{inspectionIVR}/{feeCode}")]
        public Result GetAssessFee(string inspectionIVR, string feeCode)
        {
            dynamic service = new FusionService("BPAPII15L", Request);

            FusionService.Authorize( Request, MethodBase.GetCurrentMethod());

            var errors = new List<string>();

            inspectionIVR = HttpUtility.UrlDecode(inspectionIVR);

            if (String.IsNullOrWhiteSpace(inspectionIVR))
            {
                errors.Add("inspectionIVR is required.");
            }
            else
            {
                if ((!Global.IsNumeric(inspectionIVR)) || inspectionIVR.Length > 9)
                {
                    errors.Add("inspectionIVR is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                // Same IVR rules as PostInspection, but here the padded value goes into INIVR_HASH
                // rather than INIVR.
                inspectionIVR = Helpers.FillZero(inspectionIVR, 9);
            }

            feeCode = HttpUtility.UrlDecode(feeCode);

            if (String.IsNullOrWhiteSpace(feeCode))
            {
                errors.Add("feeCode is required.");
            }
            else
            {
                if (feeCode.Length > 2)
                {
                    errors.Add("feeCode is invalid.  Max length is 2 chars.");
                }
                
                // The code is uppercased even when too long; the recorded error still blocks
                // execution.
                feeCode = feeCode.ToUpper();
            }

            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            service.INIVR_HASH = inspectionIVR;
            service.INFECD = feeCode;

            var r = service.ExecuteReturnParms();

            Global.LogInfo(classLogger, ControllerContext, r);

            return r;
        }

        // GET /V1/Naviline/Inspection/Comments/{inspectionIVR}/{commentCode}
        [HttpGet]
        [Route("Comments/{inspectionIVR}/{commentCode}")]
        public Result GetAddComment(string inspectionIVR, string commentCode)
        {
            dynamic service = new FusionService("BPAPII13L", Request);

            FusionService.Authorize( Request, MethodBase.GetCurrentMethod());

            // The comment code goes into INIVRX, and neither value is checked for presence or
            // length before execution.
            service.INIVRX = HttpUtility.UrlDecode(commentCode);
            service.INIVR_HASH = HttpUtility.UrlDecode(inspectionIVR);

            var r = service.ExecuteReturnParms();

            Global.LogInfo(classLogger, ControllerContext, r);

            return r;
        }
    }
}
