/*
 * Exposes HTTP endpoints that check input and pass it to named backend programs through a dynamic
 * FusionService object, one program name per action. Each action that takes input follows the same
 * order: it creates the FusionService with a program name and the request, calls
 * FusionService.Authorize, then normalizes and checks each input while collecting messages in a
 * list. If any message was recorded, it returns a single "8888" error result. Otherwise it assigns
 * the normalized values to dynamic properties, executes, logs and returns the result. No state is
 * shared between requests apart from the static logger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using NLog;

namespace FusionServices.Controllers
{
    /// <summary>
    /// The {id:int} constraint makes the version segment match only integers, such as v1 or v2.
    /// None of the actions declares an id parameter.
    /// </summary>
    [RoutePrefix("v{id:int}/Naviline/IVR")]
    public class IVRController : ApiController
    {
        /// <summary>
        /// Static and shared by every action and request. It is handed to Global.LogInfo only after
        /// the backend call, so requests rejected by validation return before reaching that log
        /// call.
        /// </summary>
        private static readonly Logger classLogger = LogManager.GetCurrentClassLogger();

        #region Inspections

        #region Schedule inspection appointments

        /// <summary>
        /// Checks a permit number of up to nine digits and sends it as PMTIVR to program BPAPII01L.
        /// The same permitIVR rules recur in several actions below, so changing the accepted length
        /// here usually needs matching changes there.
        /// </summary>
        [HttpGet]
        [Route("ValidatePermitIVRNumber/{permitIVR}")]  //route: "v1/Naviline/IVR/ValidatePermitIVRNumber/181100024"  OR "v2/..."
        public Result GetValidatePermitIVRNumber(string permitIVR)
        {
            // The FusionService is created before authorization and before any checks, with a
            // program name that selects the backend routine. Its properties are dynamic, so a
            // misspelled name such as PMTIVR is not caught at compile time.
            dynamic fs = new FusionService("BPAPII01L", Request);

            // Passes this action's own MethodBase to Authorize. If this call were moved into a
            // shared helper, GetCurrentMethod would report the helper instead of the action.
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            // Messages accumulate here instead of returning at the first failure, so a caller sees
            // every problem in one response.
            List<string> errs = new List<string>();

            // Trim runs before UrlDecode, so whitespace that arrives percent-encoded is decoded
            // afterwards and is not trimmed. IsNullOrWhiteSpace below still rejects a value made
            // only of whitespace.
            permitIVR = permitIVR.Trim();
            permitIVR = System.Web.HttpUtility.UrlDecode(permitIVR);
            if (String.IsNullOrWhiteSpace(permitIVR))
            {
                errs.Add("permitIVR is required.");
            }
            else
            {
                // A nine-character value such as "181100024" passes the length limit, and a tenth
                // character fails it. What counts as numeric is decided by Global.IsNumeric.
                if (!Global.IsNumeric(permitIVR) || permitIVR.Length > 9)
                {
                    errs.Add("permitIVR is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                // FillZero runs even when the check above failed. In that case the method returns
                // the error before the padded value is used.
                permitIVR = Helpers.FillZero(permitIVR, 9);
            }
            if (errs.Count > 0)
            {
                // All messages are joined with ", " into one error result with code "8888", and
                // the backend program is not called.
                return FusionService.ErrorResult("8888", String.Join(", ", errs.ToArray()));
            }

            // The normalized value is assigned only after every check has passed, and Execute is
            // then called once.
            fs.PMTIVR = permitIVR;
            var fsResult = fs.Execute();

            // Logs the controller context together with the backend result, which is returned
            // unchanged.
            Global.LogInfo(classLogger, ControllerContext, fsResult);
            return fsResult;
        }

        /// <summary>
        /// Checks a ten-digit application number and a one-character type, then calls BPAPII02L
        /// with APPNBR and TYPE. GetValidateApplication below calls the same program with the year
        /// and number split apart and TYPE fixed to "I".
        /// </summary>
        [HttpGet]
        [Route("ValidateApplicationNumber/{appNumber}/{type}")]  //route: "v1/Naviline/IVR/ValidateApplicationNumber/2018300272/I"  OR "v2/..."
        public Result GetValidateApplicationNumber(string appNumber, string type)
        {
            dynamic fs = new FusionService("BPAPII02L", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errs = new List<string>();

            appNumber = appNumber.Trim();
            appNumber = System.Web.HttpUtility.UrlDecode(appNumber);
            if (String.IsNullOrWhiteSpace(appNumber))
            {
                errs.Add("appNumber is required.");
            }
            else
            {
                // Unlike permitIVR, the length must be exactly 10, so a nine-digit value such as
                // "201830027" is rejected rather than padded.
                if (!Global.IsNumeric(appNumber) || appNumber.Length != 10)
                {
                    errs.Add("appNumber is invalid.  Must be numeric.  Must be 10 digits.");
                }
                appNumber = Helpers.FillZero(appNumber, 10);
            }

            // type is checked independently of appNumber, so both messages can appear together in
            // the same error.
            type = type.Trim();
            type = System.Web.HttpUtility.UrlDecode(type);
            if (String.IsNullOrWhiteSpace(type))
            {
                errs.Add("type is required.");
            }
            else
            {
                // Only the length is checked, so any single character is accepted and upper-cased,
                // for example "i" becomes "I".
                if (1 < type.Length)
                {
                    errs.Add("type is invalid.  Max length is 1 char.");
                }
                type = type.ToUpper();
            }

            if (errs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errs.ToArray()));
            }

            fs.APPNBR = appNumber;
            fs.TYPE = type;
            var fsResult = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, fsResult);
            return fsResult;
        }

        /// <summary>
        /// Accepts the application number as a year and a sequence number and joins them into the
        /// APPNBR sent to BPAPII02L, always with TYPE "I".
        /// </summary>
        [HttpGet]
        [Route("ValidateApplication/{applicationYear}/{applicationNumber}")]  //route: "v1/Naviline/IVR/ValidateApplication/18/00272"  OR "v2/..."
        public Result GetValidateApplication(string applicationYear, string applicationNumber)
        {
            dynamic fs = new FusionService("BPAPII02L", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errs = new List<string>();

            applicationYear = applicationYear.Trim();
            applicationYear = System.Web.HttpUtility.UrlDecode(applicationYear);
            if (String.IsNullOrWhiteSpace(applicationYear))
            {
                errs.Add("applicationYear is required.");
            }
            else
            {
                // Keeps only the last two characters of a longer year. For "2018", start is 4 - 2
                // = 2 and Substring(2, 2) gives "18". A year of one or two characters is left as
                // it is.
                if (2 < applicationYear.Length)
                {
                    var start = applicationYear.Length - 2;
                    applicationYear = applicationYear.Substring(start, 2);
                }
                // The numeric check runs after shortening. So "20x8" is cut to "x8" and rejected,
                // while "x018" becomes "18" and passes.
                if (!Global.IsNumeric(applicationYear))
                {
                    errs.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                applicationYear = Helpers.FillZero(applicationYear, 2);
            }
            // A null applicationNumber becomes an empty string here and is then reported as
            // required.
            applicationNumber = (applicationNumber ?? "").Trim();
            applicationNumber = System.Web.HttpUtility.UrlDecode(applicationNumber);
            if (String.IsNullOrWhiteSpace(applicationNumber))
            {
                errs.Add("applicationNumber is required.");
            }
            else
            {
                // Up to eight digits are accepted, for example the five-character "00272" from the
                // route example.
                if (!Global.IsNumeric(applicationNumber) || applicationNumber.Length > 8)
                {
                    errs.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                applicationNumber = Helpers.FillZero(applicationNumber, 8);
            }

            if (errs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errs.ToArray()));
            }

            // The two parts are joined with no separator. With a two-character year and an
            // eight-character number, APPNBR has ten characters, the length
            // GetValidateApplicationNumber demands of its appNumber.
            fs.APPNBR = applicationYear + applicationNumber;
            // TYPE is fixed here, whereas GetValidateApplicationNumber takes it from the route.
            fs.TYPE = "I";
            var fsResult = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, fsResult);
            return fsResult;
        }

        #endregion

        /// <summary>
        /// Checks a permit number with the same rules as GetValidatePermitIVRNumber and sends it as
        /// PMTIVR to program BPAPII03L.
        /// </summary>
        [HttpGet]
        [Route("RequiredInspections/{permitIVR}")]  //route: "v1/Naviline/IVR/RequiredInspections/181100024"  OR "v2/..."
        public Result GetRequiredInspections(string permitIVR)
        {
            dynamic fs = new FusionService("BPAPII03L", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errs = new List<string>();

            permitIVR = permitIVR.Trim();
            permitIVR = System.Web.HttpUtility.UrlDecode(permitIVR);
            if (String.IsNullOrWhiteSpace(permitIVR))
            {
                errs.Add("permitIVR is required.");
            }
            else
            {
                if (!Global.IsNumeric(permitIVR) || permitIVR.Length > 9)
                {
                    errs.Add("permitIVR is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                permitIVR = Helpers.FillZero(permitIVR, 9);
            }
            if (errs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errs.ToArray()));
            }

            fs.PMTIVR = permitIVR;
            var fsResult = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, fsResult);
            return fsResult;
        }

        /// <summary>
        /// Checks a permit number and a numeric inspection code of up to five digits, then calls
        /// BPAPII04L with PMTIVR and INSIVR.
        /// </summary>
        [HttpGet]
        [Route("ValidateInspectionType/{permitIVR}/{insIVR}")]   //route: "v1/Naviline/IVR/ValidateInspectionType/181100024/DEMLTH"  OR "v2/..."
        public Result GetValidateInspectionType(string permitIVR, string insIVR)
        {
            dynamic fs = new FusionService("BPAPII04L", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            var errs = new List<string>();

            permitIVR = permitIVR.Trim();
            permitIVR = System.Web.HttpUtility.UrlDecode(permitIVR);
            if (String.IsNullOrWhiteSpace(permitIVR))
            {
                errs.Add("permitIVR is required.");
            }
            else
            {
                if (!Global.IsNumeric(permitIVR) || permitIVR.Length > 9)
                {
                    errs.Add("permitIVR is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                permitIVR = Helpers.FillZero(permitIVR, 9);
            }

            insIVR = insIVR.Trim();
            insIVR = System.Web.HttpUtility.UrlDecode(insIVR);
            if (String.IsNullOrWhiteSpace(insIVR))
            {
                errs.Add("insIVR is required.");
            }
            else
            {
                // insIVR must be numeric and at most five characters, so "12345" passes and
                // "123456" is rejected.
                if (!Global.IsNumeric(insIVR) || insIVR.Length > 5)
                {
                    errs.Add("insIVR is invalid.  Must be numeric.  Max length is 5 digits.");
                }
                insIVR = Helpers.FillZero(insIVR, 5);
            }

            if (errs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errs.ToArray()));
            }

            // INSIVR here carries the five-character inspection code. GetCancelInspection sends a
            // nine-character value under the same property name to a different program.
            fs.PMTIVR = permitIVR;
            fs.INSIVR = insIVR;
            var fsResult = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, fsResult);
            return fsResult;
        }

        /// <summary>
        /// Uses the same program, BPAPII04L, and the same checks and properties as
        /// GetValidateInspectionType. The two actions differ only in their route.
        /// </summary>
        [HttpGet]
        [Route("ValidInspectionDates/{permitIVR}/{insIVR}")] 
        public Result GetValidInspectionDates(string permitIVR, string insIVR)
        {
            dynamic fs = new FusionService("BPAPII04L", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            var errs = new List<string>();

            permitIVR = permitIVR.Trim();
            permitIVR = System.Web.HttpUtility.UrlDecode(permitIVR);
            if (String.IsNullOrWhiteSpace(permitIVR))
            {
                errs.Add("permitIVR is required.");
            }
            else
            {
                if (!Global.IsNumeric(permitIVR) || permitIVR.Length > 9)
                {
                    errs.Add("permitIVR is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                permitIVR = Helpers.FillZero(permitIVR, 9);
            }

            insIVR = insIVR.Trim();
            insIVR = System.Web.HttpUtility.UrlDecode(insIVR);
            if (String.IsNullOrWhiteSpace(insIVR))
            {
                errs.Add("insIVR is required.");
            }
            else
            {
                if (!Global.IsNumeric(insIVR) || insIVR.Length > 5)
                {
                    errs.Add("insIVR is invalid.  Must be numeric.  Max length is 5 digits.");
                }
                insIVR = Helpers.FillZero(insIVR, 5);
            }

            if (errs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errs.ToArray()));
            }

            fs.PMTIVR = permitIVR;
            fs.INSIVR = insIVR;
            var fsResult = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, fsResult);
            return fsResult;
        }

        //... Schedule the inspection
        [HttpPost]
        [Route("CreateInspection")]
        public Result PostCreateInspection(System.Net.Http.Formatting.FormDataCollection formData)
            {
            // Reads its inputs from a form body instead of the route and sends them to program
            // BPAPII05L. The form values are URL-decoded but never trimmed, so leading or trailing
            // spaces count toward the length checks and are sent as they are.
            dynamic fs = new FusionService("BPAPII05L", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errs = new List<string>();

            // The ?? turns a null from Get into an empty string, so a missing key is reported as
            // required below instead of failing in UrlDecode's caller.
            string permitIVR = formData.Get("permitIVR") ?? "";
            permitIVR = System.Web.HttpUtility.UrlDecode(permitIVR);
            if (String.IsNullOrWhiteSpace(permitIVR))
            {
                errs.Add("permitIVR is required.");
            }
            else
            {
                if (!Global.IsNumeric(permitIVR) || permitIVR.Length > 9)
                {
                    errs.Add("permitIVR is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                permitIVR = Helpers.FillZero(permitIVR, 9);
            }

            // The key "inspectionTypeIVR" is tried first. If its value is empty or whitespace,
            // "inspectionType" is read instead.
            string inspectionIVR = formData.Get("inspectionTypeIVR") ?? "";
            inspectionIVR = System.Web.HttpUtility.UrlDecode(inspectionIVR);
            if (String.IsNullOrWhiteSpace(inspectionIVR))
            {
                // This fallback value skips the decode, length check and FillZero applied in the
                // else branch, so it reaches INSTYP_HASH exactly as sent.
                inspectionIVR = formData.Get("inspectionType") ?? "";
                if (String.IsNullOrWhiteSpace(inspectionIVR))
                {
                    errs.Add("inspectionIVR is required.");
                }
            }
            else
            {
                // Unlike insIVR in the GET actions, this code is not required to be numeric. Only
                // its length is limited to five.
                if (5 < inspectionIVR.Length)
                {
                    errs.Add("inspectionIVR is invalid.  Max length is 5 chars.");
                }
                inspectionIVR = Helpers.FillZero(inspectionIVR, 5);
            }

            // Any non-empty value must pass Global.IsValidyyMMdd for the two-digit year, month and
            // day form. The value is then sent unchanged.
            string requiredDate = formData.Get("requiredDate") ?? "";
            requiredDate = System.Web.HttpUtility.UrlDecode(requiredDate);
            if (String.IsNullOrWhiteSpace(requiredDate))
            {
                errs.Add("requiredDate is required.");
            }
            else if (!Global.IsValidyyMMdd(requiredDate))
            {
                errs.Add("requiredDate is invalid.  Must be yyMMdd format.");
            }

            // timeOption is optional. An empty or whitespace value is sent as an empty string;
            // otherwise it must be a single character and is upper-cased.
            string timeOption = formData.Get("timeOption") ?? "";
            timeOption = System.Web.HttpUtility.UrlDecode(timeOption);
            if (String.IsNullOrWhiteSpace(timeOption))
            {
                timeOption = "";
            }
            else
            {
                if (1 < timeOption.Length)
                {
                    errs.Add("timeOption is invalid.  Max length is 1 char.");
                }
                timeOption = timeOption.ToUpper();
            }

            // Falls back to the form key "inspectionID" when "inspectorID" is empty. As with the
            // inspection type, the fallback value is not decoded, length-checked or upper-cased.
            string inspectorID = formData.Get("inspectorID") ?? "";
            inspectorID = System.Web.HttpUtility.UrlDecode(inspectorID);
            if (String.IsNullOrWhiteSpace(inspectorID))
            {
                inspectorID = formData.Get("inspectionID") ?? "";
                if (String.IsNullOrWhiteSpace(inspectorID))
                {
                    errs.Add("inspectorID is required.");
                }
            }
            else
            {
                // Up to six characters are allowed here, while GetValidateInspectorID and the
                // result actions limit inspector IDs to five.
                if (6 < inspectorID.Length)
                {
                    errs.Add("inspectorID is invalid.  Max length is 6 chars.");
                }
                inspectorID = inspectorID.ToUpper();
            }

            // messageID defaults to "N" when absent. A supplied value must be one character and is
            // upper-cased, so "y" becomes "Y".
            string messageID = formData.Get("messageID") ?? "";
            messageID = System.Web.HttpUtility.UrlDecode(messageID);
            if (String.IsNullOrWhiteSpace(messageID))
            {
                messageID = "N";
            }
            else
            {
                if (1 < messageID.Length)
                {
                    errs.Add("messageID is invalid.  Max length is 1 char.");
                }
                messageID = messageID.ToUpper();
            }

            if (errs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errs.ToArray()));
            }

            // Form names map onto different backend names. For example, the inspection type goes
            // to INSTYP_HASH and the date goes to REQDAT.
            fs.PMTIVR = permitIVR;
            fs.INSTYP_HASH = inspectionIVR;
            fs.REQDAT = requiredDate;
            fs.TIMOPT = timeOption;
            fs.INSPID = inspectorID;
            fs.MSGID = messageID;

            var fsResult = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, fsResult);
            return fsResult;
            }

        /// <summary>
        /// Checks a permit number and a one-character type and calls BPAPII06L with PMTIVR and
        /// TYPE. type gets the same length-only check and upper-casing as in
        /// GetValidateApplicationNumber.
        /// </summary>
        [HttpGet]
        [Route("InspectionInfo/{permitIVR}/{type}")]   //route: "v1/Naviline/IVR/InspectionInfo/191900124/P"  OR "v2/..."
        public Result GetInspectionInfo(string permitIVR, string type)
        {
            dynamic fs = new FusionService("BPAPII06L", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            var errs = new List<string>();

            permitIVR = permitIVR.Trim();
            permitIVR = System.Web.HttpUtility.UrlDecode(permitIVR);
            if (String.IsNullOrWhiteSpace(permitIVR))
            {
                errs.Add("permitIVR is required.");
            }
            else
            {
                if (!Global.IsNumeric(permitIVR) || permitIVR.Length > 9)
                {
                    errs.Add("permitIVR is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                permitIVR = Helpers.FillZero(permitIVR, 9);
            }

            type = type.Trim();
            type = System.Web.HttpUtility.UrlDecode(type);
            if (String.IsNullOrWhiteSpace(type))
            {
                errs.Add("type is required.");
            }
            else
            {
                if (1 < type.Length)
                {
                    errs.Add("type is invalid.  Max length is 1 char.");
                }
                type = type.ToUpper();
            }

            if (errs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errs.ToArray()));
            }

            fs.PMTIVR = permitIVR;
            fs.TYPE = type;
            var fsResult = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, fsResult);
            return fsResult;
        }

        //... Cancel a previously scheduled inspection
        [HttpGet]
        [Route("CancelInspection/{inspectionIVR}")]//route: "v1/Naviline/IVR/CancelInspection/191803018"  OR "v2/..."
        public Result GetCancelInspection(string inspectionIVR)
        {
            // Checks an inspection number of up to nine digits and sends it as INSIVR to program
            // BPAPII07L.
            dynamic fs = new FusionService("BPAPII07L", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            var errs = new List<string>();

            inspectionIVR = inspectionIVR.Trim();
            inspectionIVR = System.Web.HttpUtility.UrlDecode(inspectionIVR);
            if (String.IsNullOrWhiteSpace(inspectionIVR))
            {
                errs.Add("inspectionIVR is required.");
            }
            else
            {
                // Inspection numbers share the nine-digit limit of permitIVR, so "191803018"
                // passes and a ten-digit value is rejected.
                if (!Global.IsNumeric(inspectionIVR) || inspectionIVR.Length > 9)
                {
                    errs.Add("inspectionIVR is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                inspectionIVR = Helpers.FillZero(inspectionIVR, 9);
            }

            if (errs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errs.ToArray()));
            }

            fs.INSIVR = inspectionIVR;
            var fsResult = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, fsResult);
            return fsResult;
        }

        #endregion

        #region Inspection results

        /// <summary>
        /// Checks an application number with the exact-ten-digit rule of
        /// GetValidateApplicationNumber and sends only APPNBR to program BPAPII08L; no TYPE is set.
        /// </summary>
        [HttpGet]
        [Route("PlanTracking/{appNumber}")]            //route: "v1/Naviline/IVR/PlanTracking/2022000003"  OR "v2/..."
        public Result GetPlanTracking(string appNumber)
        {
            dynamic fs = new FusionService("BPAPII08L", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errs = new List<string>();

            appNumber = appNumber.Trim();
            appNumber = System.Web.HttpUtility.UrlDecode(appNumber);
            if (String.IsNullOrWhiteSpace(appNumber))
            {
                errs.Add("appNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(appNumber) || appNumber.Length != 10)
                {
                    errs.Add("appNumber is invalid.  Must be numeric.  Must be 10 digits.");
                }
                appNumber = Helpers.FillZero(appNumber, 10);
            }

            if (errs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errs.ToArray()));
            }

            fs.APPNBR = appNumber;
            var fsResult = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, fsResult);
            return fsResult;
        }

        /// <summary>
        /// Builds APPNBR from a year and a number exactly as GetValidateApplication does, and sends
        /// it to BPAPII08L, the same program GetPlanTracking uses, without a TYPE.
        /// </summary>
        [HttpGet]
        [Route("AppPlanTracking/{applicationYear}/{applicationNumber}")]   //route: "v1/Naviline/IVR/AppPlanTracking/18/00272"  OR "v2/..."
        public Result GetAppPlanTracking(string applicationYear, string applicationNumber)
        {
            dynamic fs = new FusionService("BPAPII08L", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errs = new List<string>();

            applicationYear = applicationYear.Trim();
            applicationYear = System.Web.HttpUtility.UrlDecode(applicationYear);
            if (String.IsNullOrWhiteSpace(applicationYear))
            {
                errs.Add("applicationYear is required.");
            }
            else
            {
                // As in GetValidateApplication, a year such as "2022" is reduced to its last two
                // characters, "22".
                if (2 < applicationYear.Length)
                {
                    var start = applicationYear.Length - 2;
                    applicationYear = applicationYear.Substring(start, 2);
                }
                if (!Global.IsNumeric(applicationYear))
                {
                    errs.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                applicationYear = Helpers.FillZero(applicationYear, 2);
            }
            applicationNumber = (applicationNumber ?? "").Trim();
            applicationNumber = System.Web.HttpUtility.UrlDecode(applicationNumber);
            if (String.IsNullOrWhiteSpace(applicationNumber))
            {
                errs.Add("applicationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(applicationNumber) || applicationNumber.Length > 8)
                {
                    errs.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                applicationNumber = Helpers.FillZero(applicationNumber, 8);
            }

            if (errs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errs.ToArray()));
            }

            fs.APPNBR = applicationYear + applicationNumber;
            var fsResult = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, fsResult);
            return fsResult;
        }

        #endregion

        #region Results for Inspections

        /// <summary>
        /// Has no error list or error result, because nothing is read from the request before the
        /// backend call. It calls ExecuteReturnParms rather than Execute, as PostInspectionResult
        /// also does.
        /// </summary>
        [HttpGet]
        [Route("ResultInspectionCodes")]
        public Result GetResultInspectionCodes()
        {
            dynamic fs = new FusionService("BPAPII09L", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            // Method takes no input
            var fsResult = fs.ExecuteReturnParms();
            Global.LogInfo(classLogger, ControllerContext, fsResult);
            return fsResult;
        }
        
        /// <summary>
        /// Checks an inspector ID of up to five characters and sends it as INIIID to program
        /// BPAPII10L. No numeric check is made, so letters are allowed.
        /// </summary>
        [HttpGet]
        [Route("ValidateInspectorID/{inspectorID}")]
        public Result GetValidateInspectorID(string inspectorID)
        {
            dynamic fs = new FusionService("BPAPII10L", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errs = new List<string>();

            inspectorID = inspectorID.Trim();
            inspectorID = System.Web.HttpUtility.UrlDecode(inspectorID);
            if (String.IsNullOrWhiteSpace(inspectorID))
            {
                errs.Add("inspectorID is required.");
            }
            else
            {
                if (5 < inspectorID.Length)
                {
                    errs.Add("inspectorID is invalid.  Max of 5 chars.");
                }
                // FillZero runs before upper-casing. A value such as "ab1" is passed to FillZero
                // with width 5, and the result is upper-cased, so lower-case letters never reach
                // INIIID.
                inspectorID = Helpers.FillZero(inspectorID, 5);
                inspectorID = inspectorID.ToUpper();
            }

            if (errs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errs.ToArray()));
            }

            fs.INIIID = inspectorID;
            var fsResult = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, fsResult);
            return fsResult;
        }

        /// <summary>
        /// Checks an inspection number of up to nine digits and sends it as INIVR to program
        /// BPAPII11L. The rules match GetCancelInspection, but the property name differs.
        /// </summary>
        [HttpGet]
        [Route("ValidateInspection/{inspectionIVR}")]   //route: "v1/Naviline/IVR/ValidateInspection/191803035"  OR "v2/..."
        public Result GetValidateInspection(string inspectionIVR)
        {
            dynamic fs = new FusionService("BPAPII11L", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errs = new List<string>();

            inspectionIVR = inspectionIVR.Trim();
            inspectionIVR = System.Web.HttpUtility.UrlDecode(inspectionIVR);
            if (String.IsNullOrWhiteSpace(inspectionIVR))
            {
                errs.Add("inspectionIVR is required.");
            }
            else
            {
                if (!Global.IsNumeric(inspectionIVR) || inspectionIVR.Length > 9)
                {
                    errs.Add("inspectionIVR is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                inspectionIVR = Helpers.FillZero(inspectionIVR, 9);
            }
            if (errs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errs.ToArray()));
            }

            fs.INIVR = inspectionIVR;
            var fsResult = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, fsResult);
            return fsResult;
        }

        /// <summary>
        /// Takes an inspection result from the route and calls BPAPII12L, the program
        /// PostInspectionResult also uses. Here the inspector ID must be numeric, while the POST
        /// action only limits its length.
        /// </summary>
        [HttpGet]
        [Route("ValidateInspectionResults/{inspectionIVR}/{inspectorID}/{inspectionResult}/{finalFlag}")]    //route: "v1/Naviline/IVR/ValidateInspectionResults/191803095/1/NC/N"  OR "v2/..."
        public Result GetValidateInspectionResults(string inspectionIVR, string inspectorID, string inspectionResult, string finalFlag)
        {
            dynamic fs = new FusionService("BPAPII12L", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errs = new List<string>();

            inspectionIVR = inspectionIVR.Trim();
            inspectionIVR = System.Web.HttpUtility.UrlDecode(inspectionIVR);
            if (String.IsNullOrWhiteSpace(inspectionIVR))
            {
                errs.Add("inspectionIVR is required.");
            }
            else
            {
                // The route example "191803095" has nine digits, the most this check allows.
                if (!Global.IsNumeric(inspectionIVR) || inspectionIVR.Length > 9)
                {
                    errs.Add("inspectionIVR is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                inspectionIVR = Helpers.FillZero(inspectionIVR, 9);
            }

            inspectorID = inspectorID.Trim();
            inspectorID = System.Web.HttpUtility.UrlDecode(inspectorID);
            if (String.IsNullOrWhiteSpace(inspectorID))
            {
                errs.Add("inspectorID is required.");
            }
            else if (!Global.IsNumeric(inspectorID) || inspectorID.Length > 5)
            {
                // This message is used both for a non-numeric ID such as "A1" and for one longer
                // than five characters. The ID is not passed to FillZero, so "1" is sent as "1".
                errs.Add("inspectorID is invalid.  Max length is 5 chars.");
            }

            inspectionResult = inspectionResult.Trim();
            inspectionResult = System.Web.HttpUtility.UrlDecode(inspectionResult);
            if (String.IsNullOrWhiteSpace(inspectionResult))
            {
                errs.Add("inspectionResult is required.");
            }
            else
            {
                // Up to two characters are allowed and upper-cased, so "nc" from the route example
                // is sent as "NC".
                if (2 < inspectionResult.Length)
                {
                    errs.Add("inspectionResult is invalid.  Max length is 2 char.");
                }
                inspectionResult = inspectionResult.ToUpper();
            }

            finalFlag = finalFlag.Trim();
            finalFlag = System.Web.HttpUtility.UrlDecode(finalFlag);
            if (String.IsNullOrWhiteSpace(finalFlag))
            {
                errs.Add("finalFlag is required.");
            }
            else
            {
                // Any single character is accepted and upper-cased. There is no Y/N restriction
                // here, unlike in PostInspectionResult.
                if (1 < finalFlag.Length)
                {
                    errs.Add("finalFlag is invalid.  Max length is 1 char.");
                }
                finalFlag = finalFlag.ToUpper();
            }

            if (errs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errs.ToArray()));
            }

            fs.INIVR = inspectionIVR;
            // The inspector ID travels as INVRU_HASH in both this action and PostInspectionResult.
            fs.INVRU_HASH = inspectorID;
            fs.INRSLT = inspectionResult;
            fs.FNLFLG = finalFlag;
            var fsResult = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, fsResult);
            return fsResult;
        }

        /// <summary>
        /// Form-body counterpart of GetValidateInspectionResults. It sends the same four properties
        /// to BPAPII12L but applies different defaults and checks, and it calls ExecuteReturnParms
        /// instead of Execute.
        /// </summary>
        [HttpPost]
        [Route("PostInspectionResult")]
        public Result PostInspectionResult( [FromBody] System.Net.Http.Formatting.FormDataCollection formData)
        {
            dynamic fs = new FusionService("BPAPII12L", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errs = new List<string>();

            //... Inspection IVR
            string inspectionIVR = formData.Get("inspectionIVR") ?? "";
            // As in PostCreateInspection, form values are decoded but not trimmed, so surrounding
            // spaces count toward the nine-character limit.
            inspectionIVR = System.Web.HttpUtility.UrlDecode(inspectionIVR);
            if (String.IsNullOrWhiteSpace(inspectionIVR))
            {
                errs.Add("inspectionIVR is required.");
            }
            else
            {
                if (!Global.IsNumeric(inspectionIVR) || inspectionIVR.Length > 9)
                {
                    errs.Add("inspectionIVR is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                inspectionIVR = Helpers.FillZero(inspectionIVR, 9);
            }

            // "inspectorID" is read first, and "inspectorIVR" is used only if that is empty.
            // Decoding happens after the choice, so whichever key supplied the value is decoded.
            string inspectorIVR = formData.Get("inspectorID") ?? "";
            if (String.IsNullOrWhiteSpace(inspectorIVR))
            {
                inspectorIVR = formData.Get("inspectorIVR") ?? "";
            }
            inspectorIVR = System.Web.HttpUtility.UrlDecode(inspectorIVR);
            if (String.IsNullOrWhiteSpace(inspectorIVR))
            {
                errs.Add("inspectorID is required.");
            }
            else if (5 < inspectorIVR.Length)
            {
                // Only the length is limited. The ID is not numeric-checked, padded or
                // upper-cased.
                errs.Add("inspectorID is invalid. Max length is 5 chars.");
            }

            string inspectionResult = formData.Get("inspectionResult") ?? "";
            inspectionResult = System.Web.HttpUtility.UrlDecode(inspectionResult);
            if (String.IsNullOrWhiteSpace(inspectionResult))
            {
                errs.Add("inspectionResult is required.");
            }
            else if (2 < inspectionResult.Length)
            {
                // inspectionResult is not upper-cased here, unlike in
                // GetValidateInspectionResults, so "nc" is sent in lower case.
                errs.Add("inspectionResult is invalid. Max length is 2 chars.");
            }

            // An absent or whitespace-only finalFlag defaults to "N" and skips the Y/N check.
            string finalFlag = formData.Get("finalFlag") ?? "";
            finalFlag = System.Web.HttpUtility.UrlDecode(finalFlag);
            if (String.IsNullOrWhiteSpace(finalFlag))
            {
                finalFlag = "N";
            }
            else
            {
                if (1 < finalFlag.Length)
                {
                    // A longer value goes to Helpers.Truncate with length 1 instead of being
                    // rejected. Whatever comes back is upper-cased and must then be exactly "Y" or
                    // "N".
                    finalFlag = Helpers.Truncate(finalFlag, 1);
                }
                finalFlag = finalFlag.ToUpper();
                if ("Y" != finalFlag && "N" != finalFlag)
                {
                    errs.Add("finalFlag is invalid.  Must be Y/N");
                }
            }

            if (errs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errs.ToArray()));
            }

            fs.INIVR = inspectionIVR;
            fs.INVRU_HASH = inspectorIVR;
            fs.INRSLT = inspectionResult;
            fs.FNLFLG = finalFlag;


            var fsResult = fs.ExecuteReturnParms();

            Global.LogInfo(classLogger, ControllerContext, fsResult);
            return fsResult;
        }
        #endregion

        #region Insp Result with Reason Multiple calls

        /// <summary>
        /// Checks a numeric cross-reference of up to five digits and an inspection number of up to
        /// nine digits, then calls BPAPII13L with INIVRX and INIVR_HASH.
        /// </summary>
        [HttpGet]
        [Route("ReasonCodes/{stdCommentXref}/{inspectionVRNumber}")]
        public Result GetReasonCodes(string stdCommentXref, string inspectionVRNumber)
        {
            dynamic fs = new FusionService("BPAPII13L", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errs = new List<string>();

            stdCommentXref = stdCommentXref.Trim();
            stdCommentXref = System.Web.HttpUtility.UrlDecode(stdCommentXref);
            if (String.IsNullOrWhiteSpace(stdCommentXref))
            {
                errs.Add("stdCommentXref is required.");
            }
            else
            {
                if (!Global.IsNumeric(stdCommentXref) || stdCommentXref.Length > 5)
                {
                    errs.Add("stdCommentXref is invalid.  Must be numeric.  Max length is 5 digits.");
                }
                // stdCommentXref is upper-cased but not passed to FillZero, so a short value such
                // as "12" is sent as "12". inspectionVRNumber below is passed to FillZero with
                // width 9.
                stdCommentXref = stdCommentXref.ToUpper();
            }

            inspectionVRNumber = inspectionVRNumber.Trim();
            inspectionVRNumber = System.Web.HttpUtility.UrlDecode(inspectionVRNumber);
            if (String.IsNullOrWhiteSpace(inspectionVRNumber))
            {
                errs.Add("inspectionVRNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(inspectionVRNumber) || inspectionVRNumber.Length > 9)
                {
                    errs.Add("inspectionVRNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                // The nine-digit limit and FillZero width match the other inspection-number
                // inputs, even though the property here is INIVR_HASH.
                inspectionVRNumber = Helpers.FillZero(inspectionVRNumber, 9);
            }

            if (errs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errs.ToArray()));
            }

            fs.INIVRX = stdCommentXref;
            fs.INIVR_HASH = inspectionVRNumber;
            var fsResult = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, fsResult);
            return fsResult;
        }

        /// <summary>
        /// Takes no input and calls BPAPII14L with Execute, unlike GetResultInspectionCodes, which
        /// uses ExecuteReturnParms.
        /// </summary>
        [HttpGet]
        [Route("ClassFeeCodes")]
        public Result GetClassFeeCodes()
        {
            dynamic fs = new FusionService("BPAPII14L", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            // Method takes no input
            var fsResult = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, fsResult);
            return fsResult;
        }

        /// <summary>
        /// Checks an inspection number of up to nine digits and a fee code of up to two characters,
        /// then calls BPAPII15L with INIVR_HASH and INFECD.
        /// </summary>
        [HttpGet]
        [Route("InspectionPenalty/{inspectionIVR}/{inspectionFeeCode}")]
        public Result GetInspectionPenalty(string inspectionIVR, string inspectionFeeCode)
        {
            dynamic fs = new FusionService("BPAPII15L", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errs = new List<string>();

            inspectionIVR = inspectionIVR.Trim();
            inspectionIVR = System.Web.HttpUtility.UrlDecode(inspectionIVR);
            if (String.IsNullOrWhiteSpace(inspectionIVR))
            {
                errs.Add("inspectionIVR is required.");
            }
            else
            {
                if (!Global.IsNumeric(inspectionIVR) || inspectionIVR.Length > 9)
                {
                    errs.Add("inspectionIVR is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                inspectionIVR = Helpers.FillZero(inspectionIVR, 9);
            }

            inspectionFeeCode = inspectionFeeCode.Trim();
            inspectionFeeCode = System.Web.HttpUtility.UrlDecode(inspectionFeeCode);
            if (String.IsNullOrWhiteSpace(inspectionFeeCode))
            {
                errs.Add("inspectionFeeCode is required.");
            }
            else
            {
                if (2 < inspectionFeeCode.Length)
                {
                    errs.Add("inspectionFeeCode is invalid.  Max length is 2 char.");
                }
                // The fee code has no numeric check and is only upper-cased, so "a1" is sent as
                // "A1".
                inspectionFeeCode = inspectionFeeCode.ToUpper();
            }

            if (errs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errs.ToArray()));
            }

            fs.INIVR_HASH = inspectionIVR;
            fs.INFECD = inspectionFeeCode;
            var fsResult = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, fsResult);
            return fsResult;
        }
        #endregion
    }
}
