/*
 * Exposes HTTP endpoints that each hand request values to a back-end program, picked by a code
 * such as WFFS003, through a dynamic FusionService object. Every action follows the same order:
 * build the service for its code, call FusionService.Authorize, read and decode inputs, and
 * collect validation messages into a list. If any message exists, it returns one error result with
 * code 8888; otherwise it copies the cleaned values onto In_ or IN_ properties, calls Execute,
 * logs the result through Global.LogInfo and returns it. Each request builds its own service and
 * error list; the static logger is the only state the actions share.
 */
using FusionServices.Models;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using IBM.Data.DB2.iSeries;

namespace FusionServices.Controllers
{
    /// <summary>
    /// The {id:int} constraint lets only integer segments match, so a path such as
    /// v1/Naviline/WorkOrders/TaskInfo routes while a non-numeric version segment does not. No
    /// action method binds id as a parameter, but the whole Request is still passed to each
    /// FusionService.
    /// </summary>
    [RoutePrefix("v{id:int}/Naviline/WorkOrders")]
    public class WorkOrdersController : ApiController
    {
        /// <summary>
        /// One static logger for the class, shared by every request and handed to Global.LogInfo
        /// after each Execute. Actions that return early with a validation error never reach that
        /// call, so those requests are not logged through it.
        /// </summary>
        private static readonly Logger classLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Get the Task Info from Naviline
        /// </summary>
        /// <returns></returns>
        /// <remarks>WFFS001</remarks>
        [HttpGet()]
        [Route("TaskInfo")]
        public Result GetTaskInfo()
        {
            // dynamic is what lets the actions assign In_ and IN_ properties that no type visible
            // here declares; those names are bound at run time, so the compiler does not check
            // their spelling. The first argument is the program code also listed in the remarks
            // tag.
            dynamic service = new FusionService("WFFS001", Request);
            // Authorization runs after the service object exists but before any request value is
            // read.
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod()); //check 3scale protection for "user_key"

            // Task info takes no request values, so nothing is assigned to service before Execute.
            var dataModelResult = service.Execute();

            //---- Log In ----
            Global.LogInfo(classLogger, ControllerContext, dataModelResult);

            // The object that was logged is the one returned, so the caller sees exactly what was
            // recorded.
            return dataModelResult;
        }

        /// <summary>
        /// Update the synchronization type for pending service orders from Work Management 
        /// </summary>
        /// <param name="formData"></param>
        /// <returns></returns>
        /// <remarks>WFFS002</remarks>
        [HttpPost()]
        [Route("JobOrderSync")]
        public Result PostJobOrderSync(FormDataCollection formData)
        {
            // Same construction and authorization order as GetTaskInfo, with program code WFFS002
            // and one form input.
            dynamic service = new FusionService("WFFS002", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod()); //check 3scale protection for "user_key"

            // Messages accumulate here so a caller sees every problem in one response rather than
            // only the first.
            List<string> errors = new List<string>();

            // SyncType is required, Max Length of 1
            string syncType = formData.Get("syncType");
            // A missing key gives null from Get, and UrlDecode passes null through, so the next
            // test handles both absent and blank input. The value is decoded again after form
            // binding, so any '+' still in it becomes a space: 'A+B' turns into 'A B'.
            syncType = HttpUtility.UrlDecode(syncType);
            // Whitespace-only counts as missing. The value is not trimmed, so ' A' is two
            // characters and fails the length test, while 'A' passes.
            if (String.IsNullOrWhiteSpace(syncType))
            {
                errors.Add("syncType is required.");
            }
            else if (syncType.Length > 1)
            {
                errors.Add("Sync Type is invalid.  Max length is 1 characters.");
            }

            // Any message stops the request before Execute. With syncType missing, the caller gets
            // code 8888 and the text 'syncType is required.'.
            if (errors.Count > 0) return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));


            // A value reaching this line is non-blank and at most one character long, so it is
            // exactly one character.
            service.In_SyncType = syncType;
            var dataModelResult = service.Execute();

            //---- Log In ----
            Global.LogInfo(classLogger, ControllerContext, dataModelResult);

            return dataModelResult;
        }


        /// <summary>
        /// Update a Work Request status and status change date.
        /// </summary>
        /// <param name="formData"></param>
        /// <returns></returns>
        /// <remarks>WFFS003</remarks>
        [HttpPost()]
        [Route("WRJobOrderStatusUpdate")]
        public Result PostWRJobOrderStatusUpdate(FormDataCollection formData)
        {
            // Program WFFS003. Unlike the sync endpoint, it also sends the caller's user ID, taken
            // from Models.Credentials below.
            dynamic service = new FusionService("WFFS003", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod()); //check 3scale protection for "user_key"
            
            List<string> errors = new List<string>();

            //Get Security info from the Authentication
            Models.Credentials credentials = new Models.Credentials();
            // The user name is uppercased before being sent as In_UserID, so 'abc' becomes 'ABC'.
            // ToUpper with no argument follows the current culture's casing rules.
            string userID = credentials.User.ToUpper();

            // WorkReqNbr is required Character, Max Length of 9 
            string workReqNbr = formData.Get("workReqNbr");
            // No ?? default here, so an absent key stays null until IsNullOrWhiteSpace, which
            // accepts null. Leading spaces are not trimmed and count toward the 9-character limit.
            workReqNbr = HttpUtility.UrlDecode(workReqNbr);
            if (String.IsNullOrWhiteSpace(workReqNbr))
            {
                errors.Add("workReqNbr is required.");
            }
            else
            {
                if (workReqNbr.Length > 9)
                {
                    errors.Add("Work Request Number is invalid.  Max length is 9 characters.");
                }
                // FillZero with width 9 runs even after the length check has failed. That value is
                // never used, because the recorded error returns before Execute.
                workReqNbr = Helpers.FillZero(workReqNbr, 9);
            }

            // Status is required Character, Max Length of 2 
            string status = formData.Get("reqStatus");
            // reqStatus must be one or two characters after decoding. No padding is applied, so
            // 'A' is sent as a single character.
            status = HttpUtility.UrlDecode(status);
            if (String.IsNullOrWhiteSpace(status))
            {
                errors.Add("reqStatus is required.");
            }
            else if (status.Length > 2)
            {
                errors.Add("Request Status is invalid.  Max length is 2 characters.");
            }

            // StatusChgDate is required date in YYYYMMDD format 
            string statusChgDate = formData.Get("statusChgDate");
            // Validity is left to Global.IsValidyyyyMMdd. No separate length bound is added here,
            // unlike the optional dates further down, which also reject anything longer than 8
            // characters.
            statusChgDate = HttpUtility.UrlDecode(statusChgDate);
            if (String.IsNullOrWhiteSpace(statusChgDate))
            {
                errors.Add("statusChgDateVal is required.");
            }
            else if (!Global.IsValidyyyyMMdd(statusChgDate))
            {
                errors.Add("Status Change Date is invalid.  Must be valid date in yyyyMMdd format.");
            }

            // jobOrderNbr is optional, Character, Max Length of 3 
            string jobOrderNbr = formData.Get("jobOrderNbr");
            jobOrderNbr = HttpUtility.UrlDecode(jobOrderNbr);
            if (String.IsNullOrWhiteSpace(jobOrderNbr))
            {
                // An absent or blank job order number becomes the literal '000'.
                jobOrderNbr = "000";
            }
            else
            {
                if (jobOrderNbr.Length > 3)
                {
                    errors.Add("Work Request Number is invalid.  Max length is 3 characters.");
                }
                // Width 3 matches the limit checked just above. The filled value only matters when
                // no error was recorded.
                jobOrderNbr = Helpers.FillZero(jobOrderNbr, 3);
            }

            // spawnJobOrder is optional, Yes or No
            string spawnJobOrder = formData.Get("spawnJobOrder") ?? "No";
            // The ?? 'No' default applies only when the key is absent. If Get returns an empty
            // string for a key sent with no value, that string is not replaced and fails the
            // Yes/No test.
            spawnJobOrder = HttpUtility.UrlDecode(spawnJobOrder);
            // String == is ordinal and case-sensitive, so 'yes' and 'YES' are rejected; only Yes
            // and No pass.
            if (!(spawnJobOrder == "Yes" || spawnJobOrder == "No"))
            {
                // The message does not name the field. If spawnJobOrder and print are both wrong,
                // the response repeats 'Value must be Yes or No.' twice.
                errors.Add("Value must be Yes or No.");
            }

            // print is optional, Yes or No
            string print = formData.Get("print") ?? "No";
            print = HttpUtility.UrlDecode(print);
            if (!(print == "Yes" || print == "No"))
            {
                errors.Add("Value must be Yes or No.");
            }

            // actualCompletionTIme is optional
            string actualCompletionTIme = formData.Get("actualCompletionTIme") ?? "";
            // The ?? '' keeps Trim from running on null when the key is absent. The trimmed text
            // is what gets validated and sent.
            actualCompletionTIme = HttpUtility.UrlDecode(actualCompletionTIme).Trim();
            if (String.IsNullOrWhiteSpace(actualCompletionTIme))
            {
                // Blank input is normalised to an empty string, so only '' or a checked time
                // reaches In_ComplTime.
                actualCompletionTIme = "";
            }
            else
            {
                // Both tests must pass. The explicit bound rejects anything over six characters,
                // the length of an HHmmss value, whatever IsValidHHmmss accepts.
                if (!Global.IsValidHHmmss(actualCompletionTIme) || actualCompletionTIme.Length > 6)
                {
                    errors.Add("actualCompletionTImeVal is invalid.  Must be valid date in HHmmss format");
                }
            }

            // actionTaken is optional
            string actionTaken = formData.Get("actionTaken") ?? "";
            actionTaken = HttpUtility.UrlDecode(actionTaken).Trim();
            if (String.IsNullOrWhiteSpace(actionTaken))
            {
                actionTaken = "";
            }
            else
            {
                // Over-long text records no error here. Instead, the value goes through
                // Helpers.Truncate with a limit of 4.
                actionTaken = Helpers.Truncate(actionTaken, 4);
            }

            // actualStartDate is optional
            string actualStartDate = formData.Get("actualStartDate") ?? "";
            actualStartDate = HttpUtility.UrlDecode(actualStartDate).Trim();
            // An empty start date is left as the trimmed empty string rather than reassigned,
            // which gives the same '' as the fields that reset explicitly.
            if (!String.IsNullOrWhiteSpace(actualStartDate))
            {
                // Eight characters is the length of a yyyyMMdd value, so the bound and the
                // validator together limit the field to that form.
                if (!Global.IsValidyyyyMMdd(actualStartDate) || actualStartDate.Length > 8)
                {
                    errors.Add("actualStartDateVal is invalid.  Must be valid date in YYYYMMDD format");
                }
            }

            // actualStartTime is optional
            string actualStartTime = formData.Get("actualStartTime") ?? "";
            actualStartTime = HttpUtility.UrlDecode(actualStartTime).Trim();
            if (!String.IsNullOrWhiteSpace(actualStartTime))
            {
                // Same six-character bound and validator as the completion time above.
                if (!Global.IsValidHHmmss(actualStartTime) || actualStartTime.Length > 6)
                {
                    errors.Add("actualStartTimeVal is invalid.  Must be valid date in HHmmss format");
                }
            }

            // uopCode is optional
            string uopCode = formData.Get("uopCode") ?? "";
            uopCode = HttpUtility.UrlDecode(uopCode).Trim();
            if (String.IsNullOrWhiteSpace(uopCode))
            {
                uopCode = "";
            }
            else
            {
                // uopCode goes through Truncate with a limit of 6 and records no length error.
                uopCode = Helpers.Truncate(uopCode, 6);
            }

            // uopQuantity is optional
            string uopQuantity = formData.Get("uopQuantity") ?? "";
            uopQuantity = HttpUtility.UrlDecode(uopQuantity).Trim();
            if (String.IsNullOrWhiteSpace(uopQuantity))
            {
                uopQuantity = "";
            }
            else
            {
                // The quantity is kept as text with a limit of 9. No numeric test is made, so a
                // non-numeric quantity produces no error at this point.
                uopQuantity = Helpers.Truncate(uopQuantity, 9);
            }

            // relatedWRNbr is optional
            string relatedWRNbr = formData.Get("relatedWRNbr") ?? "";
            relatedWRNbr = HttpUtility.UrlDecode(relatedWRNbr).Trim();
            if (String.IsNullOrWhiteSpace(relatedWRNbr))
            {
                relatedWRNbr = "";
            }
            else
            {
                // Unlike workReqNbr, the related work request number is not zero-filled. It only
                // goes through Truncate with the same width of 9.
                relatedWRNbr = Helpers.Truncate(relatedWRNbr, 9);
            }

            // unitizationMethod is optional
            string unitizationMethod = formData.Get("unitizationMethod") ?? "";
            unitizationMethod = HttpUtility.UrlDecode(unitizationMethod).Trim();
            if (String.IsNullOrWhiteSpace(unitizationMethod))
            {
                unitizationMethod = "";
            }
            else
            {
                // Limits for the accounting fields in this group: unitizationMethod 1, depRateCode
                // 3, depConvention 1, subAcctGroup 2 and subAcct 5.
                unitizationMethod = Helpers.Truncate(unitizationMethod, 1);
            }

            // depRateCode is optional
            string depRateCode = formData.Get("depRateCode") ?? "";
            depRateCode = HttpUtility.UrlDecode(depRateCode).Trim();
            if (String.IsNullOrWhiteSpace(depRateCode))
            {
                depRateCode = "";
            }
            else
            {
                depRateCode = Helpers.Truncate(depRateCode, 3);
            }

            // depConvention is optional
            string depConvention = formData.Get("depConvention") ?? "";
            depConvention = HttpUtility.UrlDecode(depConvention).Trim();
            if (String.IsNullOrWhiteSpace(depConvention))
            {
                depConvention = "";
            }
            else
            {
                depConvention = Helpers.Truncate(depConvention, 1);
            }

            // subAcctGroup is optional
            string subAcctGroup = formData.Get("subAcctGroup") ?? "";
            subAcctGroup = HttpUtility.UrlDecode(subAcctGroup).Trim();
            if (String.IsNullOrWhiteSpace(subAcctGroup))
            {
                subAcctGroup = "";
            }
            else
            {
                subAcctGroup = Helpers.Truncate(subAcctGroup, 2);
            }

            // subAcct is optional            
            string subAcct = formData.Get("subAcct") ?? "";
            subAcct = HttpUtility.UrlDecode(subAcct).Trim();
            if (String.IsNullOrWhiteSpace(subAcct))
            {
                subAcct = "";
            }
            else
            {
                subAcct = Helpers.Truncate(subAcct, 5);
            }

            // genMiscCharge
            string genMiscCharge = formData.Get("genMiscCharge") ?? "No";
            // genMiscCharge uses the same case-sensitive Yes/No rule as print and defaults to No
            // when the key is absent.
            genMiscCharge = HttpUtility.UrlDecode(genMiscCharge);
            if (!(genMiscCharge == "Yes" || genMiscCharge == "No"))
            {
                errors.Add("Value must be Yes or No.");
            }

            // resultComments
            string resultComments = formData.Get("resultComments") ?? "";
            resultComments = HttpUtility.UrlDecode(resultComments).Trim();
            if (String.IsNullOrWhiteSpace(resultComments))
            {
                resultComments = "";
            }
            else
            {
                // 5000 is the largest limit in this method.
                resultComments = Helpers.Truncate(resultComments, 5000);
            }

            // billWR
            string billWR = formData.Get("billWR") ?? "No";
            // billWR follows the same Yes/No rule and default as genMiscCharge.
            billWR = HttpUtility.UrlDecode(billWR);
            if (!(billWR == "Yes" || billWR == "No"))
            {
                errors.Add("Value must be Yes or No.");
            }

            // miscChargeCode
            string miscChargeCode = formData.Get("miscChargeCode") ?? "";
            miscChargeCode = HttpUtility.UrlDecode(miscChargeCode).Trim();
            if (String.IsNullOrWhiteSpace(miscChargeCode))
            {
                miscChargeCode = "";
            }
            else
            {
                miscChargeCode = Helpers.Truncate(miscChargeCode, 2);
            }

            // miscChargeAmt is optional
            string miscChargeAmt = formData.Get("miscChargeAmt") ?? "";
            miscChargeAmt = HttpUtility.UrlDecode(miscChargeAmt).Trim();
            if (String.IsNullOrWhiteSpace(miscChargeAmt))
            {
                miscChargeAmt = "";
            }
            else
            {
                // The charge amount stays text with a limit of 11. It is not parsed, so no numeric
                // check is made here.
                miscChargeAmt = Helpers.Truncate(miscChargeAmt, 11);
            }

            // This is the single exit for validation failures. A missing workReqNbr plus a bad
            // print value yields 'workReqNbr is required., Value must be Yes or No.'.
            if (errors.Count > 0) return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));

            // Values are assigned only after validation passes. Each required field has passed its
            // check, and each optional one was given a default or an empty string when absent.
            service.In_UserID = userID;
            service.In_WrkReqNbr = workReqNbr;
            service.In_Status = status;
            service.In_StsChgDte = statusChgDate;
            service.In_JobOrdNbr = jobOrderNbr;
            service.In_SpawnJO = spawnJobOrder;
            service.In_Print = print;

            // Assignment order does not matter to this code, because every property is set before
            // the single Execute call.
            service.In_ComplTime = actualCompletionTIme;
            service.In_ActnTaken = actionTaken;
            service.In_ActStrDte = actualStartDate;
            service.In_ActStrTim = actualStartTime;
            service.In_UOPCode = uopCode;
            service.In_UOPQty = uopQuantity;
            service.In_RltdReq = relatedWRNbr;
            service.In_UnitizMthd = unitizationMethod;
            service.In_DepRteCode = depRateCode;
            service.In_DeprecConv = depConvention;
            service.In_SubAcctGrp = subAcctGroup;
            service.In_SubAcct = subAcct;
            service.In_GenMiscChg = genMiscCharge;
            service.In_ResultCmt = resultComments;
            service.In_BillWrkReq = billWR;
            service.In_MiscChgCde = miscChargeCode;
            service.In_MiscChgAmt = miscChargeAmt;

            // Execute runs once, after every input has been set.
            var dataModelResult = service.Execute();


            //---- Log In ----
            Global.LogInfo(classLogger, ControllerContext, dataModelResult);

            return dataModelResult;      
        
        }

        /// <summary>
        /// Program WFFS004. apiMode decides which fields are required. With the exact string
        /// 'Create', category, type, origin, task and job order description must be present, and a
        /// blank scheduled start date defaults to today. Any other mode accepts them blank.
        /// </summary>
        [HttpPost()]
        [Route("WRJobOrderUpdate")]
        public Result PostWRJobOrderUpdate(FormDataCollection formData)
        {
            dynamic service = new FusionService("WFFS004", Request);

            // As in the other actions, authorization comes before any form value is read.
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod()); //check 3scale protection for "user_key"

            List<string> errors = new List<string>();

            //Get Security info from the Authentication
            Models.Credentials credentials = new Models.Credentials();
            // Uppercased the same way as in the status update, e.g. 'abc' becomes 'ABC'.
            string userID = credentials.User.ToUpper();

            // Optional fields are those that can be left out if the UI wants to eliminate the data

            // Required - workReqNbr
            string workReqNbr = formData.Get("workReqNbr");
            workReqNbr = HttpUtility.UrlDecode(workReqNbr);
            if (String.IsNullOrWhiteSpace(workReqNbr))
            {
                errors.Add("workReqNbr is required.");
            }
            else
            {
                if (workReqNbr.Length > 9)
                {
                    errors.Add("Work Request Number is invalid.  Max length is 9 characters.");
                }
                // Same width-9 FillZero as the status update. On a length error the filled value
                // is discarded, because the request returns first.
                workReqNbr = Helpers.FillZero(workReqNbr, 9);
            }

            // Required - apiMode
            string apiMode = formData.Get("apiMode");
            apiMode = HttpUtility.UrlDecode(apiMode);
            // Only blankness and a six-character bound are checked. The set of allowed modes is
            // not tested here, and only 'Create' triggers the extra rules below.
            if (String.IsNullOrWhiteSpace(apiMode))
            {
                errors.Add("apiMode is required.");
            }
            else if (apiMode.Length > 6)
            {
                errors.Add("API Mode is invalid.  Max length is 6 characters.");
            }

            // Required for Create - reqCategory
            string reqCategory = formData.Get("reqCategory") ?? "";
            reqCategory = HttpUtility.UrlDecode(reqCategory);
            // With any mode but Create, a blank value falls to the else branch and is padded, so
            // '' becomes four spaces and 'AB' becomes 'AB  '. A blank value under Create records
            // the error and is left unpadded.
            if (String.IsNullOrWhiteSpace(reqCategory) && apiMode == "Create")
            {
                errors.Add("Request Category is required for Create.");
            }
            else
            {
                if (reqCategory.Length > 4)
                {
                    errors.Add("Request Category is invalid.  Max length is 4 characters.");
                }
                // PadRight only adds spaces up to 4. A longer value stays long, but it has already
                // produced the error above.
                reqCategory = reqCategory.PadRight(4);
            }

            // Required for Create - workType
            string workType = formData.Get("workType") ?? "";
            workType = HttpUtility.UrlDecode(workType);
            // workType, reqOrigin and reqTask repeat the reqCategory rule: required under Create,
            // at most 4 characters, right-padded with spaces otherwise.
            if (String.IsNullOrWhiteSpace(workType) && apiMode == "Create")
            {
                errors.Add("Work Type is required for Create.");
            }
            else
            {
                if (workType.Length > 4)
                {
                    errors.Add("Work Type is invalid.  Max length is 4 characters.");
                }
                workType = workType.PadRight(4);
            }

            // Required for Create - reqOrigin
            string reqOrigin = formData.Get("reqOrigin") ?? "";
            reqOrigin = HttpUtility.UrlDecode(reqOrigin);
            if (String.IsNullOrWhiteSpace(reqOrigin) && apiMode == "Create")
            {
                errors.Add("Request Origin is required for Create.");
            }
            else
            {
                if (reqOrigin.Length > 4)
                {
                    errors.Add("Request Origin is invalid.  Max length is 4 characters.");
                }
                reqOrigin = reqOrigin.PadRight(4);
            }

            // Required for Create - reqTask
            string reqTask = formData.Get("reqTask") ?? "";
            reqTask = HttpUtility.UrlDecode(reqTask);
            if (String.IsNullOrWhiteSpace(reqTask) && apiMode == "Create")
            {
                errors.Add("Request Task is required for Create.");
            }
            else
            {
                if (reqTask.Length > 4)
                {
                    errors.Add("Request Task is invalid.  Max length is 4 characters.");
                }
                reqTask = reqTask.PadRight(4);
            }

            // Required for Create - joDesc
            string joDesc = formData.Get("joDesc") ?? "";
            joDesc = HttpUtility.UrlDecode(joDesc);
            // The description is not padded. Outside Create it may be empty and is sent as ''. The
            // 75-character limit applies in every mode whenever a value is given.
            if (String.IsNullOrWhiteSpace(joDesc) && apiMode == "Create")
            {
                errors.Add("Job Order Description is required for Create.");
            }
            else if (joDesc.Length > 75)
            {
                errors.Add("Job Order Description  is invalid.  Max length is 75 characters.");
            }

            // Optional - jobOrderNbr
            string jobOrderNbr = formData.Get("jobOrderNbr");
            jobOrderNbr = HttpUtility.UrlDecode(jobOrderNbr);
            if (String.IsNullOrWhiteSpace(jobOrderNbr))
            {
                // Absent or blank becomes '000', exactly as in the status update endpoint.
                jobOrderNbr = "000";
            }
            else
            {
                if (jobOrderNbr.Length > 3)
                {
                    errors.Add("Work Request Number is invalid.  Max length is 3 characters.");
                }
                jobOrderNbr = Helpers.FillZero(jobOrderNbr, 3);
            }

            // Optional - shortDesc
            string shortDesc = formData.Get("shortDesc") ?? ""; // may be blank
            shortDesc = HttpUtility.UrlDecode(shortDesc);
            // Optional text from shortDesc through zCoordinate is neither trimmed nor reset to ''.
            // A whitespace-only value is therefore sent unchanged.
            if (!String.IsNullOrWhiteSpace(shortDesc))
            {
                shortDesc = Helpers.Truncate(shortDesc, 78);
            }

            // Optional - reqRefNumber
            string reqRefNumber = formData.Get("reqRefNumber") ?? ""; // may be blank
            reqRefNumber = HttpUtility.UrlDecode(reqRefNumber);
            if (!String.IsNullOrWhiteSpace(reqRefNumber))
            {
                reqRefNumber = Helpers.Truncate(reqRefNumber, 15);
            }

            // Optional - customerId
            string customerId = formData.Get("customerId") ?? "";
            customerId = HttpUtility.UrlDecode(customerId);
            if (!String.IsNullOrWhiteSpace(customerId))
            {
                // Both numeric content (per Global.IsNumeric) and at most 9 characters are
                // required. The value is zero-filled to 9 either way, but on error it is never
                // sent.
                if ((!Global.IsNumeric(customerId)) || (customerId.Length > 9)) //if not numeric
                {
                    errors.Add("customer ID is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                customerId = Helpers.FillZero(customerId, 9);
            }

            // Optional - requestorName
            string requestorName = formData.Get("requestorName") ?? "";
            requestorName = HttpUtility.UrlDecode(requestorName);
            if (!String.IsNullOrWhiteSpace(requestorName))
            {
                requestorName = Helpers.Truncate(requestorName, 30);
            }

            // Optional - requestingDept
            string requestingDept = formData.Get("requestingDept") ?? "";
            requestingDept = HttpUtility.UrlDecode(requestingDept);
            if (!String.IsNullOrWhiteSpace(requestingDept))
            {
                requestingDept = Helpers.Truncate(requestingDept, 4);
            }

            // Optional - chargeToDept
            string chargeToDept = formData.Get("chargeToDept") ?? "";
            chargeToDept = HttpUtility.UrlDecode(chargeToDept);
            if (!String.IsNullOrWhiteSpace(chargeToDept))
            {
                chargeToDept = Helpers.Truncate(chargeToDept, 4);
            }

            // Optional - reqPriority
            string reqPriority = formData.Get("reqPriority") ?? "";
            reqPriority = HttpUtility.UrlDecode(reqPriority);
            if (!String.IsNullOrWhiteSpace(reqPriority))
            {
                reqPriority = Helpers.Truncate(reqPriority, 2);
            }

            // Optional - locationId
            string locationId = formData.Get("locationId") ?? "";
            locationId = HttpUtility.UrlDecode(locationId);
            if (!String.IsNullOrWhiteSpace(locationId))
            {
                // Same numeric and 9-character rule as customerId, followed by the same width-9
                // fill.
                if ((!Global.IsNumeric(locationId)) || (locationId.Length > 9)) //if not numeric
                {
                    errors.Add("location ID is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                locationId = Helpers.FillZero(locationId, 9);
            }

            // Optional - generalLocation
            string generalLocation = formData.Get("generalLocation") ?? "";
            generalLocation = HttpUtility.UrlDecode(generalLocation);
            if (!String.IsNullOrWhiteSpace(generalLocation))
            {
                if (generalLocation.Length > 6)
                {
                    errors.Add("General location is invalid.  Max length is 6 digits.");
                }
                // Here an over-long value both records an error and is truncated to 6. The error
                // still ends the request, so the truncated value is never sent.
                generalLocation = Helpers.Truncate(generalLocation, 6);
            }

            // Optional - detailedDesc
            string detailedDesc = formData.Get("detailedDesc") ?? "";
            detailedDesc = HttpUtility.UrlDecode(detailedDesc);
            if (!String.IsNullOrWhiteSpace(detailedDesc))
            {
                // Detailed description, like the job order instructions further down, is cut at
                // 5000 rather than rejected.
                detailedDesc = Helpers.Truncate(detailedDesc, 5000);
            }

            // Optional - xCoordinate
            string xCoordinate = formData.Get("xCoordinate") ?? "";
            xCoordinate = HttpUtility.UrlDecode(xCoordinate);
            if (!String.IsNullOrWhiteSpace(xCoordinate))
            {
                // Work request and job order coordinates allow 16 characters for X and Y and 12
                // for Z. They stay text and are not parsed as numbers.
                xCoordinate = Helpers.Truncate(xCoordinate, 16);
            }

            // Optional - yCoordinate
            string yCoordinate = formData.Get("yCoordinate") ?? "";
            yCoordinate = HttpUtility.UrlDecode(yCoordinate);
            if (!String.IsNullOrWhiteSpace(yCoordinate))
            {
                yCoordinate = Helpers.Truncate(yCoordinate, 16);
            }

            // Optional - zCoordinate
            string zCoordinate = formData.Get("zCoordinate") ?? "";
            zCoordinate = HttpUtility.UrlDecode(zCoordinate);
            if (!String.IsNullOrWhiteSpace(zCoordinate))
            {
                zCoordinate = Helpers.Truncate(zCoordinate, 12);
            }

            // Optional - print, Yes or No
            string print = formData.Get("print") ?? "No";
            print = HttpUtility.UrlDecode(print);
            // Same case-sensitive Yes/No rule and absent-key default as in the status update.
            if (!(print == "Yes" || print == "No"))
            {
                errors.Add("Value must be Yes or No.");
            }

            // Optional - schedComplDate
            string schedComplDate = formData.Get("schedComplDate") ?? "";
            schedComplDate = HttpUtility.UrlDecode(schedComplDate).Trim();
            if (!String.IsNullOrWhiteSpace(schedComplDate))
            {
                if (!Global.IsValidyyyyMMdd(schedComplDate) || schedComplDate.Length > 8)
                {
                    errors.Add("schedComplDateVal is invalid.  Must be valid date in YYYYMMDD format");
                }
            }

            // schedStartDate (defaults to today for Create API Mode)
            string schedStartDate = formData.Get("schedStartDate") ?? "";
            schedStartDate = HttpUtility.UrlDecode(schedStartDate).Trim();
            // Three cases: blank under Create gets today's date; blank in any other mode stays '';
            // a non-blank value must pass the date validator and the 8-character bound in every
            // mode.
            if (String.IsNullOrWhiteSpace(schedStartDate) && apiMode == "Create")
            {
                // The default comes from the server's local clock, formatted as eight digits: four
                // for the year, then two each for month and day.
                schedStartDate = System.DateTime.Now.ToString("yyyyMMdd");
            }
            else if (!String.IsNullOrWhiteSpace(schedStartDate) && (!Global.IsValidyyyyMMdd(schedStartDate) || schedStartDate.Length > 8))
            {
                errors.Add("schedStartDateVal is invalid.  Must be valid date in YYYYMMDD format");
            }

            // Optional - actualStartDate
            string actualStartDate = formData.Get("actualStartDate") ?? "";
            actualStartDate = HttpUtility.UrlDecode(actualStartDate).Trim();
            // The remaining optional dates and times use the same validator-plus-length pattern as
            // schedComplDate.
            if (!String.IsNullOrWhiteSpace(actualStartDate))
            {
                if (!Global.IsValidyyyyMMdd(actualStartDate) || actualStartDate.Length > 8)
                {
                    errors.Add("actualStartDateVal is invalid.  Must be valid date in YYYYMMDD format");
                }
            }

            // Optional - actualComplDate
            string actualComplDate = formData.Get("actualComplDate") ?? "";
            actualComplDate = HttpUtility.UrlDecode(actualComplDate).Trim();
            if (!String.IsNullOrWhiteSpace(actualComplDate))
            {
                if (!Global.IsValidyyyyMMdd(actualComplDate) || actualComplDate.Length > 8)
                {
                    errors.Add("actualComplDateVal is invalid.  Must be valid date in YYYYMMDD format");
                }
            }

            // Optional - actualStartTime
            string actualStartTime = formData.Get("actualStartTime") ?? "";
            actualStartTime = HttpUtility.UrlDecode(actualStartTime).Trim();
            if (!String.IsNullOrWhiteSpace(actualStartTime))
            {
                if (!Global.IsValidHHmmss(actualStartTime) || actualStartTime.Length > 6)
                {
                    errors.Add("actualStartTimeVal is invalid.  Must be valid date in HHmmss format");
                }
            }

            // Optional - actualCompletionTIme
            string actualCompletionTIme = formData.Get("actualCompletionTIme") ?? "";
            actualCompletionTIme = HttpUtility.UrlDecode(actualCompletionTIme).Trim();
            if (!String.IsNullOrWhiteSpace(actualCompletionTIme))
            {
                if (!Global.IsValidHHmmss(actualCompletionTIme) || actualCompletionTIme.Length > 6)
                {
                    errors.Add("actualCompletionTImeVal is invalid.  Must be valid date in HHmmss format");
                }
            }

            // Optional - serviceCode
            string serviceCode = formData.Get("serviceCode") ?? "";
            // serviceCode through dispatchedTo are trimmed first, so whitespace-only input becomes
            // ''.
            serviceCode = HttpUtility.UrlDecode(serviceCode).Trim();
            if (String.IsNullOrWhiteSpace(serviceCode))
            {
                serviceCode = "";
            }
            else
            {
                serviceCode = Helpers.Truncate(serviceCode, 2);
            }

            // Optional - serviceSeq
            string serviceSeq = formData.Get("serviceSeq") ?? "";
            serviceSeq = HttpUtility.UrlDecode(serviceSeq).Trim();
            if (String.IsNullOrWhiteSpace(serviceSeq))
            {
                serviceSeq = "";
            }
            else
            {
                serviceSeq = Helpers.Truncate(serviceSeq, 3);
            }

            // Optional - meterNumber
            string meterNumber = formData.Get("meterNumber") ?? "";
            meterNumber = HttpUtility.UrlDecode(meterNumber).Trim();
            if (String.IsNullOrWhiteSpace(meterNumber))
            {
                meterNumber = "";
            }
            else
            {
                // Old and new meter numbers both allow 12 characters.
                meterNumber = Helpers.Truncate(meterNumber, 12);
            }

            // Optional - newMeterNumber
            string newMeterNumber = formData.Get("newMeterNumber") ?? "";
            newMeterNumber = HttpUtility.UrlDecode(newMeterNumber).Trim();
            if (String.IsNullOrWhiteSpace(newMeterNumber))
            {
                newMeterNumber = "";
            }
            else
            {
                newMeterNumber = Helpers.Truncate(newMeterNumber, 12);
            }

            // Optional - crew
            string crew = formData.Get("crew") ?? "";
            crew = HttpUtility.UrlDecode(crew).Trim();
            if (String.IsNullOrWhiteSpace(crew))
            {
                crew = "";
            }
            else
            {
                crew = Helpers.Truncate(crew, 4);
            }

            // Optional - dispatchedBy
            string dispatchedBy = formData.Get("dispatchedBy") ?? "";
            dispatchedBy = HttpUtility.UrlDecode(dispatchedBy).Trim();
            if (String.IsNullOrWhiteSpace(dispatchedBy))
            {
                dispatchedBy = "";
            }
            else
            {
                dispatchedBy = Helpers.Truncate(dispatchedBy, 10);
            }

            // Optional - dispatchedTo
            string dispatchedTo = formData.Get("dispatchedTo") ?? "";
            dispatchedTo = HttpUtility.UrlDecode(dispatchedTo).Trim();
            if (String.IsNullOrWhiteSpace(dispatchedTo))
            {
                dispatchedTo = "";
            }
            else
            {
                // dispatchedTo goes through FillZero with width 9 instead of Truncate, and no
                // numeric or length check comes first. Any text therefore passes without an error.
                dispatchedTo = Helpers.FillZero(dispatchedTo, 9);
            }

            // Optional - dispatchedDate
            string dispatchedDate = formData.Get("dispatchedDate") ?? "";
            dispatchedDate = HttpUtility.UrlDecode(dispatchedDate).Trim();
            if (!String.IsNullOrWhiteSpace(dispatchedDate))
            {
                if (!Global.IsValidyyyyMMdd(dispatchedDate) || dispatchedDate.Length > 8)
                {
                    errors.Add("dispatchedDateVal is invalid.  Must be valid date in YYYYMMDD format");
                }
            }

            // Optional - dispatchedTime
            string dispatchedTime = formData.Get("dispatchedTime") ?? "";
            dispatchedTime = HttpUtility.UrlDecode(dispatchedTime).Trim();
            if (!String.IsNullOrWhiteSpace(dispatchedTime))
            {
                if (!Global.IsValidHHmmss(dispatchedTime) || dispatchedTime.Length > 6)
                {
                    errors.Add("dispatchedTimeVal is invalid.  Must be valid date in HHmmss format");
                }
            }

            // Optional - jobOrderInstructs
            string jobOrderInstructs = formData.Get("jobOrderInstructs") ?? "";
            // Job order instructions and the job order coordinates go back to the untrimmed
            // handling used for shortDesc.
            jobOrderInstructs = HttpUtility.UrlDecode(jobOrderInstructs);
            if (!String.IsNullOrWhiteSpace(jobOrderInstructs))
            {
                jobOrderInstructs = Helpers.Truncate(jobOrderInstructs, 5000);
            }

            // Optional - joXCoordinate
            string joXCoordinate = formData.Get("joXCoordinate") ?? "";
            joXCoordinate = HttpUtility.UrlDecode(joXCoordinate);
            if (!String.IsNullOrWhiteSpace(joXCoordinate))
            {
                joXCoordinate = Helpers.Truncate(joXCoordinate, 16);
            }

            // Optional - joYCoordinate
            string joYCoordinate = formData.Get("joYCoordinate") ?? "";
            joYCoordinate = HttpUtility.UrlDecode(joYCoordinate);
            if (!String.IsNullOrWhiteSpace(joYCoordinate))
            {
                joYCoordinate = Helpers.Truncate(joYCoordinate, 16);
            }

            // Optional - joZCoordinate
            string joZCoordinate = formData.Get("joZCoordinate") ?? "";
            joZCoordinate = HttpUtility.UrlDecode(joZCoordinate);
            if (!String.IsNullOrWhiteSpace(joZCoordinate))
            {
                joZCoordinate = Helpers.Truncate(joZCoordinate, 12);
            }

            // Optional - relatedWRNbr
            string relatedWRNbr = formData.Get("relatedWRNbr") ?? "";
            relatedWRNbr = HttpUtility.UrlDecode(relatedWRNbr).Trim();
            if (String.IsNullOrWhiteSpace(relatedWRNbr))
            {
                relatedWRNbr = "";
            }
            else
            {
                relatedWRNbr = Helpers.Truncate(relatedWRNbr, 9);
            }

            // Optional - unitizationMethod
            string unitizationMethod = formData.Get("unitizationMethod") ?? "";
            unitizationMethod = HttpUtility.UrlDecode(unitizationMethod).Trim();
            if (String.IsNullOrWhiteSpace(unitizationMethod))
            {
                unitizationMethod = "";
            }
            else
            {
                unitizationMethod = Helpers.Truncate(unitizationMethod, 1);
            }

            // Optional - depRateCode
            string depRateCode = formData.Get("depRateCode") ?? "";
            depRateCode = HttpUtility.UrlDecode(depRateCode).Trim();
            if (String.IsNullOrWhiteSpace(depRateCode))
            {
                depRateCode = "";
            }
            else
            {
                depRateCode = Helpers.Truncate(depRateCode, 3);
            }

            // Optional - depConvention
            string depConvention = formData.Get("depConvention") ?? "";
            depConvention = HttpUtility.UrlDecode(depConvention).Trim();
            if (String.IsNullOrWhiteSpace(depConvention))
            {
                depConvention = "";
            }
            else
            {
                depConvention = Helpers.Truncate(depConvention, 1);
            }

            // Optional - subAcctGroup
            string subAcctGroup = formData.Get("subAcctGroup") ?? "";
            subAcctGroup = HttpUtility.UrlDecode(subAcctGroup).Trim();
            if (String.IsNullOrWhiteSpace(subAcctGroup))
            {
                subAcctGroup = "";
            }
            else
            {
                subAcctGroup = Helpers.Truncate(subAcctGroup, 2);
            }

            // Optional - subAcct
            string subAcct = formData.Get("subAcct") ?? "";
            subAcct = HttpUtility.UrlDecode(subAcct).Trim();
            if (String.IsNullOrWhiteSpace(subAcct))
            {
                subAcct = "";
            }
            else
            {
                subAcct = Helpers.Truncate(subAcct, 5);
            }

            // Required - commentMode
            string commentMode = formData.Get("commentMode");
            // No default here: an absent key stays null and fails the Append/Replace test, so
            // every call must send commentMode. The comparison is case-sensitive.
            commentMode = HttpUtility.UrlDecode(commentMode);
            if (!(commentMode == "Append" || commentMode == "Replace"))
            {
                errors.Add("Value must be Append or Replace.");
            }

            // Optional - defPRAcct
            string defPRAcct = formData.Get("defPRAcct") ?? "";
            defPRAcct = HttpUtility.UrlDecode(defPRAcct).Trim();
            if (String.IsNullOrWhiteSpace(defPRAcct))
            {
                defPRAcct = "";
            }
            else
            {
                // Each of the four default account fields allows 50 characters.
                defPRAcct = Helpers.Truncate(defPRAcct, 50);
            }

            // Optional - defPCAcct
            string defPCAcct = formData.Get("defPCAcct") ?? "";
            defPCAcct = HttpUtility.UrlDecode(defPCAcct).Trim();
            if (String.IsNullOrWhiteSpace(defPCAcct))
            {
                defPCAcct = "";
            }
            else
            {
                defPCAcct = Helpers.Truncate(defPCAcct, 50);
            }

            // Optional - defPLAcct
            string defPLAcct = formData.Get("defPLAcct") ?? "";
            defPLAcct = HttpUtility.UrlDecode(defPLAcct).Trim();
            if (String.IsNullOrWhiteSpace(defPLAcct))
            {
                defPLAcct = "";
            }
            else
            {
                defPLAcct = Helpers.Truncate(defPLAcct, 50);
            }

            // Optional - defPOAcct
            string defPOAcct = formData.Get("defPOAcct") ?? "";
            defPOAcct = HttpUtility.UrlDecode(defPOAcct).Trim();
            if (String.IsNullOrWhiteSpace(defPOAcct))
            {
                defPOAcct = "";
            }
            else
            {
                defPOAcct = Helpers.Truncate(defPOAcct, 50);
            }

            // Report any errors detected
            if (errors.Count > 0)
            {
                // Every validation failure in this controller uses code 8888; only the joined
                // message text differs.
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            // This first group uses the mixed-case In_ names seen in the other actions. Several of
            // the same values are assigned again below under upper-case IN_ names; for example
            // relatedWRNbr goes to both In_RltdReq and IN_RLTDREQ.
            service.In_UserID = userID;
            service.In_WrkReqNbr = workReqNbr;
            service.In_JobOrdNbr = jobOrderNbr;
            service.In_ActStrDte = actualStartDate;
            service.In_ActStrTim = actualStartTime;
            service.In_RltdReq = relatedWRNbr;
            service.In_UnitizMthd = unitizationMethod;
            service.In_DepRteCode = depRateCode;
            service.In_DeprecConv = depConvention;
            service.In_SubAcctGrp = subAcctGroup;
            service.In_SubAcct = subAcct;

            // apiMode goes to IN_MODE unchanged. The padded four-character category, type, origin
            // and task reach IN_REQCATG, IN_WORKTYPE, IN_REQORIGIN and IN_TASK.
            service.IN_MODE = apiMode;
            service.IN_REQCATG = reqCategory;
            service.IN_WORKTYPE = workType;
            service.IN_REQORIGIN = reqOrigin;
            service.IN_SHORTDSC = shortDesc;
            service.IN_CUSTOMERID = customerId;
            service.IN_REQNAME = requestorName;
            service.IN_REQDEPT = requestingDept;
            service.IN_REQPRIORTY = reqPriority;
            service.IN_LOCATIONID = locationId;
            service.IN_GENLOC = generalLocation;
            service.IN_WRDTLDESC = detailedDesc;
            service.IN_RLTDREQ = relatedWRNbr;
            service.IN_UNITIZMTHD = unitizationMethod;
            service.IN_DEPRTECODE = depRateCode;
            service.IN_DEPRECCONV = depConvention;
            service.IN_SUBACCTGRP = subAcctGroup;
            service.IN_SUBACCT = subAcct;
            service.IN_WRXCOORD = xCoordinate;
            service.IN_WRYCOORD = yCoordinate;
            service.IN_WRZCOORD = zCoordinate;
            service.IN_SCHSTRDTE = schedStartDate;
            service.IN_SCHCMPDTE = schedComplDate;
            service.IN_ACTSTRDTE = actualStartDate;
            service.IN_ACTCMPDTE = actualComplDate;
            service.IN_COMMENTMDE = commentMode;
            service.IN_CHGTODEPT = chargeToDept;
            service.IN_REQREFNBR = reqRefNumber;
            service.IN_TASK = reqTask;
            service.IN_JODESC = joDesc;
            service.IN_PRINTACTN = print;
            service.IN_SERVICE = serviceCode;
            service.IN_SERVICESEQ = serviceSeq;
            service.IN_METERNBR = meterNumber;
            service.IN_CREW = crew;
            service.IN_DISPATCHBY = dispatchedBy;
            service.IN_DISPATCHTO = dispatchedTo;
            service.IN_DISPTCHDTE = dispatchedDate;
            service.IN_DISPTCHTIM = dispatchedTime;
            service.IN_ACTSTRTIM = actualStartTime;
            service.IN_ACTCMPTIM = actualCompletionTIme;
            service.IN_JOINSTRUCT = jobOrderInstructs;
            service.IN_JOXCOORD = joXCoordinate;
            service.IN_JOYCOORD = joYCoordinate;
            service.IN_JOZCOORD = joZCoordinate;
            service.IN_DFTPRACCT = defPRAcct;
            // The form key defPLAcct is the one assigned to IN_DFTPIACCT. Match form keys to
            // properties by these lines, not by name similarity.
            service.IN_DFTPIACCT = defPLAcct;
            service.IN_DFTPOACCT = defPOAcct;
            service.IN_DFTPCACCT = defPCAcct;
            service.IN_NEWMTRNBR = newMeterNumber;
           
            var dataModelResult = service.Execute();


            //---- Log In ----
            Global.LogInfo(classLogger, ControllerContext, dataModelResult);

            return dataModelResult;

        }
        

        /// <summary>
        /// Get the comments from Naviline for a work order or Job order
        /// </summary>
        /// <param name="workReqNumber"></param>
        /// <param name="commentType"></param>
        /// <returns></returns>
        /// <remarks>WFFS005</remarks>
        [HttpGet()]
        [Route("WorkRequestComments/{workReqNumber}/{commentType}")]
        public Result GetWorkRequestComments(string workReqNumber, string commentType)
        {
            // Program WFFS005. Both inputs come from path segments rather than form data.
            dynamic service = new FusionService("WFFS005", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod()); //check 3scale protection for "user_key"

            List<string> errors = new List<string>();

            // Work Request Number is required, character string, 9 max length 
            string workReqNbr = workReqNumber.Trim();
            // Trim runs before UrlDecode, so whitespace produced by decoding is not removed.
            // Unlike the form endpoints, the number is not zero-filled: '123' is sent as '123'.
            workReqNbr = HttpUtility.UrlDecode(workReqNbr);
            if (String.IsNullOrWhiteSpace(workReqNbr))
            {
                errors.Add("workReqNumber is required.");
            }
            else if (workReqNbr.Length > 9)
            {
                errors.Add("workReqNumber is invalid. Max length is 9 chars.");
            }

            string commntType = commentType;
            commntType = HttpUtility.UrlDecode(commntType);
            // The comment type must be exactly one character and either R or D, case-sensitive, so
            // 'r' is rejected.
            if (String.IsNullOrWhiteSpace(commntType))
            {
                errors.Add("commentType is required.");
            }
            else if ((commntType.Length > 1) || !(commentType == "R" || commentType == "D"))
            {
                errors.Add("commentType is invalid. Must be either 'D' or 'R'.");
            }

            if (errors.Count > 0) return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
           
            service.In_WrkReqNbr = workReqNbr;
            // The decoded comment type is the value sent.
            service.In_CmtType = commntType;
            var dataModelResult = service.Execute();

            //---- Log In ----
            Global.LogInfo(classLogger, ControllerContext, dataModelResult);

            return dataModelResult;
        }

        /// <summary>
        /// Get the comments from Naviline for a work order and job
        /// </summary>
        /// <param name="workReqNumber"></param>
        /// <param name="jobOrderNumber"></param>
        /// <param name="commentType"></param>
        /// <returns></returns>
        /// <remarks>WFFS006</remarks>
        [HttpGet()]
        [Route("JobOrderComments/{workReqNumber}/{jobOrderNumber}/{commentType}")]
        public Result GetJobOrderComments(string workReqNumber, string jobOrderNumber, string commentType)
        {
            // Program WFFS006. It adds a job order number path segment to the WFFS005 checks.
            dynamic service = new FusionService("WFFS006", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod()); //check 3scale protection for "user_key"

            List<string> errors = new List<string>();

            // Work Request Number is required, character string, 9 max length 
            string workReqNbr = workReqNumber.Trim();
            workReqNbr = HttpUtility.UrlDecode(workReqNbr);
            if (String.IsNullOrWhiteSpace(workReqNbr))
            {
                errors.Add("workReqNumber is required.");
            }
            else if (workReqNbr.Length > 9)
            {
                errors.Add("workReqNumber is invalid. Max length is 9 chars.");
            }

            // Job Order Number is required, numeric, 3 max length 
            string jobOrderNbr = jobOrderNumber;
            jobOrderNbr = HttpUtility.UrlDecode(jobOrderNbr);
            if (String.IsNullOrWhiteSpace(jobOrderNbr))
            {
                errors.Add("jobOrderNumber is required.");
            }
            else
            {
                // Unlike the form endpoints, the job order number here is required and must be
                // numeric, with no '000' default.
                if ((!Global.IsNumeric(jobOrderNbr)) || (jobOrderNbr.Length > 3)) //if not numeric
                {
                    errors.Add("jobOrderNumber is invalid.  Must be numeric.  Max length is 3 digits.");
                }

                // The job order number is zero-filled to width 3 as in the form endpoints, while
                // the work request number stays as given.
                jobOrderNbr = Helpers.FillZero(jobOrderNbr, 3);
            }

            // Comment Type is requred, character, 1 length
            string commntType = commentType;
            commntType = HttpUtility.UrlDecode(commntType);
            if (String.IsNullOrWhiteSpace(commntType))
            {
                errors.Add("commentType is required.");
            }
            else if ((commntType.Length > 1) || !(commentType == "R" || commentType == "D"))
            {
                errors.Add("commentType is invalid. Must be either 'D' or 'R'.");
            }


            if (errors.Count > 0) return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));

            service.In_WrkReqNbr = workReqNbr;
            service.In_JobOrdNbr = jobOrderNbr;
            service.In_CmtType = commntType;
            // All three inputs are set before the single Execute, and the result is logged and
            // returned as in the other actions.
            var dataModelResult = service.Execute();

            //---- Log In ----
            Global.LogInfo(classLogger, ControllerContext, dataModelResult);

            return dataModelResult;
        }


    }


}
