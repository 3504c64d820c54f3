/*
 * Serves code-enforcement lookup lists and accepts case narratives and case attachments. Each
 * lookup builds a dynamic FusionService for a program name, authorizes the request against the
 * calling method, executes the service, logs the result and returns it unchanged. The two POST
 * actions first collect every problem with the case year and case number into one list. If any
 * problem is found, they return a single "8888" error result with the messages joined by commas.
 * Otherwise the narrative is executed through FusionService, and the attachment is handed to
 * AttachmentsHandler.AddFile.
 */
using Microsoft.CSharp.RuntimeBinder;
using NLog;
using System.Collections.Generic;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web.Http;
using System.Web;

namespace FusionServices.Controllers
{
    public partial class CodeEnforcementController : ApiController
    {
        [HttpGet]
        [Route("StreetDirCodes")]
        public Result GetStreetDirCodes()
        {
            dynamic navService = new FusionService("LMAPII07", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var returnResult = navService.Execute();
            // The result is logged after execution and returned as-is, so an error result from the
            // service also reaches the caller unchanged.
            Global.LogInfo(classLogger, ControllerContext, returnResult);
            return returnResult;
        }

        [HttpGet]
        [Route("CaseTypeCodes")]
        public Result GetCaseTypeCodes()
        {
            dynamic navService = new FusionService("HTAPII03", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            // Because navService is dynamic, the compiler does not check this member name, and the
            // value is passed exactly as written, including its trailing space.
            navService.AT_FileName = "CE920AP ";

            var returnResult = navService.Execute();
            Global.LogInfo(classLogger, ControllerContext, returnResult);
            return returnResult;
        }

        [HttpGet]
        [Route("StreetSuffixes")]
        public Result GetStreetSuffixes()
        {
            dynamic navService = new FusionService("LMAPII08", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var returnResult = navService.Execute();
            Global.LogInfo(classLogger, ControllerContext, returnResult);
            return returnResult;
        }
        [HttpPost]
        [Route("CaseNarrative")]
        public Result PostCaseNarrative([FromBody]FormDataCollection formData)
        {
            dynamic navService = new FusionService("CEAPI400", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Problems are collected rather than returned at once, so a caller sees every bad
            // field in one response.
            List<string> issues = new List<string>();

            var caseYear = formData.Get("caseYear") ?? "";
            caseYear = HttpUtility.UrlDecode(caseYear);
            if (string.IsNullOrWhiteSpace(caseYear))
            {
                issues.Add("caseYear is required.");
            }
            else
            {
                // A four-digit year keeps its last two digits, so "2023" becomes "23". Three
                // digits are left alone and fail the length check below.
                if (caseYear.Length == 4)
                {
                    int length = caseYear.Length;
                    caseYear = caseYear.Substring(length - 2, 2);
                }
                if (!Global.IsNumeric(caseYear) || caseYear.Length > 2)
                {
                    issues.Add("caseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // This runs even when the year was flagged invalid. The early error return below
                // keeps such a value from reaching the service.
                caseYear = Helpers.FillZero(caseYear, 2);
            }

            var caseNumber = formData.Get("caseNumber") ?? "";
            caseNumber = HttpUtility.UrlDecode(caseNumber);
            if (string.IsNullOrWhiteSpace(caseNumber))
            {
                issues.Add("caseNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(caseNumber) || caseNumber.Length > 8)
                {
                    issues.Add("caseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                caseNumber = Helpers.FillZero(caseNumber, 8);
            }

            var caseText = formData.Get("caseText") ?? "";
            caseText = HttpUtility.UrlDecode(caseText);
            if (string.IsNullOrWhiteSpace(caseText))
            {
                issues.Add("caseText is required.");
            }
            else
            {
                // Long text is shortened rather than rejected, so only an empty or whitespace
                // narrative is an error.
                caseText = Helpers.Truncate(caseText, 6000);
            }

            // This returns before any field is set on navService, so a request with invalid input
            // never executes the program.
            if (issues.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", issues.ToArray()));
            }

            // The service fields are only assigned after validation has passed, and they hold the
            // normalized values rather than the raw form input.
            navService.CASYER = caseYear;
            navService.CASNBR = caseNumber;
            navService.TEXT = caseText;

            var returnResult = navService.Execute();
            Global.LogInfo(classLogger, ControllerContext, returnResult);
            return returnResult;
        }

        [HttpPost]
        [Route("CaseAttachment/{caseYear}/{caseNumber}")]
        public Result PostCaseAttachment([FromUri]string caseYear, [FromUri]string caseNumber)
        {
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            List<string> issues = new List<string>();

            var year = caseYear.Trim();
            year = HttpUtility.UrlDecode(year);
            if (string.IsNullOrWhiteSpace(year))
            {
                issues.Add("caseYear is required.");
            }
            else
            {
                // Any year longer than two characters is cut to its last two, so "2023" and
                // "12023" both become "23". Here only a non-numeric year is rejected.
                if (year.Length > 2)
                {
                    int length = year.Length;
                    year = year.Substring(length - 2, 2);
                }
                if (!Global.IsNumeric(year))
                {
                    issues.Add("caseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                year = Helpers.FillZero(year, 2);
            }

            // Unlike the year, the case number is not trimmed before it is decoded and checked.
            var number = caseNumber;
            number = HttpUtility.UrlDecode(number);
            if (string.IsNullOrWhiteSpace(number))
            {
                issues.Add("caseNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(number) || number.Length > 8)
                {
                    issues.Add("caseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                number = Helpers.FillZero(number, 8);
            }

            if (issues.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", issues.ToArray()));
            }

            // No FusionService is built for attachments. The validated key goes to
            // AttachmentsHandler.AddFile as a year-then-number array, together with the "CE" and
            // "CE200U04" codes.
            var returnResult = AttachmentsHandler.AddFile("CE", "CE200U04", null, new string[] { year, number });
            Global.LogInfo(classLogger, ControllerContext, returnResult);
            return returnResult;
        }
    }
}
