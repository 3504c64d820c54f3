/*
 * Exposes POST endpoints under v{id}/Naviline/EPR. Each one reads URL-encoded form fields,
 * validates them and forwards them to a FusionService call chosen by a fixed identifier string.
 * Every action follows the same order: construct the service for its identifier, call
 * FusionService.Authorize with the request and the running method, then decode and check each
 * field while collecting messages. If any message was added, the action returns one combined
 * FusionService.ErrorResult. Only when every check passes are the values copied onto the dynamic
 * service object, Execute is called, and its Result is logged through the shared class logger and
 * returned.
 */
using FusionServices.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Security;

namespace FusionServices.Controllers
{
    /// <summary>
    /// Every route here sits under this prefix, so UpdateXRef is reached as, for example, POST
    /// v1/Naviline/EPR/UpdateXRef; the int constraint keeps a non-integer version segment from
    /// matching, and no action reads the id value.
    /// </summary>
    [RoutePrefix("v{id:int}/Naviline/EPR")]
    public class EPRController : ApiController
    {
        /// <summary>
        /// One NLog logger shared by all controller instances; it is written only after a
        /// successful Execute, so requests that fail validation return without any log entry from
        /// this class.
        /// </summary>
        private static readonly NLog.Logger classLogger = NLog.LogManager.GetCurrentClassLogger();

        public EPRController()
        {

        }
        /// <summary>
        /// Validates applicationYear, applicationNumber and projectID, brings the first two to
        /// fixed widths, and sends all three to the service. Unlike the other actions, formData
        /// carries no [FromBody] attribute and is bound by Web API's default rules for this
        /// parameter type.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("UpdateXRef")]
        public Result PostUpdateXRef(FormDataCollection formData)
        {
            // Declared dynamic so the parameter properties assigned below, such as APPYER, are
            // bound at run time; a misspelled property name is not caught by the compiler.
            dynamic fusionService = new FusionService("EUAPI001", Request);

            //get api info
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            //instantiate messages
            List<string> messages = new List<string>();

            //URL decode
            string applYr = formData.Get("applicationYear");
            // UrlDecode returns null for a null input, so a field missing from the form stays null
            // and is reported by the check below; a '+' decodes to a space, so a value of only "+"
            // also counts as missing.
            applYr = HttpUtility.UrlDecode(applYr);

            // Blank or whitespace-only years are rejected here, before any truncation is
            // attempted.
            if (string.IsNullOrWhiteSpace(applYr))
            {
                messages.Add("applicationYear is required.");
            }
            else
            {
                // Keeps only the last two characters, so "2024" becomes "24" and "123" becomes
                // "23"; the numeric check then runs on the shortened value, so "20x4" fails as
                // "x4".
                if (applYr.Length > 2)
                {
                    //truncate from left, if 4 digit year
                    var length = applYr.Length;
                    applYr = applYr.Substring(length - 2, 2);
                }

                // Filling below runs even when this check fails, but the message added here makes
                // the action return the error before the filled value can be sent.
                if (!Global.IsNumeric(applYr))
                {
                    messages.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                //fill
                applYr = Helpers.FillZero(applYr, 2);
            }

            //URL decode
            string applNbr = formData.Get("applicationNumber");
            applNbr = HttpUtility.UrlDecode(applNbr);

            if (string.IsNullOrWhiteSpace(applNbr))
            {
                messages.Add("applicationNumber is required.");
            }
            else
            {
                // The length limit applies to the raw input before filling, so "123456789" is
                // rejected while "42" passes and is then passed through Helpers.FillZero with
                // width 8.
                if (!Global.IsNumeric(applNbr) || applNbr.Length > 8)
                {
                    messages.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }

                //fill
                applNbr = Helpers.FillZero(applNbr, 8);
            }

            //URL decode
            string projectId = formData.Get("projectID");
            projectId = HttpUtility.UrlDecode(projectId);

            // Project IDs are only checked for presence and a 20-character limit; they are not
            // filled or checked for digits, and are sent exactly as decoded.
            if (string.IsNullOrWhiteSpace(projectId))
            {
                messages.Add("project ID is required.");
            }
            else if (projectId.Length > 20)
            {
                messages.Add("project ID is invalid. Max length is 20 chars.");
            }

            // All checks above run before this test, so a caller gets every problem at once: a
            // blank year plus a nine-digit number yields "applicationYear is required.,
            // applicationNumber is invalid.  Must be numeric.  Max length is 8 digits." under the
            // fixed code "8888".
            if (messages.Count > 0)
            {
                return FusionService.ErrorResult(
                   "8888",
                   string.Join(", ", messages.ToArray())
               );
            }
            // The filled year and number are sent, not the raw form values.
            fusionService.APPYER = applYr;
            fusionService.APPNBR = applNbr;
            fusionService.PROJID = projectId;

            // Execute runs the service set up for this action's identifier with the properties
            // assigned above; the Result is logged together with the controller context and then
            // returned unchanged.
            var result = fusionService.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
        /// <summary>
        /// Takes only projectID, applies the same presence and 20-character checks used by the
        /// other project-based actions, and forwards it as PROJID.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("SearchAmountDue")]
        public Result PostSearchAmountDue([FromBody] FormDataCollection formData)
        {
            dynamic fusionService = new FusionService("EUAPI002", Request);

            //get api info
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            //instantiate messages
            List<string> messages = new List<string>();

            //URL decode
            string projectId = formData.Get("projectID");
            projectId = HttpUtility.UrlDecode(projectId);

            if (string.IsNullOrWhiteSpace(projectId))
            {
                messages.Add("project ID is required.");
            }
            else if (projectId.Length > 20)
            {
                messages.Add("project ID is invalid. Max length is 20 chars.");
            }

            // With a single field, the combined message holds at most one entry.
            if (messages.Count > 0)
            {
                return FusionService.ErrorResult(
                   "8888",
                   string.Join(", ", messages.ToArray())
               );
            }

            fusionService.PROJID = projectId;

            // Logging happens only on this path; the early validation return above skips
            // Global.LogInfo.
            var result = fusionService.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
        /// <summary>
        /// Same single-field shape as PostSearchAmountDue; only the identifier string passed to
        /// FusionService differs.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("SearchPlanReviewSteps")]
        public Result PostSearchPlanReviewSteps([FromBody] FormDataCollection formData)
        {
            dynamic fusionService = new FusionService("EUAPI003", Request);

            //get api info
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            //instantiate messages
            List<string> messages = new List<string>();

            //URL decode
            string projectId = formData.Get("projectID");
            projectId = HttpUtility.UrlDecode(projectId);

            if (string.IsNullOrWhiteSpace(projectId))
            {
                messages.Add("project ID is required.");
            }
            else if (projectId.Length > 20)
            {
                messages.Add("project ID is invalid. Max length is 20 chars.");
            }

            if (messages.Count > 0)
            {
                return FusionService.ErrorResult(
                   "8888",
                   string.Join(", ", messages.ToArray())
               );
            }

            fusionService.PROJID = projectId;

            var result = fusionService.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
        /// <summary>
        /// Gathers one action log entry for a project step: ten required fields, including comments
        /// of up to 600 characters, and four optional ones (a date, a Y/N step flag that defaults
        /// to N, and two one-character print flags). Every field is checked before the error test,
        /// and only revisionNumber is filled to a fixed width.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("CreateActionLogs")]
        public Result PostCreateActionLogs([FromBody] FormDataCollection formData)
        {
            dynamic fusionService = new FusionService("EUAPI004", Request);

            //get api info
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            //instantiate messages
            List<string> messages = new List<string>();

            //URL decode
            string projectId = formData.Get("projectID");
            projectId = HttpUtility.UrlDecode(projectId);

            if (string.IsNullOrWhiteSpace(projectId))
            {
                messages.Add("project ID is required.");
            }
            else if (projectId.Length > 20)
            {
                messages.Add("project ID is invalid. Max length is 20 chars.");
            }

            //URL decode
            string revisionNumber = formData.Get("revisionNumber");
            revisionNumber = HttpUtility.UrlDecode(revisionNumber);

            //required, numeric, max 3
            if (string.IsNullOrWhiteSpace(revisionNumber))
            {
                // Messages in this action use names such as revisionNumberVal that differ from the
                // form keys, so a caller sees revisionNumberVal for a problem with the
                // revisionNumber field.
                messages.Add("revisionNumberVal is required.");
            }
            else
            {
                // Up to three digits are accepted and then passed through Helpers.FillZero with
                // width 3; "1000" or "1a" is rejected.
                if (!Global.IsNumeric(revisionNumber) || revisionNumber.Length > 3)
                {
                    messages.Add("revisionNumberVal is invalid.  Must be numeric.  Max length is 3 digits.");
                }

                //fill
                revisionNumber = Helpers.FillZero(revisionNumber, 3);
            }

            //URL decode
            string applTrkPath = formData.Get("applTrkPath");
            applTrkPath = HttpUtility.UrlDecode(applTrkPath);

            //required, numeric, max 1
            if (string.IsNullOrWhiteSpace(applTrkPath))
            {
                messages.Add("applTrkPathVal is required.");
            }
            else if (!Global.IsNumeric(applTrkPath) || applTrkPath.Length > 1)
            {
                messages.Add("applTrkPathVal is invalid.  Must be numeric.  Max length is 1 digits.");
            }

            //URL decode
            string applTrkStep = formData.Get("applTrkStep");
            applTrkStep = HttpUtility.UrlDecode(applTrkStep);

            //required, numeric, max 2
            if (string.IsNullOrWhiteSpace(applTrkStep))
            {
                messages.Add("applTrkStepVal is required.");
            }
            else if (!Global.IsNumeric(applTrkStep) || applTrkStep.Length > 2)
            {
                messages.Add("applTrkStepVal is invalid.  Must be numeric.  Max length is 2 digits.");
            }

            // This field is decoded like the others; the agency code may contain any characters,
            // and only presence and a four-character limit are enforced.
            string agencyCode = formData.Get("agencyCode");
            agencyCode = HttpUtility.UrlDecode(agencyCode);

            //required, max 4
            if (string.IsNullOrWhiteSpace(agencyCode))
            {
                messages.Add("agencyCodeVal is required.");
            }
            else if (agencyCode.Length > 4)
            {
                messages.Add("agencyCodeVal is invalid. Max length is 4 chars.");
            }

            string stepSeqNum = formData.Get("stepSeqNum");
            stepSeqNum = HttpUtility.UrlDecode(stepSeqNum);

            // The step sequence number accepts up to two digits and is sent without filling.
            if (string.IsNullOrWhiteSpace(stepSeqNum))
            {
                messages.Add("stepSeqNumVal is required.");
            }
            else if (!Global.IsNumeric(stepSeqNum) || stepSeqNum.Length > 2)
            {
                messages.Add("stepSeqNumVal is invalid.  Must be numeric.  Max length is 2 digits.");
            }

            //URL decode
            string actionCode = formData.Get("actionCode");
            actionCode = HttpUtility.UrlDecode(actionCode);

            // actionCode and actionByCode below each accept any text of up to three characters and
            // are sent without padding or case change.
            if (string.IsNullOrWhiteSpace(actionCode))
            {
                messages.Add("actionCodeVal ID is required.");
            }
            else if (actionCode.Length > 3)
            {
                messages.Add("actionCodeVal ID is invalid. Max length is 3 chars.");
            }


            //URL decode
            string actionByCode = formData.Get("actionByCode");
            actionByCode = HttpUtility.UrlDecode(actionByCode);

            if (string.IsNullOrWhiteSpace(actionByCode))
            {
                messages.Add("actionByCodeVal ID is required.");
            }
            else if (actionByCode.Length > 3)
            {
                messages.Add("actionByCodeVal ID is invalid. Max length is 3 chars.");
            }

            //URL decode
            string actionDate = formData.Get("actionDate");
            actionDate = HttpUtility.UrlDecode(actionDate);

            // The date is optional: a missing field stays null and is sent as null, and only its
            // length is checked here, so any text of up to 10 characters passes.
            if (actionDate != null && actionDate.Length > 10)
            {
                messages.Add("actionDateVal is invalid.  Must be MM/DD/CCYY.  Max length is 10 digits.");
            }

            //URL decode
            string actionUserID = formData.Get("actionUserID");
            actionUserID = HttpUtility.UrlDecode(actionUserID);

            // The user ID is required and capped at 10 characters of any kind.
            if (string.IsNullOrWhiteSpace(actionUserID))
            {
                messages.Add("actionUser ID is required.");
            }
            else if (actionUserID.Length > 10)
            {
                messages.Add("actionUser ID is invalid. Max length is 10 chars.");
            }

            //Y/N - OPTIONAL
            string stepCompleteFlag = formData.Get("stepComplete") ?? "";
            stepCompleteFlag = HttpUtility.UrlDecode(stepCompleteFlag);

            // The ?? "" above turns a missing field into an empty string, which this whitespace
            // test then replaces with the default "N", as it does for whitespace-only input.
            if (string.IsNullOrWhiteSpace(stepCompleteFlag))
            {
                stepCompleteFlag = "N";  //DEFAULT
            }
            else
            {
                // Longer input is cut to one character with Helpers.Truncate before uppercasing,
                // and only "Y" or "N" passes the check after that; a lowercase "y" becomes "Y" and
                // is accepted, while "X" is rejected.
                if (stepCompleteFlag.Length > 1)
                {
                    stepCompleteFlag = Helpers.Truncate(stepCompleteFlag, 1);
                }

                //uppercase, and validate
                stepCompleteFlag = stepCompleteFlag.ToUpper();
                if (!("Y" == stepCompleteFlag || "N" == stepCompleteFlag))
                {
                    messages.Add("stepCompleteVal is invalid.  Must be Y/N");
                }
            }

            //URL decode
            string actionComments = formData.Get("actionComments");
            actionComments = HttpUtility.UrlDecode(actionComments);

            // Comments are required, whitespace-only text counts as missing, and the limit is 600
            // characters after decoding.
            if (string.IsNullOrWhiteSpace(actionComments))
            {
                messages.Add("actionCommentsVal ID is required.");
            }
            else if (actionComments.Length > 600)
            {
                messages.Add("actionCommentsVal ID is invalid. Max length is 600 chars.");
            }

            //URL decode
            string printPermitFlag = formData.Get("printPermitFlag") ?? "";
            printPermitFlag = HttpUtility.UrlDecode(printPermitFlag);

            // Unlike stepComplete, the two print flags get no default and are not uppercased or
            // compared to Y/N: any single character, or a whitespace-only value, passes and is
            // sent as given, and a missing field is sent as an empty string rather than null.
            if (!string.IsNullOrWhiteSpace(printPermitFlag))
            {
                if (printPermitFlag.Length > 1)
                {
                    messages.Add("printPermitFlagVal is invalid.  Max length is 1 char. Y/N");
                }
            }

            //URL decode
            string correctionReportPrintFlag = formData.Get("correctionReportPrintFlag") ?? "";
            correctionReportPrintFlag = HttpUtility.UrlDecode(correctionReportPrintFlag);

            if (!string.IsNullOrWhiteSpace(correctionReportPrintFlag))
            {
                if (correctionReportPrintFlag.Length > 1)
                {
                    messages.Add("correctionReportPrintFlagVal is invalid.  Max length is 1 char. Y/N");
                }
            }

            // Up to fourteen checks can contribute messages here, all joined into one error with
            // ", ".
            if (messages.Count > 0)
            {
                return FusionService.ErrorResult(
                   "8888",
                   string.Join(", ", messages.ToArray())
               );
            }

            // Every property is set from the decoded value even where the field was optional, so
            // ACTDATE can be null while PRTONPMT and PRTONCORR are at least empty strings.
            fusionService.PROJID = projectId;
            fusionService.RVSN = revisionNumber;
            fusionService.PATH = applTrkPath;
            fusionService.STEP = applTrkStep;
            fusionService.AGENCY = agencyCode;
            fusionService.STEPSEQ = stepSeqNum;
            fusionService.ACTCODE = actionCode;
            fusionService.ACTBY = actionByCode;
            fusionService.ACTDATE = actionDate;
            fusionService.ACTUSID = actionUserID;
            fusionService.STPCMPLT = stepCompleteFlag;
            fusionService.ACTTEXT = actionComments;
            fusionService.PRTONPMT = printPermitFlag;
            fusionService.PRTONCORR = correctionReportPrintFlag;
            var result = fusionService.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
        /// <summary>
        /// Forwards a single tableCode of at most two characters, of any kind, as TABLE.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("SearchCodes")]
        public Result PostSearchCodes([FromBody] FormDataCollection formData)
        {
            dynamic fusionService = new FusionService("EUAPI005", Request);

            //get api info
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            //instantiate messages
            List<string> messages = new List<string>();

            string tableCode = formData.Get("tableCode");
            tableCode = HttpUtility.UrlDecode(tableCode);

            if (string.IsNullOrWhiteSpace(tableCode))
            {
                messages.Add("tableCodeVal ID is required.");
            }
            else if (tableCode.Length > 2)
            {
                messages.Add("tableCodeVal ID is invalid. Max length is 2 chars.");
            }

            if (messages.Count > 0)
            {
                return FusionService.ErrorResult(
                   "8888",
                   string.Join(", ", messages.ToArray())
               );
            }

            fusionService.TABLE = tableCode;

            var result = fusionService.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
        /// <summary>
        /// Besides projectID, sends a user value that does not come from the form: it is read from
        /// a new Credentials instance, uppercased, then URL-decoded, and is computed before the
        /// validation result is checked.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("SearchStructHdrInfo")]
        public Result PostSearchStructHdrInfo([FromBody] FormDataCollection formData)
        {
            dynamic fusionService = new FusionService("EUAPI006", Request);

            //get api info
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            //instantiate messages
            List<string> messages = new List<string>();

            //URL decode
            string projectId = formData.Get("projectID");
            projectId = HttpUtility.UrlDecode(projectId);

            if (string.IsNullOrWhiteSpace(projectId))
            {
                messages.Add("project ID is required.");
            }
            else if (projectId.Length > 20)
            {
                messages.Add("project ID is invalid. Max length is 20 chars.");
            }

            var creds = new Credentials();
            // Uppercasing happens before decoding, so an escape such as "%2f" becomes "%2F", which
            // decodes to the same character.
            var ECRUSER = creds.User.ToUpper();

            //URL decode
            ECRUSER = HttpUtility.UrlDecode(ECRUSER);

            if (messages.Count > 0)
            {
                return FusionService.ErrorResult(
                   "8888",
                   string.Join(", ", messages.ToArray())
               );
            }

            fusionService.PROJID = projectId;
            // USRID comes only from the credential value; no field in the posted form affects it.
            fusionService.USRID = ECRUSER;

            var result = fusionService.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
        /// <summary>
        /// Requires projectID, structureNumber, structureSeqNumber and a one-character mode, and
        /// sends them as PROJID, STRNBR, STRSEQ and MODE.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("SearchStructInfo")]
        public Result PostSearchStructInfo([FromBody] FormDataCollection formData)
        {
            dynamic fusionService = new FusionService("EUAPI007", Request);

            //get api info
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            //instantiate messages
            List<string> messages = new List<string>();

            //URL decode
            string projectId = formData.Get("projectID");
            projectId = HttpUtility.UrlDecode(projectId);

            if (string.IsNullOrWhiteSpace(projectId))
            {
                messages.Add("project ID is required.");
            }
            else if (projectId.Length > 20)
            {
                messages.Add("project ID is invalid. Max length is 20 chars.");
            }

            //URL decode
            string structureNumber = formData.Get("structureNumber");
            structureNumber = HttpUtility.UrlDecode(structureNumber);

            // The structure number and sequence number are limited to three characters each but
            // are not checked for digits or filled, so "A1" passes.
            if (string.IsNullOrWhiteSpace(structureNumber))
            {
                messages.Add("structureNumberVal is required.");
            }
            else if (structureNumber.Length > 3)
            {
                messages.Add("structureNumberVal is invalid. Max length is 3 chars.");
            }

            //URL decode
            string structureSeqNumber = formData.Get("structureSeqNumber");
            structureSeqNumber = HttpUtility.UrlDecode(structureSeqNumber);

            if (string.IsNullOrWhiteSpace(structureSeqNumber))
            {
                messages.Add("structureSeqNumberVal is required.");
            }
            else if (structureSeqNumber.Length > 3)
            {
                messages.Add("structureSeqNumberVal is invalid. Max length is 3 chars.");
            }

            //URL decode
            string mode = formData.Get("mode");
            mode = HttpUtility.UrlDecode(mode);

            // Mode must be present and exactly one non-blank character long after decoding.
            if (string.IsNullOrWhiteSpace(mode))
            {
                messages.Add("modeVal is required.");
            }
            else if (mode.Length > 1)
            {
                messages.Add("modeVal is invalid. Max length is 1 chars.");
            }

            if (messages.Count > 0)
            {
                return FusionService.ErrorResult(
                   "8888",
                   string.Join(", ", messages.ToArray())
               );
            }

            fusionService.PROJID = projectId;
            fusionService.STRNBR = structureNumber;
            fusionService.STRSEQ = structureSeqNumber;
            fusionService.MODE = mode;

            var result = fusionService.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
        /// <summary>
        /// Sends itemType and itemID as ITMTYP and ITMID; PostUpdateStructInfo sends the same form
        /// fields under ITEMTYP and ITEMID, so renaming a property on one action does not carry
        /// over to the other.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("SearchStructCodes")]
        public Result PostSearchStructCodes([FromBody] FormDataCollection formData)
        {
            dynamic fusionService = new FusionService("EUAPI008", Request);

            //get api info
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            //instantiate messages
            List<string> messages = new List<string>();

            //URL decode
            string itemType = formData.Get("itemType");
            itemType = HttpUtility.UrlDecode(itemType);

            // itemType is limited to one character and itemID, below, to four, neither checked for
            // digits.
            if (string.IsNullOrWhiteSpace(itemType))
            {
                messages.Add("itemType is required.");
            }
            else if (itemType.Length > 1)
            {
                messages.Add("itemType is invalid. Max length is 1 chars.");
            }

            //URL decode
            string itemId = formData.Get("itemID");
            itemId = HttpUtility.UrlDecode(itemId);

            if (string.IsNullOrWhiteSpace(itemId))
            {
                messages.Add("item ID is required.");
            }
            else if (itemId.Length > 4)
            {
                messages.Add("item ID is invalid. Max length is 4 chars.");
            }

            if (messages.Count > 0)
            {
                return FusionService.ErrorResult(
                   "8888",
                   string.Join(", ", messages.ToArray())
               );
            }

            fusionService.ITMTYP = itemType;
            fusionService.ITMID = itemId;

            var result = fusionService.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
        /// <summary>
        /// Repeats the checks of PostSearchStructInfo and PostSearchStructCodes for the same form
        /// fields, adds structureDesc, powerOnDate, codeData and codeNumber, and sends all ten
        /// values in one call. Only codeNumber is checked for digits, and no field is filled.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("UpdateStructInfo")]
        public Result PostUpdateStructInfo([FromBody] FormDataCollection formData)
        {
            dynamic fusionService = new FusionService("EUAPI009", Request);

            //get api info
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            //instantiate messages
            List<string> messages = new List<string>();

            //URL decode
            string projectId = formData.Get("projectID");
            projectId = HttpUtility.UrlDecode(projectId);

            if (string.IsNullOrWhiteSpace(projectId))
            {
                messages.Add("project ID is required.");
            }
            else if (projectId.Length > 20)
            {
                messages.Add("project ID is invalid. Max length is 20 chars.");
            }

            //URL decode
            string structureNumber = formData.Get("structureNumber");
            structureNumber = HttpUtility.UrlDecode(structureNumber);

            if (string.IsNullOrWhiteSpace(structureNumber))
            {
                messages.Add("structureNumberVal is required.");
            }
            else if (structureNumber.Length > 3)
            {
                messages.Add("structureNumberVal is invalid. Max length is 3 chars.");
            }

            //URL decode
            string structureSeqNumber = formData.Get("structureSeqNumber");
            structureSeqNumber = HttpUtility.UrlDecode(structureSeqNumber);

            if (string.IsNullOrWhiteSpace(structureSeqNumber))
            {
                messages.Add("structureSeqNumberVal is required.");
            }
            else if (structureSeqNumber.Length > 3)
            {
                messages.Add("structureSeqNumberVal is invalid. Max length is 3 chars.");
            }

            //URL decode
            string mode = formData.Get("mode");
            mode = HttpUtility.UrlDecode(mode);

            if (string.IsNullOrWhiteSpace(mode))
            {
                messages.Add("modeVal is required.");
            }
            else if (mode.Length > 1)
            {
                messages.Add("modeVal is invalid. Max length is 1 chars.");
            }

            //URL decode
            string structureDesc = formData.Get("structureDesc");
            structureDesc = HttpUtility.UrlDecode(structureDesc);

            // structureDesc is required and capped at 40 characters; whitespace-only text is
            // treated as missing.
            if (string.IsNullOrWhiteSpace(structureDesc))
            {
                messages.Add("structureDesc is required.");
            }
            else if (structureDesc.Length > 40)
            {
                messages.Add("structureDesc is invalid. Max length is 40 chars.");
            }

            //URL decode
            string powerOnDate = formData.Get("powerOnDate");
            powerOnDate = HttpUtility.UrlDecode(powerOnDate);

            // Like actionDate, the power-on date is optional: null is sent as null, and only a
            // length over 10 characters is rejected.
            if (powerOnDate != null && powerOnDate.Length > 10)
            {
                messages.Add("powerOnDate is invalid.  Must be MM/DD/CCYY.  Max length is 10 digits.");
            }

            //URL decode
            string itemType = formData.Get("itemType");
            itemType = HttpUtility.UrlDecode(itemType);

            if (string.IsNullOrWhiteSpace(itemType))
            {
                messages.Add("itemType is required.");
            }
            else if (itemType.Length > 1)
            {
                messages.Add("itemType is invalid. Max length is 1 chars.");
            }

            //URL decode
            string itemId = formData.Get("itemID");
            itemId = HttpUtility.UrlDecode(itemId);

            if (string.IsNullOrWhiteSpace(itemId))
            {
                messages.Add("item ID is required.");
            }
            else if (itemId.Length > 4)
            {
                messages.Add("item ID is invalid. Max length is 4 chars.");
            }

            //URL decode
            string codeData = formData.Get("codeData");
            codeData = HttpUtility.UrlDecode(codeData);

            // codeData is free text of up to 15 characters.
            if (string.IsNullOrWhiteSpace(codeData))
            {
                messages.Add("codeData is required.");
            }
            else if (codeData.Length > 15)
            {
                messages.Add("codeData is invalid. Max length is 15 chars.");
            }

            //URL decode
            string codeNumber = formData.Get("codeNumber");
            codeNumber = HttpUtility.UrlDecode(codeNumber);

            if (string.IsNullOrWhiteSpace(codeNumber))
            {
                messages.Add("codeNumber is required.");
            }
            else if (!Global.IsNumeric(codeNumber) || codeNumber.Length > 9)
            {
                messages.Add("codeNumber is invalid. Must be numeric. Max length is 9 digits.");
            }

            if (messages.Count > 0)
            {
                return FusionService.ErrorResult(
                   "8888",
                   string.Join(", ", messages.ToArray())
               );
            }

            fusionService.PROJID = projectId;
            fusionService.STRNBR = structureNumber;
            fusionService.STRSEQ = structureSeqNumber;
            fusionService.MODE = mode;
            fusionService.STRDESC = structureDesc;
            fusionService.PWRONDT = powerOnDate;
            fusionService.ITEMTYP = itemType;
            fusionService.ITEMID = itemId;
            fusionService.CODEDATA = codeData;
            fusionService.CODENBR = codeNumber;

            // All ten properties are set only after every check passed; PWRONDT may still be null
            // because its field is optional.
            var result = fusionService.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
        /// <summary>
        /// Takes only projectID, with the same presence and 20-character checks, and forwards it as
        /// PROJID.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("SearchPlanApplInfo")]
        public Result PostSearchPlanApplInfo([FromBody] FormDataCollection formData)
        {
            dynamic fusionService = new FusionService("EUAPI010", Request);

            //get api info
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            //instantiate messages
            List<string> messages = new List<string>();

            //URL decode
            string projectId = formData.Get("projectID");
            projectId = HttpUtility.UrlDecode(projectId);

            if (string.IsNullOrWhiteSpace(projectId))
            {
                messages.Add("project ID is required.");
            }
            else if (projectId.Length > 20)
            {
                messages.Add("project ID is invalid. Max length is 20 chars.");
            }

            if (messages.Count > 0)
            {
                return FusionService.ErrorResult(
                   "8888",
                   string.Join(", ", messages.ToArray())
               );
            }

            fusionService.PROJID = projectId;

            var result = fusionService.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }

        /// <summary>
        /// Takes a rows value limited to three characters but not checked for digits, so "abc"
        /// passes and is forwarded as AT_AT_rows.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("SearchNewAppl")]
        public Result PostSearchNewAppl([FromBody] FormDataCollection formData)
        {
            dynamic fusionService = new FusionService("EUAPI011", Request);

            //get api info
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            //instantiate messages
            List<string> messages = new List<string>();

            //URL decode
            string rows = formData.Get("rows");
            rows = HttpUtility.UrlDecode(rows);

            if (string.IsNullOrWhiteSpace(rows))
            {
                messages.Add("rows is required.");
            }
            else if (rows.Length > 3)
            {
                messages.Add("rows is invalid. Max length is 3 chars.");
            }

            if (messages.Count > 0)
            {
                return FusionService.ErrorResult(
                   "8888",
                   string.Join(", ", messages.ToArray())
               );
            }

            fusionService.AT_AT_rows = rows;

            var result = fusionService.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
    }
}
