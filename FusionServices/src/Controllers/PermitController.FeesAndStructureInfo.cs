/*
 * Exposes GET endpoints that look up application fee totals, fee comments, required structure info
 * and structure code values. Each action follows the same path: build a dynamic FusionService
 * bound to a program name and the current request, authorize the calling method, URL-decode and
 * validate the route values, then copy them onto named fields of the service and return whatever
 * Execute produces. Validation failures skip Execute and return an ErrorResult with code "8888".
 * The three session-based actions check and pad the session value the same way, so a change to
 * that rule should be made in all of them.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Description;

namespace FusionServices.Controllers
{
    public partial class PermitController : ApiController
    {
        [HttpGet]
        [Route("Application/CalcFeeTotal/{sessionNumber}")]
        public Result GetCalcFeeTotal(string sessionNumber)
        {
            // Only the program name differs between this action and GetRequiredStructureInfo; the
            // input handling and the field set are the same.
            dynamic service = new FusionService("K3APII60", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            #region Validate parameters

            string session = sessionNumber;

            // Decoding happens before the blank and length checks, so an encoded value is judged
            // by its decoded length.
            session = System.Web.HttpUtility.UrlDecode(session);
            if (string.IsNullOrWhiteSpace(session))
            {
                string err = "sessionNumber is required";
                return FusionService.ErrorResult("8888", err);
            }

            // The length is checked before padding, so padding only ever runs on values of 1 to 9
            // characters.
            if (session.Length > 9)
            {
                // invalid session
                return FusionService.ErrorResult("8888", "sessionNumber is invalid.  Max of 9 chars");
            }

            // left justify zero fill to 9
            session = Helpers.FillZero(session, 9);

            // The service field is set only after every check has passed, so a rejected request
            // never reaches Execute.
            service.AT_AT_WSESS_HASH = session;

            #endregion

            dynamic serviceResult = service.Execute();

            return serviceResult;
        }

        [HttpGet]
        [Route("Application/CalcFeeTotalByPermitType/{sessionNumber}/{appTypeCode}")]
        public Result GetCalcFeeTotalByPermitType(string sessionNumber, string appTypeCode)
        {
            // Unlike the other session-based actions, this one sends the padded session in
            // AT_AT_ID rather than AT_AT_WSESS_HASH, and it also sends the permit type.
            dynamic service = new FusionService("K3APII85", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            #region Validate parameters

            string session = sessionNumber;

            session = System.Web.HttpUtility.UrlDecode(session);
            if (string.IsNullOrWhiteSpace(session))
            {
                string err = "sessionNumber is required";
                return FusionService.ErrorResult("8888", err);
            }

            if (session.Length > 9)
            {
                // invalid session
                return FusionService.ErrorResult("8888", "sessionNumber is invalid.  Max of 9 chars");
            }

            // left justify zero fill to 9
            session = Helpers.FillZero(session, 9);

            // The permit type is checked only after the session has passed, so a request with both
            // values bad reports only the session error.
            string appType = appTypeCode;

            appType = System.Web.HttpUtility.UrlDecode(appType);
            if (string.IsNullOrWhiteSpace(appType))
            {
                return FusionService.ErrorResult("8888", "appTypeCode is required");
            }
            // Upper-casing makes the permit type match regardless of the case used in the URL, for
            // example "bld" is sent as "BLD".
            appType = appType.Truncate(300).ToUpper();

            #endregion

            service.AT_AT_ID = session;
            service.AT_AT_PTCD = appType;
            dynamic serviceResult = service.Execute();

            // This is the only action here that logs the service result before returning it.
            Global.LogInfo(classLogger, ControllerContext, serviceResult);

            return serviceResult;
        }

        [HttpGet]
        [Route("Application/FeesComments/{applicationYear}/{applicationNumber}")]
        public Result GetFeesComments(string applicationYear, string applicationNumber)
        {
            dynamic service = new FusionService("K3APII61A", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            #region Validate parameters

            // Errors are collected here rather than returned at once, so a caller sees every bad
            // parameter in a single comma-joined message.
            List<string> message = new List<string>();

            string appYear = applicationYear.Trim();
            appYear = System.Web.HttpUtility.UrlDecode(appYear);
            if (string.IsNullOrWhiteSpace(appYear))
            {
                message.Add("applicationYear is required.");
            }
            else
            {
                // A longer year is cut to its last two characters, so "2024" becomes "24" and
                // "19995" becomes "95". The numeric test runs after the cut and sees only those
                // two characters.
                if (appYear.Length > 2)
                {
                    int startAppYear = appYear.Length;
                    appYear = appYear.Substring(startAppYear-2, 2);
                }
                if (!appYear.IsNumeric())
                {
                    message.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // Padding runs even when the numeric check has failed, but in that case the
                // collected message still stops the request before Execute.
                appYear = Helpers.FillZero(appYear, 2);
            }

            //AppNumber (1) required maxlen 8 digits, zero fill
            string appNumber = applicationNumber.Trim();
            appNumber = System.Web.HttpUtility.UrlDecode(appNumber);
            if (string.IsNullOrWhiteSpace(appNumber))
            {
                message.Add("applicationNumber is required.");
            }
            else
            {
                // The length limit applies to the raw input, before padding to 8.
                if (!appNumber.IsNumeric() || appNumber.Length > 8)
                {
                    message.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                appNumber = Helpers.FillZero(appNumber, 8);
            }

            // Any error from either the year or the number rejects the whole request.
            if (message.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", message.ToArray()));
            }

            #endregion

            service.INPYER = appYear;                   //(2) required   max len 2 digits, zero filled
            service.INPCNB = appNumber;

            dynamic serviceResult = service.Execute();

            return serviceResult;
        }

        [HttpGet]
        [Route("Application/StructureInfo/{sessionNumber}")]
        public Result GetRequiredStructureInfo(string sessionNumber)
        {
            // The input handling matches GetCalcFeeTotal exactly; only the program name passed to
            // the service differs.
            dynamic service = new FusionService("K3APII75", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            #region Validate parameters

            string session = sessionNumber;

            session = System.Web.HttpUtility.UrlDecode(session);
            if (string.IsNullOrWhiteSpace(session))
            {
                string err = "sessionNumber is required";
                return FusionService.ErrorResult("8888", err);
            }

            if (session.Length > 9)
            {
                // invalid session
                return FusionService.ErrorResult("8888", "sessionNumber is invalid.  Max of 9 chars");
            }

            // left justify zero fill to 9
            session = Helpers.FillZero(session, 9);

            service.AT_AT_WSESS_HASH = session;

            #endregion

            dynamic serviceResult = service.Execute();

            return serviceResult;
        }

        [HttpGet]
        [Route("Application/StructureCodes/{codeType}/{code}")]
        public Result GetStructureCodes(string codeType, string code)
        {
            dynamic service = new FusionService("K3APII76", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            #region Validate parameters

            List<string> message = new List<string>();

            // Trimming happens before decoding, so encoded spaces such as "%20" survive the trim
            // and then fail the numeric check.
            string type = codeType.Trim();
            type = System.Web.HttpUtility.UrlDecode(type);
            if (string.IsNullOrWhiteSpace(type))
            {
                message.Add("codeType is required.");
            }
            else if (!type.IsNumeric() || type.Length > 2)
            {
                message.Add("codeType is invalid.  Must be numeric.  Max length is 1 digits.");
            }

            string cd = code.Trim();
            cd = System.Web.HttpUtility.UrlDecode(cd);
            if (string.IsNullOrWhiteSpace(cd))
            {
                message.Add("code is required.");
            }
            else
            {
                // Over-length codes are recorded as errors but are still upper-cased; the message
                // check below rejects them before use.
                if (cd.Length > 4)
                {
                    message.Add("code is invalid.  Max length is 4 chars.");
                }
                cd = cd.ToUpper();
            }

            if (message.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", message.ToArray()));
            }

            #endregion

            // The code type is sent as entered, with no padding, while the code is sent
            // upper-cased, for example "ab1" becomes "AB1".
            service.AT_AT_CODETYPE = type;      
            service.AT_AT_CODE = cd;

            dynamic serviceResult = service.Execute();

            return serviceResult;
        }
    }
}
