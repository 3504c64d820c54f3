/*
 * Serves CRM contact, call request, request-type, history, comment, location and attachment
 * endpoints over HTTP. Most endpoints build a dynamic FusionService command for a named program,
 * authorize the request, URL-decode and validate the route or form values, set named parameters on
 * the command, execute it and log the Result. Numeric contact and call identifiers are checked and
 * zero-filled to a width of nine before they are sent. PostCall chains calls: it may call
 * GetContact to fill in a missing contact name, and on success it calls PostRequestComments with
 * the new CallID and merges both outputs into one result. The only shared state is the static
 * logger.
 */
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web.Http;
using System;
using System.Web;
using NLog;
using NLog.LayoutRenderers;
using System.Data;
using System.Reflection;

namespace FusionServices.Controllers
{
    using System.Collections.Generic;

/// <summary>
/// Validation failures return FusionService.ErrorResult instead of throwing; most use code "8888",
/// while PostRequestComments uses "2" for missing comments.
/// </summary>
public class CRMController : ApiController
    {
        /// <summary>
        /// One logger is shared by every instance and every request, and it is passed to
        /// Global.LogInfo together with the current controller context.
        /// </summary>
        private static readonly Logger classLogger = LogManager.GetCurrentClassLogger();

        [HttpGet]
        [Route("v2/Naviline/CRM/Contact/{contactID}")]
        public Result GetContact(string contactID)
        {
            // The command is dynamic, so the parameter names assigned below are resolved at run
            // time and a misspelled name is not caught by the compiler.
            dynamic oCmd = new FusionService("HTABAPIW", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Route values are decoded before validation so that the numeric check sees the
            // literal characters.
            contactID = HttpUtility.UrlDecode(contactID);
            // Blank or non-numeric IDs are rejected here, before any command parameter is set or
            // executed.
            if (string.IsNullOrWhiteSpace(contactID) || !Global.IsNumeric(contactID)) { return FusionService.ErrorResult("8888", "contactID is not valid."); }

            // Contact, call, customer and location IDs are all filled to width 9 in this
            // controller, so widths must stay consistent if one of them changes.
            contactID = Helpers.FillZero(contactID, 9);

            oCmd.AT_AT_APPC = "KF";
            oCmd.I_COID = contactID;
            oCmd.ADDCHG = "I";

            // Unlike the other endpoints, this one uses ExecuteReturnParms, and PostCall reads
            // "ContactName" from this result's OutputParms.
            Result res = oCmd.ExecuteReturnParms();
            Global.LogInfo(classLogger, this.ControllerContext, res);
            return res;
        }

        [HttpGet]
        [Route("v2/Naviline/CRM/Request/{contactID}/{callID}")]
        public Result GetRequest(string contactID, string callID)
        {
            // This endpoint and GetRequestsForContact send the same program and the same parameter
            // names; they differ only in the CAID value.
            dynamic oCmd = new FusionService("CZAPI200S", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            contactID = HttpUtility.UrlDecode(contactID);
            if (string.IsNullOrWhiteSpace(contactID) || !Global.IsNumeric(contactID)) { return FusionService.ErrorResult("8888", "contactID is not valid."); }
            contactID = Helpers.FillZero(contactID, 9);

            // A null call ID is turned into an empty string before decoding, and the blank check
            // below then rejects it.
            string callIDValue = callID ?? "";
            callIDValue = HttpUtility.UrlDecode(callIDValue);
            // The error text names callIDValue rather than the route parameter callID, so clients
            // see that wording.
            if (string.IsNullOrWhiteSpace(callIDValue) || !Global.IsNumeric(callIDValue)) { return FusionService.ErrorResult("8888", "callIDValue is not valid."); }
            callIDValue = Helpers.FillZero(callIDValue, 9);

            oCmd.AT_AT_COID = contactID;
            oCmd.AT_AT_CAID = callIDValue;

            var res = oCmd.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, res);

            return res;
        }

        [HttpGet]
        [Route("v2/Naviline/CRM/Requests/{contactID}")]
        public Result GetRequestsForContact(string contactID)
        {
            dynamic oCmd = new FusionService("CZAPI200S", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            contactID = HttpUtility.UrlDecode(contactID);
            if (string.IsNullOrWhiteSpace(contactID) || !Global.IsNumeric(contactID)) { return FusionService.ErrorResult("8888", "contactID is not valid."); }
            contactID = Helpers.FillZero(contactID, 9);

            // The CAID is sent empty, which is the only difference from GetRequest's call to the
            // same program for this contact.
            string callIDValue = "";

            oCmd.AT_AT_COID = contactID;
            oCmd.AT_AT_CAID = callIDValue;

            var res = oCmd.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, res);

            return res;
        }


        [HttpPost]
        [Route("v2/Naviline/CRM/Call")]
        public Result PostCall([FromBody]FormDataCollection formData)
        {
            dynamic oCmd = new FusionService("CZAPI200W", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // The app setting is used only when the field is absent, because Get returns null
            // then; a field posted empty stays empty and fails the check below.
            string entityCode = formData.Get("EntityCode") ?? Global.GetAppSetting("SPS:EntityCode", "");
            entityCode = HttpUtility.UrlDecode(entityCode);
            if (string.IsNullOrWhiteSpace(entityCode)) { var msg = "EntityCode is required"; return FusionService.ErrorResult("8888", msg); }

            // The default contact from configuration applies only when ContactID is not posted at
            // all.
            string contactID = formData.Get("ContactID") ?? Global.GetAppSetting("SPS:DefaultCRMContactID", "");
            contactID = HttpUtility.UrlDecode(contactID);
            // The empty check comes first so that a missing ID gets a "required" message instead
            // of a "must be numeric" message.
            if (string.IsNullOrEmpty(contactID)) { var msg = "ContactID is required"; return FusionService.ErrorResult("8888", msg); }
            if (!Global.IsNumeric(contactID)) { var msg = "ContactID must be numeric"; return FusionService.ErrorResult("8888", msg); }
            contactID = Helpers.FillZero(contactID, 9);

            string callType = formData.Get("CallType") ?? "";
            callType = HttpUtility.UrlDecode(callType);
            if (string.IsNullOrWhiteSpace(callType)) { var msg = "callType is required"; return FusionService.ErrorResult("8888", msg); }
            // Call types longer than four characters are rejected rather than truncated.
            if (callType.Length > 4) { return FusionService.ErrorResult("8888", "callType is invalid"); }

            // There is no fallback here, so an absent ContactName reaches the blank check as null
            // and triggers the contact lookup.
            string contactName = formData.Get("ContactName");
            contactName = HttpUtility.UrlDecode(contactName);
            if (string.IsNullOrWhiteSpace(contactName))
            {
                // This nested GetContact call runs its own authorization, its own command and its
                // own log entry, using the contact ID that has already been zero-filled.
                contactName = (GetContact(contactID).OutputParms["ContactName"].ToString());
                if (string.IsNullOrWhiteSpace(contactName))
                    { var msg = "ContactName is required"; return FusionService.ErrorResult("8888", msg); }
            }
            // Whether the name is supplied or looked up, it is cut to 50 characters.
            contactName = Helpers.Truncate(contactName, 50);

            string comments = formData.Get("Comments") ?? "";
            comments = HttpUtility.UrlDecode(comments);
            // Only non-blank comments are truncated to 1000 characters; the comment post further
            // down happens only after the call is created.
            if (!string.IsNullOrWhiteSpace(comments))
            {
                comments = Helpers.Truncate(comments, 1000);
            }

            string emailNotify = formData.Get("EmailNotify") ?? "";
            // The value is uppercased, so "y" and "n" are accepted; a blank or absent value
            // defaults to "N".
            emailNotify = HttpUtility.UrlDecode(emailNotify).ToUpper();
            if (string.IsNullOrWhiteSpace(emailNotify)) { emailNotify = "N"; }
            else if (emailNotify != "Y" && emailNotify != "N") { return FusionService.ErrorResult("8888", "EmailNotify is invalid.  Must be Y/N"); }

            string callFromAreaCode = formData.Get("CallFromAreaCode") ?? "";
            callFromAreaCode = HttpUtility.UrlDecode(callFromAreaCode);
            // The area code is optional, but when it is present it must be numeric, and it is then
            // cut to 3 characters.
            if (!string.IsNullOrEmpty(callFromAreaCode))
            {
                if (!Global.IsNumeric(callFromAreaCode)) { return FusionService.ErrorResult("8888", "CallFromAreaCode must be numeric"); }
                callFromAreaCode = Helpers.Truncate(callFromAreaCode, 3);
            }

            string callFromPhoneNumber = formData.Get("CallFromPhoneNumber") ?? "";
            callFromPhoneNumber = HttpUtility.UrlDecode(callFromPhoneNumber);
            if (!string.IsNullOrEmpty(callFromPhoneNumber))
            {
                if (!Global.IsNumeric(callFromPhoneNumber)) { return FusionService.ErrorResult("8888", "CallFromPhoneNumber must be numeric"); }

                // A ten-digit number is split, so that "5551234567" gives area code "555" and
                // number "1234567", replacing any CallFromAreaCode posted separately.
                if (callFromPhoneNumber.Length == 10)
                {
                    callFromAreaCode = callFromPhoneNumber.Substring(0, 3);
                    callFromPhoneNumber = callFromPhoneNumber.Substring(3, 7);
                }

                // Numbers of any other length are not split and are only passed through Truncate
                // with a limit of 7.
                callFromPhoneNumber = Helpers.Truncate(callFromPhoneNumber, 7);
            }

            string customerAreaCode = formData.Get("CustomerAreaCode") ?? "";
            customerAreaCode = HttpUtility.UrlDecode(customerAreaCode);
            if (!string.IsNullOrEmpty(customerAreaCode))
            {
                if (!Global.IsNumeric(customerAreaCode)) { return FusionService.ErrorResult("8888", "CustomerAreaCode must be numeric"); }
                customerAreaCode = Helpers.Truncate(customerAreaCode, 3);
            }

            string customerPhone = formData.Get("CustomerPhone") ?? "";
            customerPhone = HttpUtility.UrlDecode(customerPhone);
            if (!string.IsNullOrEmpty(customerPhone))
            {
                if (!Global.IsNumeric(customerPhone)) { return FusionService.ErrorResult("8888", "CustomerPhone must be numeric"); }

                // The same ten-digit split applies here, and it overrides any CustomerAreaCode
                // that was posted.
                if (customerPhone.Length == 10)
                {
                    customerAreaCode = customerPhone.Substring(0, 3);
                    customerPhone = customerPhone.Substring(3, 7);
                }

                customerPhone = Helpers.Truncate(customerPhone, 7);
            }

            // An absent or empty customer number becomes "0" and is then zero-filled like the IDs.
            string customerNumber = formData.Get("CustomerNumber") ?? "0";
            customerNumber = HttpUtility.UrlDecode(customerNumber);
            if (string.IsNullOrEmpty(customerNumber)) { customerNumber = "0"; }
            if (!Global.IsNumeric(customerNumber)) { var msg = "CustomerNumber must be numeric"; return FusionService.ErrorResult("8888", msg); }
            customerNumber = Helpers.FillZero(customerNumber, 9);

            string locationNumber = formData.Get("LocationNumber") ?? "0";
            locationNumber = HttpUtility.UrlDecode(locationNumber);
            if (string.IsNullOrEmpty(locationNumber)) { locationNumber = "0"; }
            if (!Global.IsNumeric(locationNumber)) { var msg = "LocationNumber must be numeric"; return FusionService.ErrorResult("8888", msg); }
            locationNumber = Helpers.FillZero(locationNumber, 9);

            string entryDate = formData.Get("EntryDate");
            // An optional entry date is sent empty; a supplied date must be numeric and exactly 7
            // characters long.
            if (string.IsNullOrWhiteSpace(entryDate))
                { entryDate = ""; }
            else
            {
                entryDate = HttpUtility.UrlDecode(entryDate);
                if (!(Global.IsNumeric(entryDate) && entryDate.Length == 7)) { return FusionService.ErrorResult("8888", "EntryDate is invalid"); }
            }

            string entryTime = formData.Get("EntryTime");
            if (string.IsNullOrWhiteSpace(entryTime))
                { entryTime = ""; }
            else
            {
                entryTime = HttpUtility.UrlDecode(entryTime);
                // A supplied entry time must be numeric and exactly 6 characters long.
                if (!(Global.IsNumeric(entryTime) && entryTime.Length == 6)) { return FusionService.ErrorResult("8888", "EntryTime is invalid"); }
            }
        
            oCmd.AT_AT_APPC = "KF";
            oCmd.PGMMDE     = "W";
            oCmd.CASTX      = "1";
            oCmd.COID       = contactID;
            // CAID is sent as a zero-filled "0", and the call ID to use afterwards is read from
            // the output as CallID.
            oCmd.CAID       = Helpers.FillZero("0", 9);
            oCmd.ENCD       = entityCode;
            oCmd.CTCD       = callType;
            oCmd.CONM       = contactName;
            oCmd.EMLU       = emailNotify;
            oCmd.CSID       = customerNumber;
            oCmd.LCID       = locationNumber; 
            oCmd.FRAR       = callFromAreaCode;
            oCmd.FRPH       = callFromPhoneNumber;
            oCmd.CSAR       = customerAreaCode;
            oCmd.CSPH       = customerPhone;
            oCmd.ENDT       = entryDate;
            oCmd.ENTM       = entryTime;

            Result res      = oCmd.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, res);

            Result resultToReturn = res;

            // Any ErrorCode other than "0" returns the create result at once, and no comments are
            // posted.
            if (res.OutputParms["ErrorCode"].ToString() != "0") {
                return res;
            }
            else
            {
                // The CallID returned by the create is the key that links the follow-up comment
                // post to this call.
                string callID = res.OutputParms["CallID"].ToString();

                if (!string.IsNullOrEmpty(comments))
                {
                        // Values from the create result are collected here so that the comment
                        // result can be merged into them.
                        Dictionary<string, string> resValues = resultToReturn.OutputParms.GetValues();

                    //Post Comments
                        var comFormData = new FormDataCollection(new Dictionary<string, string>() {
                               { "callID", callID },
                               { "comments", HttpUtility.UrlPathEncode(comments) }
                           });

                    // Calling the action directly reuses this controller's Request, so
                    // PostRequestComments repeats authorization and writes its own log entry.
                    Result comResults = this.PostRequestComments(comFormData);
                        // A failed comment post returns the comment result, even though the call
                        // has already been created by this point.
                        if (comResults.OutputParms["ErrorCode"].ToString() != "0") {
                            return comResults;
                        }

                        foreach (var val in comResults.OutputParms.GetValues()) {
                            string key = val.Key;
                            string value = val.Value;
                            // Keys that already exist from the create result get a "_comment"
                            // suffix; for example, the comment result's ErrorCode is stored as
                            // ErrorCode_comment.
                            if (resValues.ContainsKey(val.Key))
                            {
                                resValues.Add(key + "_comment", value);
                            }
                            else
                            {
                                resValues.Add(key, value);
                            }
                        }

                        //add other results to ouput
                        DataTable resTable = new DataTable();
                        DataRow resRow = resTable.NewRow();

                        // One string column is added per merged key, and each value is written
                        // into a single row that becomes the new output.
                        foreach (var pair in resValues)
                        {
                            string val;
                            if (resValues.TryGetValue(pair.Key, out val))
                            {
                                resTable.Columns.Add(pair.Key);
                                resRow[pair.Key] = val;
                            }
                        }

                        // The merged row replaces the output parameters of the create result, so
                        // the caller receives both the call fields and the comment fields in one
                        // result.
                        resultToReturn.OutputParms = new FusionResult(resRow);
                    res = resultToReturn;

                    // When comments are posted, a second log entry records the merged result after
                    // the create result was logged earlier.
                    Global.LogInfo(classLogger, this.ControllerContext, res);
                    }
            }

            return res;
        }

        [HttpGet]
        [Route("v2/Naviline/CRM/Codes/RequestTypes")] 
        public Result GetCodedRequestTypes()
        {
            // Only the application code is sent, with no contact filter, unlike
            // GetRequestTypesForContact, which uses the same program.
            dynamic oCmd = new FusionService("CZAPI100W", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            oCmd.AT_AT_APPC = "KF";

            var res = oCmd.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, res);

            return res;
        }

        [HttpGet]
        [Route("v2/Naviline/CRM/Codes/RequestTypes/{contactID}")]
        public Result GetRequestTypesForContact(string contactID)
        {
            dynamic oCmd = new FusionService("CZAPI100W", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            contactID = HttpUtility.UrlDecode(contactID);
            if (string.IsNullOrWhiteSpace(contactID) || !Global.IsNumeric(contactID)) { return FusionService.ErrorResult("8888", "contactID is not valid."); }
            contactID = Helpers.FillZero(contactID, 9);

            oCmd.AT_AT_APPC = "KF";
            oCmd.AT_AT_COID = contactID;
            // The sort value "2" is sent only by the contact-specific variant of this request.
            oCmd.AT_AT_SORT = "2";

            var res = oCmd.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, res);

            return res;
        }

        [HttpGet]
        [Route("v2/Naviline/CRM/GetRequestHistory/{callID}")]
        public Result GetRequestHistory(string callID)
        {
            // History inquiry and PostLocation use the same program; this endpoint sends PGMMDE
            // "I" with event type "C", while PostLocation sends "A" with "L".
            dynamic oCmd = new FusionService("CZAPI240W", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            string callIDValue = HttpUtility.UrlDecode(callID);
            if (string.IsNullOrEmpty(callIDValue)) { var msg = "callID is required"; return FusionService.ErrorResult("8888", msg); }
            if (!Global.IsNumeric(callIDValue)) { var msg = "callID must be numeric"; return FusionService.ErrorResult("8888", msg); }
            callIDValue = Helpers.FillZero(callIDValue, 9);

            oCmd.PGMMDE = "I";
            oCmd.I_CAID = callIDValue;
            oCmd.EVTTYP = "C";

            var res = oCmd.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, res);

            return res;
        }

        [HttpGet]
        [Route("v2/Naviline/CRM/RequestComments/{callID}")]
        public Result GetRequestComments(string callID)
        {
            // Reading and adding comments use the same program and differ only in PGMMDE, which is
            // "I" here and "A" in PostRequestComments.
            dynamic oCmd = new FusionService("CZAPI210W", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            string callIDValue = HttpUtility.UrlDecode(callID);
            if (string.IsNullOrEmpty(callIDValue)) { var msg = "callID is required"; return FusionService.ErrorResult("8888", msg); }
            if (!Global.IsNumeric(callIDValue)) { var msg = "callID must be numeric"; return FusionService.ErrorResult("8888", msg); }
            callIDValue = Helpers.FillZero(callIDValue, 9);

            oCmd.PGMMDE = "I";
            oCmd.I_CAID = callIDValue;

            var res = oCmd.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, res);

            return res;
        }


        [HttpPost]
        [Route("v2/Naviline/CRM/PostRequestComments")]
        public Result PostRequestComments([FromBody]FormDataCollection formData)
        {
            dynamic oCmd = new FusionService("CZAPI210W", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // The lower-case key "callID" matches the form that PostCall builds when it forwards
            // comments.
            string callID = formData.Get("callID"); ;
            callID = HttpUtility.UrlDecode(callID);
            if (string.IsNullOrEmpty(callID)) { var msg = "callID is required"; return FusionService.ErrorResult("8888", msg); }
            if (!Global.IsNumeric(callID)) { var msg = "callID must be numeric"; return FusionService.ErrorResult("8888", msg); }
            callID = Helpers.FillZero(callID, 9);

            string comments = formData.Get("Comments") ?? "";
            comments = HttpUtility.UrlDecode(comments);
            // Blank comments are refused with error code "2" instead of the "8888" used elsewhere;
            // non-blank comments are cut to 1000 characters.
            if (!string.IsNullOrWhiteSpace(comments))
            {
                comments = Helpers.Truncate(comments, 1000);
            }
            else { return FusionService.ErrorResult("2", "Comments is required"); }
             

            oCmd.PGMMDE = "A";
            oCmd.COMMENTS = comments;
            oCmd.I_CAID = callID;

            var res = oCmd.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, res);

            return res;
        }



        [HttpPost]
        [Route("v2/Naviline/CRM/PostLocation")]
        public Result PostLocation([FromBody]FormDataCollection formData)
        {
            dynamic oCmd = new FusionService("CZAPI240W", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            string callID = formData.Get("callID"); ;
            callID = HttpUtility.UrlDecode(callID);
            if (string.IsNullOrEmpty(callID)) { var msg = "callID is required"; return FusionService.ErrorResult("8888", msg); }
            if (!Global.IsNumeric(callID)) { var msg = "callID must be numeric"; return FusionService.ErrorResult("8888", msg); }
            callID = Helpers.FillZero(callID, 9);

            string eventText = formData.Get("eventText") ?? "";
            eventText = HttpUtility.UrlDecode(eventText);
            if (string.IsNullOrWhiteSpace(eventText)) { return FusionService.ErrorResult("8888", "eventText is required"); }
            // Event text is required and is cut to 1000 characters, the same limit that applies to
            // comments.
            eventText = Helpers.Truncate(eventText, 1000);

            string emailGenerated = formData.Get("emailGenerated") ?? "";
            // The flag is uppercased and defaults to "N" when blank, following the same Y/N rule
            // as EmailNotify in PostCall.
            emailGenerated = HttpUtility.UrlDecode(emailGenerated).ToUpper();
            if (string.IsNullOrWhiteSpace(emailGenerated)) { emailGenerated = "N"; }
            else if (emailGenerated != "Y" && emailGenerated != "N") { return FusionService.ErrorResult("8888", "emailGenerated is invalid.  Must be Y/N"); }

            oCmd.PGMMDE = "A";
            oCmd.I_CAID = callID;
            oCmd.EVTTYP = "L";
            oCmd.TEXT = eventText;
            oCmd.EVEG = emailGenerated;

            Result res = oCmd.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, res);

            return res;
        }

        [HttpPost]
        [Route("v3/Naviline/CRM/CallAttachment/{callId}")]
        public Result PostCallAttachment([FromUri]string callId)
        {
            // This endpoint builds no FusionService command; after authorizing, it hands the call
            // ID from the URI to AttachmentsHandler.AddFile together with the fixed codes "CZ" and
            // "CZ200U01".
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            Result res = AttachmentsHandler.AddFile("CZ", "CZ200U01", null, callId);

            Global.LogInfo(classLogger, this.ControllerContext, res);

            return res;
        }
    }
}
