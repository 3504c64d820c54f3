/*
 * Serves two GET endpoints that fetch a utility account's address and its delinquency for a
 * customer and location number pair. Each action creates a dynamic FusionService for its own
 * program name, checks authorization, then validates and normalizes both route values in the same
 * way, collecting every problem into one list. If any problem is found, an error result with code
 * 8888 is returned and the service is never run. Otherwise the normalized numbers are set as
 * dynamic properties, along with fixed search criteria for delinquency. The call is then executed,
 * its result logged with classLogger and cast back to Result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using NLog;
using System.Reflection;

namespace FusionServices.Controllers
{
    public partial class UtilitiesController : ApiController
    {
        /// <summary>
        /// Returns the address for one customer and location pair by running UTAPI081D. Both route
        /// values must be numeric and at most nine characters after URL decoding.
        /// </summary>
        [Route("v2/Naviline/Utilities/{customerNumber}/{locationNumber}/address")]
        [HttpGet]
        public FusionServices.Result GetUtilitiesAddress(string customerNumber, string locationNumber)
        {
            // Because the service is typed dynamic, Customer, Location and the Execute calls below
            // are bound at run time rather than checked by the compiler.
            dynamic service = new FusionService("UTAPI081D", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            var invalidMsg = new List<string>();

            #region validate customerNumber
            //We need to manipulate this value locally, so create a copy of it
            var tempCustomerNumber = customerNumber.Trim();

            //Convert url formatting in case value was URL encoded
            tempCustomerNumber = HttpUtility.UrlDecode(tempCustomerNumber);

            // The whitespace check runs after decoding, so a value that decodes to only spaces
            // also counts as missing.
            if (string.IsNullOrWhiteSpace(tempCustomerNumber))
            {
                invalidMsg.Add("customerNumber is required.");
            }
            else
            {
                // Both failures share one message, so a non-numeric value and a ten-digit value
                // produce identical text.
                if (!tempCustomerNumber.IsNumeric() || tempCustomerNumber.Length > 9)
                {
                    invalidMsg.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                // FillZero also runs when the value was just flagged invalid, but that result is
                // discarded because the error branch returns before the service sees it.
                tempCustomerNumber = tempCustomerNumber.FillZero(9);
            }
            #endregion validate customerNumber

            #region validate locationNumber
            //We need to manipulate this value locally, so create a copy of it
            var tempLocationNumber = locationNumber;

            //Convert url formatting in case value was URL encoded
            tempLocationNumber = HttpUtility.UrlDecode(tempLocationNumber);

            // Unlike customerNumber, this value is not trimmed before decoding, so any surrounding
            // spaces reach IsNumeric and the length test.
            if (string.IsNullOrWhiteSpace(tempLocationNumber))
            {
                invalidMsg.Add("locationNumber is required.");
            }
            else
            {
                if (!tempLocationNumber.IsNumeric() || tempLocationNumber.Length > 9)
                {
                    invalidMsg.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                tempLocationNumber = tempLocationNumber.FillZero(9);
            }
            #endregion validate locationNumber

            #region generate result
            if (invalidMsg.Count > 0)
            {
                // Messages from both checks are joined into one string, so customerNumber "12a"
                // with an empty locationNumber yields "customerNumber is invalid.  Must be
                // numeric.  Max length is 9 digits., locationNumber is required."
                return FusionService.ErrorResult("8888", string.Join(", ", invalidMsg.ToArray()));
            }
            else
            {
                service.Customer = tempCustomerNumber;
                service.Location = tempLocationNumber;

                var fusionResult = service.ExecuteReturnParms(); //we need ReturnParms() because the Stored Procedure has output variables
                Global.LogInfo(classLogger, ControllerContext, fusionResult);
                // The explicit cast turns the dynamic result back into the static Result type, and
                // that conversion is checked at run time.
                return (FusionServices.Result)fusionResult; //https://github.com/mono/dlr/blob/10e62738cb02215f0c2a616462697d10c91feb72/Languages/Ruby/Tests/ClrTests.cs
            }
            #endregion generate result
        }

        /// <summary>
        /// Applies the same validation as the address action, but runs UTAPI088D and sets fixed
        /// search criteria before a plain Execute.
        /// </summary>
        [Route("v2/Naviline/Utilities/{CustomerNumber}/{LocationNumber}/delinquency")]
        [HttpGet]
        public FusionServices.Result GetUtilitiesAccountDelinquency(string customerNumber, string locationNumber)
        {
            dynamic service = new FusionService("UTAPI088D", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            var invalidMsg = new List<string>();

            #region validate customerNumber
            //We need to manipulate this value locally, so create a copy of it
            var tempCustomerNumber = customerNumber.Trim();

            //Convert url formatting in case value was URL encoded
            tempCustomerNumber = HttpUtility.UrlDecode(tempCustomerNumber);

            if (string.IsNullOrWhiteSpace(tempCustomerNumber))
            {
                invalidMsg.Add("customerNumber is required.");
            }
            else
            {
                if (!tempCustomerNumber.IsNumeric() || tempCustomerNumber.Length > 9)
                {
                    invalidMsg.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                tempCustomerNumber = tempCustomerNumber.FillZero(9);
            }
            #endregion validate customerNumber

            #region validate locationNumber
            //We need to manipulate this value locally, so create a copy of it
            var tempLocationNumber = locationNumber;

            //Convert url formatting in case value was URL encoded
            tempLocationNumber = HttpUtility.UrlDecode(tempLocationNumber);

            if (string.IsNullOrWhiteSpace(tempLocationNumber))
            {
                invalidMsg.Add("locationNumber is required.");
            }
            else
            {
                if (!tempLocationNumber.IsNumeric() || tempLocationNumber.Length > 9)
                {
                    invalidMsg.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                tempLocationNumber = tempLocationNumber.FillZero(9);
            }
            #endregion validate locationNumber

            #region generate result
            if (invalidMsg.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", invalidMsg.ToArray()));
            }
            else
            {
                service.Customer = tempCustomerNumber;
                service.Location = tempLocationNumber;
                service.Amount = "00000000000"; //required
                service.DateType = "3"; //required (2=Installation, 3=Due)
                service.FromDate = "01012001"; //required - Will only return information after this date
                // ToDate is the current server date in the same month, day, four-digit-year layout
                // as FromDate, so the search window runs from FromDate up to today.
                service.ToDate = DateTime.Now.ToString("MMddyyyy");
                service.Exempt = "N"; //required (M=Master, N=Normal)

                // Execute is used here instead of ExecuteReturnParms, so no output parameters are
                // requested from the call.
                var fusionResult = service.Execute();
                Global.LogInfo(classLogger, ControllerContext, fusionResult);
                return (FusionServices.Result)fusionResult; //https://github.com/mono/dlr/blob/10e62738cb02215f0c2a616462697d10c91feb72/Languages/Ruby/Tests/ClrTests.cs
            }
            
            #endregion generate result
        }
    }
}
