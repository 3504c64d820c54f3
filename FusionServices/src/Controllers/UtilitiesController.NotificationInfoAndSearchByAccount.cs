/*
 * Two POST endpoints that check URL-decoded form fields, gather every problem into one error list,
 * and call the backend program only when that list is empty. Each builds a dynamic FusionService
 * for a named program over the current request and authorizes the caller against the running
 * method. It then reads each field under a primary key with a fallback key and pads the two
 * identifiers to nine characters. Finally it copies the checked values onto the service's dynamic
 * parameters and executes it. Errors become one "8888" result; otherwise the backend result is
 * logged with classLogger and returned.
 */
using NLog;
using System;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web.Http;
using System.Web;
using System.Collections.Generic;

namespace FusionServices.Controllers
{
    public partial class UtilitiesController : ApiController
    {
        #region POST
        /// <summary>
        /// This mcc updates email and notice type.
        /// </summary>
        /// <param name="formData"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("v3/Naviline/Utilities/NotificationInfo")]
        public Result PostNotificationInfo([FromBody] FormDataCollection formData)
        {
            dynamic svc = new FusionService("UTC2G022", Request);
            // Authorization runs before any form field is read, so a caller's input plays no part
            // in it; what happens when it fails is decided inside FusionService.Authorize.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());
            List<string> errors = new List<string>();

            // The camelCase key is tried first and the PascalCase key only when the first yields
            // null, empty or whitespace. The "?? \"\"" keeps UrlDecode from receiving null.
            string utilityCustomerNumber = formData.Get("customerNumber") ?? ""; utilityCustomerNumber = HttpUtility.UrlDecode(utilityCustomerNumber);
            if (string.IsNullOrWhiteSpace(utilityCustomerNumber))
            {
                utilityCustomerNumber = formData.Get("CustomerNumber") ?? ""; utilityCustomerNumber = HttpUtility.UrlDecode(utilityCustomerNumber);
            }
            if (string.IsNullOrWhiteSpace(utilityCustomerNumber))
                errors.Add("customerNumber is required.");
            else
            {
                // Both checks run on the decoded text, so "1234567890" (ten digits) is rejected
                // even though it is numeric.
                if (!Global.IsNumeric(utilityCustomerNumber) || utilityCustomerNumber.Length > 9)
                    errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                // Padding runs even after a validation error was added; that is harmless because
                // the error list stops the request before the value is used.
                utilityCustomerNumber = Helpers.FillZero(utilityCustomerNumber, 9);
            }

            string utilityLocationNumber = formData.Get("locationNumber") ?? ""; utilityLocationNumber = HttpUtility.UrlDecode(utilityLocationNumber);
            if (string.IsNullOrWhiteSpace(utilityLocationNumber))
            {
                utilityLocationNumber = formData.Get("LocationNumber") ?? ""; utilityLocationNumber = HttpUtility.UrlDecode(utilityLocationNumber);
            }
            if (string.IsNullOrWhiteSpace(utilityLocationNumber))
                errors.Add("locationNumber is required.");
            else
            {
                if (!Global.IsNumeric(utilityLocationNumber) || utilityLocationNumber.Length > 9)
                    errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                utilityLocationNumber = Helpers.FillZero(utilityLocationNumber, 9);
            }

            string active = formData.Get("active") ?? ""; active = HttpUtility.UrlDecode(active);
            if (string.IsNullOrWhiteSpace(active))
            {
                active = formData.Get("Active") ?? ""; active = HttpUtility.UrlDecode(active);
            }
            if (string.IsNullOrWhiteSpace(active))
                errors.Add("Active is required.");
            else
            {
                // An over-long value such as "yes" becomes "YES" and collects both the length
                // error and the Y/N error. A lowercase "y" is accepted as "Y" because of the
                // upper-casing.
                if (active.Length > 1)
                    errors.Add("Active is invalid.  Max length is 1 char.");
                active = active.ToUpper();
                if ("Y" != active && "N" != active)
                    errors.Add("Active is invalid.  Must be Y/N");
            }

            string noticeType = formData.Get("noticeType") ?? ""; noticeType = HttpUtility.UrlDecode(noticeType);
            // IsNullOrEmpty is used here instead of IsNullOrWhiteSpace, so a single space counts
            // as a supplied value and reaches the blank mapping below rather than triggering the
            // fallback key.
            if (string.IsNullOrEmpty(noticeType))
            {
                noticeType = formData.Get("NoticeType") ?? ""; noticeType = HttpUtility.UrlDecode(noticeType);
            }
            if (string.IsNullOrEmpty(noticeType))
            {
                // active is already upper-cased, so "n" also lets the notice type be omitted and
                // sent blank; for "Y" it is required.
                if ("N" == active)
                    noticeType = "";
                else
                    errors.Add("NoticeType is required.");
            }
            else
            {
                if (noticeType.Length > 1)
                    errors.Add("NoticeType is invalid.  Max length is 1 char.");
                // A lone space means the same as blank, the paper-only choice listed in the error
                // text.
                if (" " == noticeType)
                    noticeType = "";
                if ("1" != noticeType && "2" != noticeType && "" != noticeType)
                    errors.Add("NoticeType is invalid.  Must be 1=Ebill only. 2=Ebill and Paper, Blank=Paper only");
            }

            string emailAddr = formData.Get("emailAddress") ?? ""; emailAddr = HttpUtility.UrlDecode(emailAddr);
            if (string.IsNullOrWhiteSpace(emailAddr))
            {
                emailAddr = formData.Get("EmailAddress") ?? ""; emailAddr = HttpUtility.UrlDecode(emailAddr);
            }
            if (string.IsNullOrWhiteSpace(emailAddr))
            {
                // The address is required only when active is "Y"; with "N" an empty address is
                // passed through.
                if ("Y" == active)
                    errors.Add("emailAddress is required.");
            }
            else
            {
                // Longer addresses are cut to 100 characters rather than rejected.
                emailAddr = Helpers.Truncate(emailAddr, 100);
            }

            string billNumber = formData.Get("billNumber") ?? ""; billNumber = HttpUtility.UrlDecode(billNumber);
            if (string.IsNullOrWhiteSpace(billNumber))
            {
                billNumber = formData.Get("BillNumber") ?? ""; billNumber = HttpUtility.UrlDecode(billNumber);
            }
            // billNumber is optional: when it is absent, the empty or whitespace value is sent
            // unchanged, and only a supplied value is checked.
            if (!string.IsNullOrWhiteSpace(billNumber))
            {
                if (!Global.IsNumeric(billNumber) || billNumber.Length > 2)
                    errors.Add("billNumber is invalid.  Must be numeric.  Max length is 2 digits.");
            }

            // All collected messages are returned together, joined by ", ", so a caller sees every
            // problem in one response.
            if (errors.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            svc.FUNC = "U";
            svc.CUSTID = utilityCustomerNumber;
            svc.LOCID = utilityLocationNumber;
            svc.BILL_HASH = billNumber;
            svc.ACTIVE = active;
            svc.NOTICETYP = noticeType;
            svc.EMAILADR = emailAddr;
            // This endpoint uses ExecuteReturnParms, and its result is logged and returned
            // unchanged.
            var result = svc.ExecuteReturnParms();
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }

        /// <summary>
        /// Search account(s) by account
        /// </summary>
        /// <param name="formData"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("v2/Naviline/Utilities/Search/Account/ByAccount")]
        public Result PostUtilitiesAccountSearchByAccount([FromBody] FormDataCollection formData)
        {
            dynamic svc = new FusionService("UTC2G015", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());
            List<string> errors = new List<string>();

            // This endpoint's keys are "customer" with "customerNumber" as the fallback, not the
            // case variants used above, but the error messages still name customerNumber.
            string customerNumber = formData.Get("customer") ?? ""; customerNumber = HttpUtility.UrlDecode(customerNumber);
            if (string.IsNullOrWhiteSpace(customerNumber))
            {
                customerNumber = formData.Get("customerNumber") ?? ""; customerNumber = HttpUtility.UrlDecode(customerNumber);
            }
            if (string.IsNullOrWhiteSpace(customerNumber))
                errors.Add("customerNumber is required.");
            else
            {
                if (!Global.IsNumeric(customerNumber) || customerNumber.Length > 9)
                    errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                customerNumber = Helpers.FillZero(customerNumber, 9);
            }

            string locationNumber = formData.Get("location") ?? ""; locationNumber = HttpUtility.UrlDecode(locationNumber);
            if (string.IsNullOrWhiteSpace(locationNumber))
            {
                locationNumber = formData.Get("locationNumber") ?? ""; locationNumber = HttpUtility.UrlDecode(locationNumber);
            }
            if (string.IsNullOrWhiteSpace(locationNumber))
                errors.Add("locationNumber is required.");
            else
            {
                if (!Global.IsNumeric(locationNumber) || locationNumber.Length > 9)
                    errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                locationNumber = Helpers.FillZero(locationNumber, 9);
            }

            // showConf is optional and defaults to "N" when missing or blank.
            string showConf = formData.Get("showConf") ?? "N"; showConf = HttpUtility.UrlDecode(showConf);
            if (string.IsNullOrWhiteSpace(showConf))
                showConf = "N";
            else
            {
                // Unlike Active, an over-long value is trimmed and cut to its first character
                // instead of being rejected, so " yes" becomes "Y" and passes.
                showConf = Helpers.Truncate(showConf.Trim(), 1).ToUpper();
                if ("Y" != showConf && "N" != showConf)
                    errors.Add("showConf is invalid.  Must be Y/N");
            }

            if (errors.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));

            svc.XXCSID = customerNumber;
            svc.XXLCID = locationNumber;
            svc.XXCONF = showConf;
            // Execute is used here rather than ExecuteReturnParms; its result is logged and
            // returned as is.
            var result = svc.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
        #endregion
    }
}
