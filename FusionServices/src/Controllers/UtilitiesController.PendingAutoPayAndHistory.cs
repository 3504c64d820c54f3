/*
 * Exposes four utility-account endpoints that share one pattern: construct a FusionService for a
 * fixed program name, call FusionService.Authorize, check and normalise the customer and location
 * numbers, copy them onto the dynamic fusion object's AT_ properties, then call Execute and return
 * its Result. All validation failures are gathered first and returned together as a single "8888"
 * error result, so Execute is not reached while any error is present. Three endpoints read the
 * numbers from the route and one reads them from posted form data. GetPendingAutoPay alone
 * reshapes the Execute output before returning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Formatting;
using System.Reflection;
using NLog;
using System.Web.Http;
using System.Web;

namespace FusionServices.Controllers
{
    public partial class UtilitiesController : ApiController
    {
        [HttpGet]
        [Route("v3/Naviline/Utilities/PendingAutoPay/{customerNumber}/{locationNumber}")]
        public Result GetPendingAutoPay(string customerNumber, string locationNumber)
        {
            // fusion is dynamic, so each AT_ property assigned below is resolved at run time and
            // is not checked by the compiler.
            dynamic fusion = new FusionService("K2C2G288T", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Validations.
            List<string> errors = new List<string>();
            // Trim runs before UrlDecode, so only whitespace that is literally present in the
            // route segment is removed here.
            string custNum = customerNumber.Trim();
            custNum = HttpUtility.UrlDecode(custNum);
            
            if (string.IsNullOrWhiteSpace(custNum))
            {
                errors.Add("customerNumber is required.");
            }
            else
            {
                // A value that fails this check is still passed to FillZero below, but the error
                // already recorded makes the method return before that value is used.
                if (!Global.IsNumeric(custNum) || custNum.Length > 9)
                {
                    errors.Add(
                        "customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                // The numbers are normalised with FillZero to a width of 9, which matches the
                // 9-digit limit checked above.
                custNum = Helpers.FillZero(custNum, 9);
            }

            // Validations.
            string locationNum = locationNumber;
            locationNum = HttpUtility.UrlDecode(locationNum);
            
            // Unlike the customer number, the location number is URL-decoded without being trimmed
            // first.
            if (string.IsNullOrWhiteSpace(locationNum))
            {
                errors.Add("locationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(locationNum) || locationNum.Length > 9)
                {
                    errors.Add(
                        "locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                locationNum = Helpers.FillZero(locationNum, 9);
            }

            // Errors are collected across both fields so that one response reports every problem.
            // For example, two bad inputs produce "customerNumber is invalid.  Must be numeric.
            // Max length is 9 digits., locationNumber is invalid.  Must be numeric.  Max length is
            // 9 digits." under code "8888".
            if (errors.Count > 0)
            {
                // This early return happens before any AT_ value is set and before Execute, and it
                // is not passed to Global.LogInfo.
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // Make values available to AT.
            fusion.AT_AT_MODE = "I";
            // The AT_ properties are assigned only after validation has passed, so Execute always
            // receives the values as normalised by FillZero.
            fusion.AT_AT_TCSID = custNum;
            fusion.AT_AT_TLCID = locationNum;

            // The raw Result is replaced below. Each OutputParms entry read here is read by key
            // and converted with ToString, so a missing key or a null value would stop the method
            // at that point.
            Result results = fusion.Execute();

            // resultColumns and resultValues are parallel arrays and are paired by index in
            // BuildResultList. Adding, removing or reordering a name in one array requires the
            // same change in the other, or values will appear under the wrong column.
            string[] resultColumns = new[]
            {
                "CustomerNumber",
                "LocationNumber",
                "AutoPayFlag",
                "AutoPayDate",
                "BudgetBillAmount",
                "PaymentAmountDue",
                "BankAccountType",
                "ErrorCode",
                "ErrorMessage"
            };

            // ErrorCode and ErrorMessage are read first here but are placed last in both arrays,
            // so the order of these reads has no effect on the output.
            string errorCode = results.OutputParms["ErrorCode"].ToString();
            string errorMessage = results.OutputParms["ErrorMessage"].ToString();
            string customerNumberResult = results.OutputParms["CustomerNumber"].ToString();
            string locationNumberResult = results.OutputParms["LocationNumber"].ToString();
            string autoPayFlag = results.OutputParms["AutoPayFlag"].ToString();
            string autoPayDate = results.OutputParms["AutoPayDate"].ToString();
            string budgetBillAmount = results.OutputParms["BudgetBillAmount"].ToString();
            string paymentAmountDue = results.OutputParms["PaymentAmountDue"].ToString();
            string bankAccountType = results.OutputParms["BankAccountType"].ToString();

            // Build result list.
            string[] resultValues =
            {
                customerNumberResult,
                locationNumberResult,
                autoPayFlag,
                autoPayDate,
                budgetBillAmount,
                paymentAmountDue,
                bankAccountType,
                errorCode,
                errorMessage
            };
            // The returned Result is the list built from the nine values above. Only these columns
            // are returned, and any other output of Execute is not part of the response.
            results = FusionService.BuildResultList(resultColumns, resultValues);

            // Logging happens after the rebuild, so the log records the reshaped result rather
            // than the raw output of Execute.
            Global.LogInfo(classLogger, ControllerContext, results);

            return results;
        }

        /// <summary>
        /// Uses the same validation and padding as GetPendingAutoPay but with a different program
        /// name and different AT_ property names. It returns the Execute result unchanged.
        /// </summary>
        [HttpGet]
        [Route("v3/Naviline/Utilities/BillingHistory/{customerNumber}/{locationNumber}")]
        public Result GetBillingHistory(string customerNumber, string locationNumber)
        {
            dynamic fusion = new FusionService("UTC2G001A", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Validations.
            List<string> errors = new List<string>();
            string custNum = customerNumber.Trim();
            custNum = HttpUtility.UrlDecode(custNum);
            
            if (string.IsNullOrWhiteSpace(custNum))
            {
                errors.Add("customerNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(custNum) || custNum.Length > 9)
                {
                    errors.Add(
                        "customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                custNum = Helpers.FillZero(custNum, 9);
            }

            string locationNum = locationNumber;
            locationNum = HttpUtility.UrlDecode(locationNum);
            
            if (string.IsNullOrWhiteSpace(locationNum))
            {
                errors.Add("locationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(locationNum) || locationNum.Length > 9)
                {
                    errors.Add(
                        "locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                locationNum = Helpers.FillZero(locationNum, 9);
            }

            // The same combined "8888" error result is used as in the other endpoints, and it is
            // returned before Execute runs.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // Make values available to AT.
            fusion.AT_CustomerNumber = custNum;
            fusion.AT_LocationNumber = locationNum;

            // The result of Execute is logged and returned unchanged, so its columns are whatever
            // the program produces.
            var results = fusion.Execute();
            
            Global.LogInfo(classLogger, ControllerContext, results);

            return results;
        }

        /// <summary>
        /// Identical in flow to GetBillingHistory. Only the program name passed to FusionService
        /// differs.
        /// </summary>
        [HttpGet]
        [Route("v3/Naviline/Utilities/PaymentHistory/{customerNumber}/{locationNumber}")]
        public Result GetPaymentHistory(string customerNumber, string locationNumber)
        {
            dynamic fusion = new FusionService("UTC2G002", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Validations.
            List<string> errors = new List<string>();
            string custNum = customerNumber.Trim();
            custNum = HttpUtility.UrlDecode(custNum);
            
            if (string.IsNullOrWhiteSpace(custNum))
            {
                errors.Add("customerNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(custNum) || custNum.Length > 9)
                {
                    errors.Add(
                        "customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                custNum = Helpers.FillZero(custNum, 9);
            }

            string locationNum = locationNumber;
            locationNum = HttpUtility.UrlDecode(locationNum);
            
            if (string.IsNullOrWhiteSpace(locationNum))
            {
                errors.Add("locationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(locationNum) || locationNum.Length > 9)
                {
                    errors.Add(
                        "locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                locationNum = Helpers.FillZero(locationNum, 9);
            }

            // Returning here skips Execute, so the program is never called with unvalidated
            // numbers.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // Make values available to AT.
            fusion.AT_CustomerNumber = custNum;
            fusion.AT_LocationNumber = locationNum;

            var results = fusion.Execute();

            Global.LogInfo(classLogger, ControllerContext, results);

            return results;
        }

        /// <summary>
        /// Reads its inputs from form fields rather than the route, adds an optional service code,
        /// and otherwise follows the same validate-then-Execute flow.
        /// </summary>
        [HttpPost]
        [Route("v3/Naviline/Utilities/ChargeInfo")]
        public Result PostSearchChargeInfo([FromBody] FormDataCollection formData)
        {
            dynamic fusion = new FusionService("UTC2G006", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Validations.
            List<string> errors = new List<string>();
            // Get returning null is turned into "", so a missing field is reported as
            // "customerNumber is required." rather than throwing an exception.
            string custNum = (formData.Get("customerNumber") ?? "");
            custNum = HttpUtility.UrlDecode(custNum);

            // The lower-case field name is tried first. "CustomerNumber" is consulted only when
            // that field is absent or blank, so if both are sent, the lower-case value wins.
            if (string.IsNullOrWhiteSpace(custNum))
            {
                custNum = (formData.Get("CustomerNumber") ?? "");
                custNum = HttpUtility.UrlDecode(custNum);
            }
            
            if (string.IsNullOrWhiteSpace(custNum))
            {
                errors.Add("customerNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(custNum) || custNum.Length > 9)
                {
                    errors.Add(
                        "customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
            
                custNum = Helpers.FillZero(custNum, 9);
            }

            // The location number uses the same two-step lookup: "locationNumber" first, then
            // "LocationNumber".
            string locationNum = (formData.Get("locationNumber") ?? "");
            locationNum = HttpUtility.UrlDecode(locationNum);

            if (string.IsNullOrWhiteSpace(locationNum))
            {
                locationNum = (formData.Get("LocationNumber") ?? "");
                locationNum = HttpUtility.UrlDecode(locationNum);
            }
            
            if (string.IsNullOrWhiteSpace(locationNum))
            {
                errors.Add("locationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(locationNum) || locationNum.Length > 9)
                {
                    errors.Add(
                        "locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                locationNum = Helpers.FillZero(locationNum, 9);
            }

            // service is optional. Only its length is checked, and there is no numeric rule for
            // it.
            string service = (formData.Get("service") ?? "");
            service = HttpUtility.UrlDecode(service);
            if (string.IsNullOrWhiteSpace(service))
            {
                // A blank or whitespace-only service is normalised to "", so AT_Service receives
                // an empty string rather than spaces.
                service = "";
            }
            else
            {
                // The length is checked before upper-casing, and upper-casing does not change it.
                // For example, "el" passes and becomes "EL", while "ele" adds an error.
                if (service.Length > 2)
                {
                    errors.Add("service is invalid.  Max length is 2 chars.");
                }

                service = service.ToUpper();
            }

            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // Make values available to AT.
            fusion.AT_CustomerNumber = custNum;
            fusion.AT_LocationNumber = locationNum;
            // All three AT_ values must be set before Execute runs, because Execute is the call
            // that consumes them.
            fusion.AT_Service = service;
            var results = fusion.Execute();

            Global.LogInfo(classLogger, ControllerContext, results);

            return results;
        }
    }
}
