/*
 * Three GET endpoints that read utility account data from back-end programs. Each one builds a
 * FusionService from a program name and the current request, calls Authorize, sets the input
 * parameters, executes the service, logs the outcome and returns a Result. The two endpoints that
 * take a customer and a location check those route values the same way: URL-decode, require
 * non-blank, require numeric with at most 9 characters, then pass the value through
 * Helpers.FillZero with width 9. Validation failures come back as one ErrorResult with code
 * "8888". The auto pay lookup masks bank details before it rebuilds the Result it returns.
 */
namespace FusionServices.Controllers
{
    using Newtonsoft.Json;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Reflection;
    using System.Web;
    using System.Web.Http;

    /// <summary>
    /// UtilitiesController
    /// </summary>
    public partial class UtilitiesController : ApiController
    {

        //***********************************************************************
        /// <summary>                                                           
        /// Get the Utilities Account Information (mod)                         
        /// </summary>
        /// <param name="customerNumber">Customer Number</param>
        /// <param name="locationNumber">Location Number</param>                               
        /// <returns>Result</returns>                                           
        /// <history>                                                           
        /// 25Jun12 - Initial version                                      
        /// </history>                                                          
        //***********************************************************************
        /// <response code="200">OK</response>
        /// <response code="400">Bad Request</response>
        /// <response code="404">Not Found</response>
        /// <response code="500">Internal Server Error</response>
        [Route("v2/Naviline/Utilities/Mod/{customerNumber}/{locationNumber}")]
        [HttpGet]
        public Result GetUtilitiesAccountMod(string customerNumber, string locationNumber)
        {
            // Create an instance of the Service
            dynamic oService = new FusionService("UTMAPI077D", this.Request);

            // Perform Authorization
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());

            // Failures are collected here instead of returned one by one, so a single response
            // reports problems with both the customer and the location together.
            List<string> errorMessages = new List<string>();

            // Validate Customer Number
            string custNumber = customerNumber.Trim();
            // The customer value is trimmed before it is decoded, so padding in the route is
            // dropped before the length check. The location value below is decoded but not
            // trimmed.
            custNumber = System.Web.HttpUtility.UrlDecode(custNumber);
            if (string.IsNullOrWhiteSpace(custNumber))
            {
                errorMessages.Add("customerNumber is required.");
            }
            else
            {
                // The length limit is checked on the decoded text, so "1234567890" (10 digits)
                // fails even when it is numeric.
                if (!Global.IsNumeric(custNumber) || custNumber.Length > 9)
                {
                    errorMessages.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                // FillZero also runs on a value that just failed validation. That result is never
                // used, because any collected error returns before the service parameters are set.
                custNumber = Helpers.FillZero(custNumber, 9);
            }

            // Validate Location Number
            string locNumber = locationNumber;
            // The location goes through the same decode, required, numeric and 9-character checks
            // as the customer number, and any failure adds its own message to the shared list.
            locNumber = System.Web.HttpUtility.UrlDecode(locNumber);
            if (string.IsNullOrWhiteSpace(locNumber))
            {
                errorMessages.Add("locationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(locNumber) || locNumber.Length > 9)
                {
                    errorMessages.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                locNumber = Helpers.FillZero(locNumber, 9);
            }

            // If both values are blank, the joined message is "customerNumber is required.,
            // locationNumber is required.", because each message ends with its own period before
            // the ", " separator.
            if (errorMessages.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errorMessages.ToArray()));
            }
            else
            {
                // Populate Required Parameters
                oService.Customer = custNumber;
                // The service receives the values already passed through FillZero, not the raw
                // route text.
                oService.Location = locNumber;

                // Execute Service
                dynamic result = oService.ExecuteReturnParms();

                // Log and return result
                Global.LogInfo(classLogger, this.ControllerContext, result);
                // The Result from ExecuteReturnParms is logged and returned as is, without any
                // field being reshaped.
                return result;
            }
        }

        //***********************************************************************
        /// <summary>
        /// Get Auto Pay Setup
        /// </summary>
        /// <returns>Result</returns>
        /// <history>
        /// 15Jul12 - Initial version
        /// </history>
        //***********************************************************************
        /// <response code="200">OK</response>
        /// <response code="400">Bad Request</response>
        /// <response code="404">Not Found</response>
        /// <response code="500">Internal Server Error</response>
        [Route("v3/Naviline/Utilities/AutoPaySetup")]
        [HttpGet]
        public Result GetAutoPaySetup()
        {
            // Create an instance of the Service
            dynamic oService = new FusionService("K2C2G019", this.Request);

            // Perform Authorization
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());

            // Execute Service
            dynamic result = oService.ExecuteReturnParms();

            // Log and return result
            Global.LogInfo(classLogger, this.ControllerContext, result);
            // This endpoint takes no route values, so nothing is validated and nothing is set on
            // the service before it executes.
            return result;
        }

        //***********************************************************************
        /// <summary>
        /// Get Auto Pay Information
        /// </summary>
        /// <param name="customerNumber">Customer Number</param>
        /// <param name="locationNumber">Location Number</param>
        /// <returns>Result</returns>
        /// <history>
        /// 15Jul12 - Initial version
        /// </history>
        //***********************************************************************
        [Route("v3/Naviline/Utilities/AutoPay/{customerNumber}/{locationNumber}")]
        [HttpGet]
        public Result GetAutoPay(string customerNumber, string locationNumber)
        {
            // Create an instance of the Service
            dynamic oService = new FusionService("K2C2G020A", this.Request);

            // Perform Authorization
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());

            // The validation below matches GetUtilitiesAccountMod exactly, including which of the
            // two values is trimmed, so a change to the rules should be made in both places.
            List<string> errorMessages = new List<string>();

            // Validate Customer Number
            string custNumber = customerNumber.Trim();
            custNumber = System.Web.HttpUtility.UrlDecode(custNumber);
            if (string.IsNullOrWhiteSpace(custNumber))
            {
                errorMessages.Add("customerNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(custNumber) || custNumber.Length > 9)
                {
                    errorMessages.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                custNumber = Helpers.FillZero(custNumber, 9);
            }

            // Validate Location Number
            string locNumber = locationNumber;
            locNumber = System.Web.HttpUtility.UrlDecode(locNumber);
            if (string.IsNullOrWhiteSpace(locNumber))
            {
                errorMessages.Add("locationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(locNumber) || locNumber.Length > 9)
                {
                    errorMessages.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                locNumber = Helpers.FillZero(locNumber, 9);
            }

            if (errorMessages.Count > 0)
            {
                // Returning here stops the service from executing with missing or malformed
                // identifiers.
                return FusionService.ErrorResult("8888", string.Join(", ", errorMessages.ToArray()));
            }

            // Populate Required Parameters
            oService.TRANID = "R";
            // The same processed customer and location values as in the mod endpoint are sent, but
            // under this program's parameter names.
            oService.XXCSID = custNumber;
            oService.XXLCID = locNumber;

            // Execute Service
            Result result = oService.Execute();

            // Build ResultList with unique response fields
            string[] outputFields = { "AutoPay",
                                      "BankRate",
                                      "BankCode",
                                      "BankDescription",
                                      "AccountNumber",
                                      "AutoPayDescription",
                                      "AutoPayDay",
                                      "CustomerFlag",
                                      "ErrorCode",
                                      "ErrorMessage" };

            // Each field is read from OutputParms by name and converted with ToString, so every
            // name in outputFields must be present in the service output.
            string errorCode = result.OutputParms["ErrorCode"].ToString();
            string errorMessage = result.OutputParms["ErrorMessage"].ToString();
            string autoPay = result.OutputParms["AutoPay"].ToString();

            // Trailing spaces are trimmed first, so a value made only of spaces stays empty. Any
            // other value is fully hidden as nine asterisks; for example "0123  " becomes
            // "*********".
            string bankRate = result.OutputParms["BankRate"].ToString().TrimEnd();
            if (bankRate.Length > 0)
            {
                bankRate = "*********";
            }
            string bankCode = result.OutputParms["BankCode"].ToString();
            string bankDescription = result.OutputParms["BankDescription"].ToString();
            string accountNumber = result.OutputParms["AccountNumber"].ToString().TrimEnd();
            if (accountNumber.Length > 0)
            {
                // Only the last four characters of the trimmed account number are kept. For
                // example "12345678  " is trimmed to "12345678" and returned as "*********5678".
                int length = accountNumber.Length;
                string lastDigits = accountNumber.Substring(length - 4, 4);
                accountNumber = "*********" + lastDigits;
            }
            string autoPayDescription = result.OutputParms["AutoPayDescription"].ToString();
            string autoPayDay = result.OutputParms["AutoPayDay"].ToString();
            string customerFlag = result.OutputParms["CustomerFlag"].ToString();

            // These values must stay in the same order as outputFields, because BuildResultList
            // pairs names and values by position.
            string[] fieldValues = { autoPay, bankRate, bankCode, bankDescription, accountNumber, autoPayDescription, autoPayDay, customerFlag, errorCode, errorMessage };

            // The Result from Execute is replaced by the list built from the masked values, so the
            // unmasked bank rate and account number are not in what is logged or returned.
            result = FusionService.BuildResultList(outputFields, fieldValues);

            // Log and return result
            Global.LogInfo(classLogger, this.ControllerContext, result);

            Global.LogInfo(classLogger, this.ControllerContext, result);
            return result;
        }
    }
}
