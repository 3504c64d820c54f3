using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;

// This service requires header with
// apienv (Default or Backup).  Case insensitive

namespace FusionServices.Controllers
{
    /// <summary>
    /// Utilities API controller.
    /// </summary>
    public partial class UtilitiesController : ApiController
    {
        private string debugMsg = "";
        /// <summary>
        /// This static logger is shared by all requests to this controller. Global.LogInfo gets it
        /// together with the request context and the procedure results.
        /// </summary>
        private static readonly NLog.Logger classLogger = NLog.LogManager.GetCurrentClassLogger();

        #region Utilities GET

        /// <summary>
        /// Get the current Utilities Account information for a given Customer/Location using pieces from the FusionData.dbo.lcstucps1 table, created by the one-time conversion from Eden to Naviline from a file provided by Accounting
        /// e.g. http://localhost:port/v2/Naviline/Utilities/123456/001
        /// When debugging, include the header apienv=Default to use the TEST library; otherwise use the PROD library on the v2 URI
        /// </summary>
        /// <returns>data.count will be 1 for an account found or 0 for no current utilities account found</returns>
        [HttpGet]
        [Route("v2/Naviline/Utilities/{customerNumber}/{locationNumber}")]
        public Result GetUtilitiesAccount(string customerNumber,string locationNumber)
        {
            // The procedure name chosen here decides which stored procedure runs. svc is dynamic,
            // so the Customer and Location names assigned below are bound only at runtime and fail
            // there, not at compile time, if the service does not accept them.
            dynamic svc = new FusionService("UTAPI077D", Request);
            // Authorization is keyed on the current method, so renaming an action can change which
            // permission it is checked against. It runs before any input is read.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            // Errors are collected rather than returned at once, so a caller with two bad numbers
            // gets both messages in one "8888" response, joined by ", ".
            List<string> reqErrs = new List<string>();

            // Required parameter
            string custNo = customerNumber.Trim();
            // The value is URL-decoded after Trim, so the numeric and length checks see the
            // decoded text. For example, "%31%32" is checked as "12", not as a 6-character string.
            custNo = HttpUtility.UrlDecode(custNo);
            if (string.IsNullOrWhiteSpace(custNo))
                reqErrs.Add("customerNumber is required.");
            else
            {
                // The length limit of 9 matches the pad width used by FillZero. Raising one
                // without the other would send the procedure values of inconsistent width.
                if (!Global.IsNumeric(custNo) || custNo.Length > 9)
                    reqErrs.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                // FillZero runs even when validation has just failed. This is harmless because the
                // error check below returns before the padded value is used. Valid input is always
                // at most 9 characters, so padding to 9 never has to cut digits.
                custNo = Helpers.FillZero(custNo, 9);
            }

            // Required parameter
            string locNo = locationNumber;
            // Unlike customerNumber, this value is not trimmed before decoding, so surrounding
            // spaces reach the numeric check.
            locNo = HttpUtility.UrlDecode(locNo);
            if (string.IsNullOrWhiteSpace(locNo))
                reqErrs.Add("locationNumber is required.");
            else
            {
                if (!Global.IsNumeric(locNo) || locNo.Length > 9)
                    reqErrs.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                locNo = Helpers.FillZero(locNo, 9);
            }

            // Any required parameters that are missing?
            if (reqErrs.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", reqErrs.ToArray()));

            //insert the values into the stored proc call
            svc.Customer = custNo;
            // Both values are already validated and padded to 9 characters here, because any error
            // returned above.
            svc.Location = locNo;

            // Run the procedure
            dynamic procResults = svc.ExecuteReturnParms();

            //Log the API Post input and output
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, procResults);

            // Return the Result
            return (Result)procResults;

        }

        /// <summary>
        /// Plus Version - Get the current Utilities Account information for a given Customer/Location
        /// e.g. http://localhost:port/v3/Naviline/Utilities/Plus/123456/001
        /// When debugging, include the header apienv=Default to use the TEST library; otherwise use the PROD library on the v2 URI
        /// </summary>
        /// <returns>data.count will be 1 for an account found or 0 for no current utilities account found</returns>
        [HttpGet]
        [Route("v3/Naviline/Utilities/Plus/{customerNumber}/{locationNumber}")]
        public Result GetUtilitiesAccountPlus(string customerNumber, string locationNumber)
        {
            // The procedure name differs from the v2 account lookup; otherwise the Plus action
            // repeats the same validation and call pattern.
            dynamic svc = new FusionService("UTAPI077E", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            List<string> reqErrs = new List<string>();

            // Required parameter
            string custNo = customerNumber.Trim();
            custNo = HttpUtility.UrlDecode(custNo);
            if (string.IsNullOrWhiteSpace(custNo))
                reqErrs.Add("customerNumber is required.");
            else
            {
                if (!Global.IsNumeric(custNo) || custNo.Length > 9)
                    reqErrs.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                // As in the v2 lookup, padding happens even on invalid input, but only valid
                // padded values reach the procedure.
                custNo = Helpers.FillZero(custNo, 9);
            }

            // Required parameter
            string locNo = locationNumber;
            locNo = HttpUtility.UrlDecode(locNo);
            if (string.IsNullOrWhiteSpace(locNo))
                reqErrs.Add("locationNumber is required.");
            else
            {
                if (!Global.IsNumeric(locNo) || locNo.Length > 9)
                    reqErrs.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                locNo = Helpers.FillZero(locNo, 9);
            }

            // Any required parameters that are missing?
            if (reqErrs.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", reqErrs.ToArray()));

            //insert the values into the stored proc call
            svc.Customer = custNo;
            svc.Location = locNo;

            // Run the procedure
            dynamic procResults = svc.ExecuteReturnParms();

            //Log the API Post input and output
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, procResults);

            // Return the Result
            return (Result)procResults;

        }

        /// <summary>
        /// Get the billing amount for all accounts within a given Customer / Location using pieces from the FusionData.dbo.lcstuser, FusionData.dbo.lcstuact, and FusionData.dbo.lcstucps1 tables, created by the one-time conversion from Eden to Naviline from a file provided by Accounting
        /// e.g. http://localhost:port/v2/Naviline/Utilities/123456/001/billing
        /// When debugging, include the header apienv=Default to use the TEST library; otherwise use the PROD library on the v2 URI
        /// </summary>
        /// <returns>data.count will be 1 and value will be a decimal for an account found or 0 and message will be 'Utilities account not found.' for no current utilities account found</returns>
        [HttpGet]
        [Route("v2/Naviline/Utilities/{customerNumber}/{locationNumber}/billing")]
        public Result GetUtilitiesBilling(string customerNumber, string locationNumber)
        {
            // This is the billing procedure. Per the returns note, a missing account gives count 0
            // with a message rather than an error.
            dynamic svc = new FusionService("UTAPI078D", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            List<string> reqErrs = new List<string>();

            // Required parameter
            string custNo = customerNumber.Trim();
            custNo = HttpUtility.UrlDecode(custNo);
            if (string.IsNullOrWhiteSpace(custNo))
                reqErrs.Add("customerNumber is required.");
            else
            {
                if (!Global.IsNumeric(custNo) || custNo.Length > 9)
                    reqErrs.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                custNo = Helpers.FillZero(custNo, 9);
            }

            // Required parameter
            string locNo = locationNumber;
            locNo = HttpUtility.UrlDecode(locNo);
            if (string.IsNullOrWhiteSpace(locNo))
                reqErrs.Add("locationNumber is required.");
            else
            {
                if (!Global.IsNumeric(locNo) || locNo.Length > 9)
                    reqErrs.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                locNo = Helpers.FillZero(locNo, 9);
            }
            
            // Any required parameters that are missing?
            if (reqErrs.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", reqErrs.ToArray()));

            //insert the values into the stored proc call
            svc.Customer = custNo;
            // Billing and payment call Execute, while both account lookups call
            // ExecuteReturnParms. Keep the call that matches each procedure's output shape.
            svc.Location = locNo;

            // Run the procedure
            dynamic procResults = svc.Execute();

            //Log the API Post input and output
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, procResults);

            // Return the Result
            return (Result)procResults;

        }

        /// <summary>
        /// Get the current Utilities Account payment information for the Accounting department's EDI payment process for a given Customer/Location using pieces from the FusionData.dbo.lcstuser table, created by the one-time conversion from Eden to Naviline from a file provided by Accounting
        /// e.g. http://localhost:port/v2/Naviline/Utilities/123456/001/payment
        /// When debugging, include the header apienv=Default to use the TEST library; otherwise use the PROD library on the v2 URI
        /// </summary>
        /// <returns>data.count will be 1 for an account found or 0 for no current utilities account found</returns>
        [HttpGet]
        [Route("v2/Naviline/Utilities/{CustomerNumber}/{LocationNumber}/payment")]
        public Result GetUtilitiesAccountPayment(string customerNumber, string locationNumber)
        {
            // The route template uses CustomerNumber and LocationNumber with capital letters. Web
            // API matches route values to parameters without regard to case, so they still bind to
            // customerNumber and locationNumber.
            dynamic svc = new FusionService("UTAPI079D", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            List<string> reqErrs = new List<string>();

            // Required parameter
            string custNo = customerNumber.Trim();
            custNo = HttpUtility.UrlDecode(custNo);
            if (string.IsNullOrWhiteSpace(custNo))
                reqErrs.Add("customerNumber is required.");
            else
            {
                if (!Global.IsNumeric(custNo) || custNo.Length > 9)
                    reqErrs.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                custNo = Helpers.FillZero(custNo, 9);
            }

            // Required parameter
            string locNo = locationNumber;
            locNo = HttpUtility.UrlDecode(locNo);
            if (string.IsNullOrWhiteSpace(locNo))
                reqErrs.Add("locationNumber is required.");
            else
            {
                if (!Global.IsNumeric(locNo) || locNo.Length > 9)
                    reqErrs.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                locNo = Helpers.FillZero(locNo, 9);
            }

            // Any required parameters that are missing?
            if (reqErrs.Count > 0)
                return FusionService.ErrorResult("8888", string.Join(", ", reqErrs.ToArray()));

            //insert the values into the stored proc call
            svc.Customer = custNo;
            svc.Location = locNo;

            // Run the procedure
            dynamic procResults = svc.Execute();

            //Log the API Post input and output
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, procResults);

            // Return the Result
            return (Result)procResults;

        }

        #endregion

    }

}
