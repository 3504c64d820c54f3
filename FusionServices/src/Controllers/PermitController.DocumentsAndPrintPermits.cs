/*
 * Three GET endpoints take an application year and number from the route, check and reshape them
 * the same way, and pass them to a DB2-backed FusionService program. Each endpoint uses a
 * different program name. Each method builds a dynamic service, authorizes the request, and
 * collects every validation problem into one list. If the list has any entries, the method returns
 * a single error result. Otherwise it sets the service's input fields, executes the program, logs
 * the result and returns it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Reflection;
using System.Web;
using NLog;
using NLog.Fluent;

namespace FusionServices.Controllers
{
    public partial class PermitController : ApiController
    {
        #region Service calls

        /// <summary>
        /// Supplementary Documents - used by Naviline Permit Application Plugin
        /// </summary>
        /// <param name="applicationYear">2 digit year</param>
        /// <param name="applicationNumber">8 digit number</param>
        /// <returns></returns>
        [HttpGet()]
        [Route("Application/Documents/{applicationYear}/{applicationNumber}")]
        public Result GetDocuments(string applicationYear, string applicationNumber)
        {
            // Set up access to the DB2 library
            dynamic service = new FusionService("BPAPII74", Request);
            // Authorization uses this method's own metadata and runs before any route value is
            // examined.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());
			
			// Problems are collected rather than returned at once, so a caller with a bad year and
			// a bad number sees both messages in one response.
			var errors = new List<string>();

            // edit year
            applicationYear = applicationYear.Trim();
            // Decoding comes after Trim, so encoded spaces such as "%20" survive the trim and
            // become real spaces only at this point.
            applicationYear = HttpUtility.UrlDecode(applicationYear);
            if (string.IsNullOrWhiteSpace(applicationYear))
            {
                // An empty year skips the truncation, numeric check and padding below.
                errors.Add("applicationYear is required.");
            }
            else
            {
                if (applicationYear.Length > 2)
                {
                    // Keeps only the last two characters, so a route value of "2024" becomes "24"
                    // instead of being rejected as too long.
                    applicationYear = applicationYear.Substring(applicationYear.Length - 2, 2);
                }

                // The check runs on the shortened value, so only the final two characters need to
                // be numeric.
                if (Global.IsNumeric(applicationYear) == false)
                {
                    errors.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                // Padding runs even when the numeric check has just failed, but the early return
                // below keeps that value from reaching the service.
                applicationYear = Helpers.FillZero(applicationYear, 2);
            }

            // edit number
            var applicationNum = applicationNumber;
            applicationNum = HttpUtility.UrlDecode(applicationNum);
            if (string.IsNullOrWhiteSpace(applicationNum))
            {
                errors.Add("applicationNumber is required.");
            }
            else
            {
                // Unlike the year, an over-long number is not shortened: "123456789" has nine
                // digits and is rejected outright.
                if (Global.IsNumeric(applicationNum) == false || applicationNum.Length > 8)
                {
                    errors.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }

                // Width 8 here matches the 8 used in the length check above.
                applicationNum = Helpers.FillZero(applicationNum, 8);
            }

			if (errors.Count > 0)
			{
                // All messages are joined with ", " under code 8888, and the service is never
                // executed for this request.
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
			}

            // These are dynamic member assignments, so a misspelled field name compiles and is
            // only found at run time.
            service.AT_AT_APPYER = applicationYear;
            service.AT_AT_APPNBR = applicationNum;

            var result = service.Execute();
			// Only executed results are logged; validation failures return earlier without
			// reaching this call.
			Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);

            return result;
		}

        /// <summary>
        /// InPlan Permit - used by Naviline Permit Print Plugin
        /// </summary>
        /// <param name="applicationYear">2 digit year</param>
        /// <param name="applicationNumber">8 digit number</param>
        [HttpGet()]
        [Route("Application/PrintPermits/{applicationYear}/{applicationNumber}")]
        public Result GetPrintPermits(string applicationYear, string applicationNumber)
        {
            // Set up access to the DB2 library
            dynamic service = new FusionService("K3API403", Request);
            // Follows the same steps as GetDocuments against another program, but this method
            // trims the number before decoding it.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			var errors = new List<string>();

            // edit year
            applicationYear = applicationYear.Trim();
            applicationYear = HttpUtility.UrlDecode(applicationYear);
            if (string.IsNullOrWhiteSpace(applicationYear))
            {
                errors.Add("applicationYear is required.");
            }
            else
            {
                if (applicationYear.Length > 2)
                {
                    applicationYear = applicationYear.Substring(applicationYear.Length - 2, 2);
                }

                if (Global.IsNumeric(applicationYear) == false)
                {
                    errors.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                applicationYear = Helpers.FillZero(applicationYear, 2);
            }

            // edit number
            var applicationNum = applicationNumber.Trim();
            applicationNum = HttpUtility.UrlDecode(applicationNum);
            if (string.IsNullOrWhiteSpace(applicationNum))
            {
                errors.Add("applicationNumber is required.");
            }
            else
            {
                if (Global.IsNumeric(applicationNum) == false || applicationNum.Length > 8)
                {
                    errors.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }

                applicationNum = Helpers.FillZero(applicationNum, 8);
            }

			if (errors.Count > 0)
			{
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
			}

            // Only the year and number are sent to this program.
            service.AT_AT_APPYER = applicationYear;
            service.AT_AT_APPNBR = applicationNum;
            var result = service.Execute();

			Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);

            return result;
        }

        /// <summary>
        /// Validate Return - used by Naviline Permit Copy Return Plugin
        /// </summary>
        /// <param name="applicationYear">2 digit year</param>
        /// <param name="applicationNumber">8 digit number</param>
        [HttpGet()]
        [Route("Application/K3ValidateReturn/{applicationYear}/{applicationNumber}")]
        public Result GetK3ValidateReturnApplicationPIN(string applicationYear, string applicationNumber)
		{
            // Set up access to the DB2 library
            dynamic service = new FusionService("K3APII39", Request);
            // Uses the same checks again, for a third program that needs more input fields than
            // the other two.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			var errors = new List<string>();

            // edit year
            applicationYear = applicationYear.Trim();
            applicationYear = HttpUtility.UrlDecode(applicationYear);
            if (string.IsNullOrWhiteSpace(applicationYear))
            {
                errors.Add("applicationYear is required.");
            }
            else
            {
                if (applicationYear.Length > 2)
                {
                    applicationYear = applicationYear.Substring(applicationYear.Length - 2, 2);
                }

                if (Global.IsNumeric(applicationYear) == false)
                {
                    errors.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                applicationYear = Helpers.FillZero(applicationYear, 2);
            }

            // edit number
            var applicationNum = applicationNumber.Trim();
            applicationNum = HttpUtility.UrlDecode(applicationNum);
            if (string.IsNullOrWhiteSpace(applicationNum))
            {
                errors.Add("applicationNumber is required.");
            }
            else
            {
                if (Global.IsNumeric(applicationNum) == false || applicationNum.Length > 8)
                {
                    errors.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }

                applicationNum = Helpers.FillZero(applicationNum, 8);
            }

			if (errors.Count > 0)
			{
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
			}

            // The three extra fields are sent as all-zero strings of 6, 9 and 9 characters; only
            // the year and number come from the route.
            service.AT_AT_APPDAT = "000000";
            service.AT_AT_VALUE = "000000000";
            service.AT_AT_SQRFTG = "000000000";
            service.AT_AT_APPYER = applicationYear;
            service.AT_AT_APPNBR = applicationNum;

            var result = service.Execute();
			Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
			// The service result goes back to the caller as it is, with no check on whether the
			// program succeeded.
			return result;
		}

        #endregion
    }
}
