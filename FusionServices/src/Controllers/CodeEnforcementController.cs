/*
 * Looks up code enforcement cases by year and number through three GET endpoints, each passing the
 * values to a FusionService built with its own program code. Every action runs the same steps in
 * order: build the service from the request, call Authorize, check and reshape both route values,
 * return an ErrorResult with code 8888 if any check failed, and otherwise set fields on the
 * dynamic service, Execute it, log the result and return it. Errors for both inputs are gathered
 * before returning, so one response can report both. The actions differ only in program code,
 * field names and the extra MODE value on the actions lookup.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;

namespace FusionServices.Controllers
{
    [RoutePrefix("v{id:int}/Naviline/CodeEnforcement")]
    public partial class CodeEnforcementController: ApiController
    {
        [HttpGet]
        [Route("SearchCases/{caseYear}/{caseNumber}")]
        public Result GetCase(string caseYear, string caseNumber)
        {
            // svc is dynamic, so the compiler does not check the field names assigned to it below.
            dynamic svc = new FusionService("CEAPII01", base.Request);
            FusionService.Authorize(base.Request, MethodBase.GetCurrentMethod());
            List<string> errors = new List<string>();
            // Trim runs before UrlDecode, so whitespace that appears only after decoding stays in
            // caseYear. A value that is all whitespace is still caught by IsNullOrWhiteSpace
            // below.
            caseYear = caseYear.Trim();
            caseYear = HttpUtility.UrlDecode(caseYear);

            if (string.IsNullOrWhiteSpace(caseYear))
            {
                errors.Add("caseYear is required.");
            }
            else
            {
                // A four-character year keeps only its last two characters, so "2023" becomes
                // "23". Any other length is checked as given, so "023" fails the two-digit limit.
                if (caseYear.Length == 4)
                {
                    int length = caseYear.Length;
                    caseYear = caseYear.Substring(length - 2, 2);
                }
                // The error is recorded, but FillZero still runs. The value is never sent, because
                // the error check below returns first.
                if (!Global.IsNumeric(caseYear) || caseYear.Length > 2)
                    errors.Add("caseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                caseYear = Helpers.FillZero(caseYear, 2);
            }

            // caseNumber is URL-decoded but, unlike caseYear, not trimmed, so surrounding spaces
            // reach the IsNumeric check.
            string caseNum = caseNumber;
            caseNum = HttpUtility.UrlDecode(caseNum);
            
            if (string.IsNullOrWhiteSpace(caseNum))
            {
                errors.Add("caseNumber is required.");
            }
            else
            {
                // Up to eight characters are accepted, and FillZero is then called with width 8
                // before the value is sent.
                if (!Global.IsNumeric(caseNum) || caseNum.Length > 8)
                    errors.Add("caseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                caseNum = Helpers.FillZero(caseNum, 8);
            }

            // All messages are joined with ", ". If both inputs are blank, the message is
            // "caseYear is required., caseNumber is required.".
            if (errors.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));

            svc.CASYER = caseYear;
            svc.CASNBR = caseNum;
            // Execute returns a dynamic value, which is converted to Result at runtime on return.
            dynamic result = svc.Execute();
            Global.LogInfo(typeof(Global), CodeEnforcementController.classLogger, this.ControllerContext, result);
            return result;
        }

        [HttpGet]
        [Route("CaseDetails/{caseYear}/{caseNumber}")]
        public Result GetCaseDetails(string caseYear, string caseNumber)
        {
            // Runs the same flow as GetCase, but with program CEAPII02 and different field names.
            dynamic svc = new FusionService("CEAPII02", base.Request);
            FusionService.Authorize(base.Request, MethodBase.GetCurrentMethod());
            List<string> errors = new List<string>();
            caseYear = caseYear.Trim();
            caseYear = HttpUtility.UrlDecode(caseYear);

            if (string.IsNullOrWhiteSpace(caseYear))
            {
                errors.Add("caseYear is required.");
            }
            else
            {
                if (caseYear.Length == 4)
                {
                    int length = caseYear.Length;
                    caseYear = caseYear.Substring(length - 2, 2);
                }
                if (!Global.IsNumeric(caseYear) || caseYear.Length > 2)
                    errors.Add("caseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                caseYear = Helpers.FillZero(caseYear, 2);
            }

            string caseNum = caseNumber;
            caseNum = HttpUtility.UrlDecode(caseNum);
            
            if (string.IsNullOrWhiteSpace(caseNum))
            {
                errors.Add("caseNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(caseNum) || caseNum.Length > 8)
                    errors.Add("caseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                caseNum = Helpers.FillZero(caseNum, 8);
            }

            if (errors.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));

            // The field names here carry the AT_AT_ prefix, while the other two actions use CASYER
            // and CASNBR.
            svc.AT_AT_CASYER = caseYear;
            svc.AT_AT_CASNBR = caseNum;
            dynamic result = svc.Execute();
            Global.LogInfo(typeof(Global), CodeEnforcementController.classLogger, this.ControllerContext, result);
            return result;
        }

        [HttpGet]
        [Route("CaseActions/{caseYear}/{caseNumber}")]
        public Result GetCaseActions(string caseYear, string caseNumber)
        {
            // Uses the same validation as GetCase, with program CEAPII03.
            dynamic svc = new FusionService("CEAPII03", base.Request);
            FusionService.Authorize(base.Request, MethodBase.GetCurrentMethod());
            List<string> errors = new List<string>();
            caseYear = caseYear.Trim();
            caseYear = HttpUtility.UrlDecode(caseYear);

            if (string.IsNullOrWhiteSpace(caseYear))
            {
                errors.Add("caseYear is required.");
            }
            else
            {
                if (caseYear.Length == 4)
                {
                    int length = caseYear.Length;
                    caseYear = caseYear.Substring(length - 2, 2);
                }
                if (!Global.IsNumeric(caseYear) || caseYear.Length > 2)
                    errors.Add("caseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                caseYear = Helpers.FillZero(caseYear, 2);
            }

            string caseNum = caseNumber;
            caseNum = HttpUtility.UrlDecode(caseNum);
            
            if (string.IsNullOrWhiteSpace(caseNum))
            {
                errors.Add("caseNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(caseNum) || caseNum.Length > 8)
                    errors.Add("caseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                caseNum = Helpers.FillZero(caseNum, 8);
            }

            if (errors.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
     
            svc.CASYER = caseYear;
            svc.CASNBR = caseNum;
            // MODE is set only in this action, to "F", alongside the year and number.
            svc.MODE = "F";
            dynamic result = svc.Execute();
            Global.LogInfo(typeof(Global), CodeEnforcementController.classLogger, this.ControllerContext, result);
            return result;
        }

    }
}
