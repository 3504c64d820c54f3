/*
 * Two GET endpoints that check a user number, PIN, row count and page number from the route and
 * pass them to a backend program through a dynamic FusionService. Each method builds the service
 * for its program, authorizes the request, then URL-decodes and checks every parameter, gathering
 * all problems into one list. If anything failed, it returns a single error result with code 8888.
 * Otherwise rows and page go through FillZero with widths 4 and 5, all four values are set as
 * service fields, Execute runs, and the result is logged and returned. The two methods differ only
 * in route, program name and the order the fields are set.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Web;
using System.Web.Http;


namespace FusionServices.Controllers
{
    public partial class EmployeeSelfServiceController : ApiController
    {

        #region  Get
        [HttpGet]
        [Route("AccrualInformation/{userNumber}/{userPIN}/{rows}/{pageNumber}")]
        public Result GetAccrualInformation(string userNumber, string userPIN, string rows, string pageNumber)
        {

            // The service is dynamic, so the AT_AT_ fields assigned later are resolved by name at
            // run time, with no compile-time check of their spelling.
            dynamic service = new FusionService("PRKI006", Request);

            // The current method is handed to Authorize so the check is tied to this endpoint.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            #region validate:

            List<string> errors = new List<string>();

            //NOTE:  WHEN PASSING & (ampersands) AS A NUMBER ASP.NET HTTPUTILITY.URLDECODE WAS 
            //      HANGING THE THREAD, RENDERING THE ASYNCH PIPELINES UNAVAILABLE. DECODING 
            //      SEEMS TO HAVE FIXED THE ISSUE...

            var var_userNumber = userNumber.Trim();
            // Only userNumber is trimmed before decoding. The PIN, rows and page are decoded
            // exactly as received.
            var_userNumber = HttpUtility.UrlDecode(var_userNumber);
            if (String.IsNullOrWhiteSpace(var_userNumber))
                errors.Add($"userNumber is required.");
            else
            {
                // The length limit counts characters after decoding. "0000000001" (10 characters)
                // passes, but an 11-digit value is rejected.
                if (!Global.IsNumeric(var_userNumber) || var_userNumber.Length > 10)
                    errors.Add($"userNumber is invalid.  Must be numeric.  Max length is 10 digits.");
            }

            var var_userPIN = userPIN;
            var_userPIN = HttpUtility.UrlDecode(var_userPIN);
            // A missing or blank value adds only the "required" message. The numeric and length
            // check runs only in the else branch, so a blank value never gets two messages.
            if (String.IsNullOrWhiteSpace(var_userPIN))
                errors.Add($"userPIN is required.");
            else
            {
                if (!Global.IsNumeric(var_userPIN) || var_userPIN.Length > 10)
                    errors.Add($"userPIN is invalid.  Must be numeric.  Max length is 10 digits.");
            }

            var var_rows = rows;
            var_rows = HttpUtility.UrlDecode(var_rows);
            if (String.IsNullOrWhiteSpace(var_rows))
                errors.Add($"rows is required.");
            else
            {
                if (!Global.IsNumeric(var_rows) || var_rows.Length > 4) //specific length
                    errors.Add($"rows is invalid.  Must be numeric.  Max length is 4 digits.");
                // FillZero runs even when the check above has just failed, but in that case the
                // error return below happens before the value is used.
                var_rows = Helpers.FillZero(var_rows, 4);
            }

            var var_pageNumber = pageNumber;
            var_pageNumber = HttpUtility.UrlDecode(var_pageNumber);
            if (String.IsNullOrWhiteSpace(var_pageNumber))
                errors.Add($"pageNumber is required.");
            else
            {
                if (!Global.IsNumeric(var_pageNumber) || var_pageNumber.Length > 5) //specific length
                    errors.Add($"pageNumber is invalid.  Must be numeric.  Max length is 5 digits.");
                // Page allows one more digit than rows, and it is given width 5 to match.
                var_pageNumber = Helpers.FillZero(var_pageNumber, 5);
            }

            // Every message is joined with ", " so the caller sees all failures at once. For
            // example, an 11-digit PIN plus an empty rows value gives "userPIN is invalid.  Must
            // be numeric.  Max length is 10 digits., rows is required."
            if (errors.Count > 0)
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));

            #endregion validate.

            // These four values are the program's input parameters. Rows and page are already
            // zero-filled strings here.
            service.AT_AT_IUSR = var_userNumber; //PARAMETER
            service.AT_AT_IPIN = var_userPIN;    //PARAMETER
            service.AT_AT_ROWS = var_rows;       //PARAMETER
            service.AT_AT_PAGE = var_pageNumber; //PARAMETER
            //NOTE: API 5250 RECORD OUTPUT
            var result = service.Execute();

            // The result is logged with the controller context before it is returned, so the log
            // also records error results that come back from Execute.
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }

        [HttpGet]
        [Route("CurrentInformation/{userNumber}/{userPIN}/{rows}/{pageNumber}")]
        public Result GetCurrentInformation(string userNumber, string userPIN, string rows, string pageNumber)
        {
            // Uses the same validation as GetAccrualInformation but runs a different backend
            // program.
            dynamic service = new FusionService("PRKI007", Request);

            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            #region validate:

            List<string> errors = new List<string>();

            //NOTE:  WHEN PASSING & (ampersands) AS A NUMBER ASP.NET HTTPUTILITY.URLDECODE WAS 
            //      HANGING THE THREAD, RENDERING THE ASYNCH PIPELINES UNAVAILABLE. DECODING 
            //      SEEMS TO HAVE FIXED THE ISSUE...

            var var_userNumber = userNumber.Trim();
            var_userNumber = HttpUtility.UrlDecode(var_userNumber);
            if (String.IsNullOrWhiteSpace(var_userNumber))
                errors.Add($"userNumber is required.");
            else
            {
                if (!Global.IsNumeric(var_userNumber) || var_userNumber.Length > 10)
                    errors.Add($"userNumber is invalid.  Must be numeric.  Max length is 10 digits.");
            }

            var var_userPIN = userPIN;
            var_userPIN = HttpUtility.UrlDecode(var_userPIN);
            if (String.IsNullOrWhiteSpace(var_userPIN))
                errors.Add($"userPIN is required.");
            else
            {
                if (!Global.IsNumeric(var_userPIN) || var_userPIN.Length > 10)
                    errors.Add($"userPIN is invalid.  Must be numeric.  Max length is 10 digits.");
            }

            var var_rows = rows;
            var_rows = HttpUtility.UrlDecode(var_rows);
            if (String.IsNullOrWhiteSpace(var_rows))
                errors.Add($"rows is required.");
            else
            {
                if (!Global.IsNumeric(var_rows) || var_rows.Length > 4) //specific length
                    errors.Add($"rows is invalid.  Must be numeric.  Max length is 4 digits.");
                var_rows = Helpers.FillZero(var_rows, 4);
            }

            var var_pageNumber = pageNumber;
            var_pageNumber = HttpUtility.UrlDecode(var_pageNumber);
            if (String.IsNullOrWhiteSpace(var_pageNumber))
                errors.Add($"pageNumber is required.");
            else
            {
                if (!Global.IsNumeric(var_pageNumber) || var_pageNumber.Length > 5) //specific length
                    errors.Add($"pageNumber is invalid.  Must be numeric.  Max length is 5 digits.");
                var_pageNumber = Helpers.FillZero(var_pageNumber, 5);
            }

            // The same 8888 code and joined message format as the accrual endpoint.
            if (errors.Count > 0)
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));

            #endregion validate.

            // These are the same four fields as in GetAccrualInformation, only assigned in a
            // different order.
            service.AT_AT_ROWS = var_rows; //PARAMETER
            service.AT_AT_IUSR = var_userNumber; //PARAMETER
            service.AT_AT_PAGE = var_pageNumber; //PARAMETER
            service.AT_AT_IPIN = var_userPIN; //PARAMETER
            //NOTE: API 5250 RECORD OUTPUT
            var result = service.Execute();

            // The result is logged before it is returned, as in GetAccrualInformation.
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }

        #endregion Get

    }
}
