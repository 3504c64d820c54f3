/*
 * Exposes four Web API actions that check a customer number and a location number and pass them to
 * a FusionService built with a different program identifier for each action. Three GET actions
 * take both values from the route. The POST action reads them from form fields under several
 * fallback keys and also takes an optional transaction ID. Every action runs in the same order:
 * create the service, call FusionService.Authorize, URL-decode and validate the inputs, then
 * either return one ErrorResult with code "8888" or set properties on the dynamic service, execute
 * it, log the result and return it. Input that fails validation never reaches Execute.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class UtilitiesController : ApiController
    {
        /// <summary>
        /// Sends one customer/location pair from the route to the service built with UTC2G016; the
        /// three GET actions differ only in that identifier and their route.
        /// </summary>
        [HttpGet]
        [Route("v3/Naviline/Utilities/AccountHolderInfo/{customerNumber}/{locationNumber}")]
        public Result GetAccountHolderInfo(string customerNumber, string locationNumber)
        {
            // fs is dynamic, so the property names set later (AT_CustomerNumber,
            // AT_LocationNumber) are bound only at run time, and a misspelt name still compiles.
            dynamic fs = new FusionService("UTC2G016", this.Request);
            // Authorize is called before any parameter is read, so it runs even for requests whose
            // values would fail validation.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            // Messages accumulate instead of returning on the first problem, so a caller with two
            // bad values sees both in one response.
            List<string> errors = new List<string>();
            // The value is trimmed and then URL-decoded, e.g. " %31%32 " becomes "%31%32" and then
            // "12".
            string customerNumberTrim = customerNumber.Trim();
            customerNumberTrim = System.Web.HttpUtility.UrlDecode(customerNumberTrim);
            if (String.IsNullOrWhiteSpace(customerNumberTrim))
            {
                errors.Add("customerNumber is required.");
            }
            else
            { 
                if (!Global.IsNumeric(customerNumberTrim) || customerNumberTrim.Length > 9)
                {
                    errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                // FillZero with width 9 runs even when the check above just failed; the error
                // check below returns before such a value is used.
                customerNumberTrim = Helpers.FillZero(customerNumberTrim, 9);
            }
            string locationNumberTrim = locationNumber;
            locationNumberTrim = System.Web.HttpUtility.UrlDecode(locationNumberTrim);
            // The location value follows the same rules as customerNumber: required,
            // Global.IsNumeric, at most 9 characters after decoding, then FillZero to width 9.
            if (String.IsNullOrWhiteSpace(locationNumberTrim))
            {
                errors.Add("locationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(locationNumberTrim) || locationNumberTrim.Length > 9)
                {
                    errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                locationNumberTrim = Helpers.FillZero(locationNumberTrim, 9);
            }
            // The messages are joined with ", ", e.g. two blank inputs give "customerNumber is
            // required., locationNumber is required." under code "8888".
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }
            // This is reached only with an empty error list, so both properties receive the
            // FillZero'd width-9 values.
            fs.AT_CustomerNumber = customerNumberTrim;
            fs.AT_LocationNumber = locationNumberTrim;
            dynamic result = fs.Execute();
            // The Execute result is logged with the controller context and returned unchanged.
            Global.LogInfo(typeof(Global), classLogger, this.ControllerContext, result);
            return result;
        }

        /// <summary>
        /// Same flow and rules as GetAccountHolderInfo, but the service is built with UTC2G017; a
        /// change to the validation has to be repeated in each copy.
        /// </summary>
        [HttpGet]
        [Route("v3/Naviline/Utilities/DelinquencyInfo/{customerNumber}/{locationNumber}")]
        public Result GetDelinquencyInfo(string customerNumber, string locationNumber)
        {
            dynamic fs = new FusionService("UTC2G017", this.Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            List<string> errors = new List<string>();
            string customerNumberTrim = customerNumber.Trim();
            customerNumberTrim = System.Web.HttpUtility.UrlDecode(customerNumberTrim);
            if (String.IsNullOrWhiteSpace(customerNumberTrim))
            {
                errors.Add("customerNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(customerNumberTrim) || customerNumberTrim.Length > 9)
                {
                    errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                customerNumberTrim = Helpers.FillZero(customerNumberTrim, 9);
            }
            string locationNumberTrim = locationNumber;
            locationNumberTrim = System.Web.HttpUtility.UrlDecode(locationNumberTrim);
            if (String.IsNullOrWhiteSpace(locationNumberTrim))
            {
                errors.Add("locationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(locationNumberTrim) || locationNumberTrim.Length > 9)
                {
                    errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                locationNumberTrim = Helpers.FillZero(locationNumberTrim, 9);
            }
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }
            fs.AT_CustomerNumber = customerNumberTrim;
            fs.AT_LocationNumber = locationNumberTrim;
            dynamic result = fs.Execute();
            Global.LogInfo(typeof(Global), classLogger, this.ControllerContext, result);
            return result;
        }

        /// <summary>
        /// Form-posted variant: each number is looked up under three keys in a fixed order, and a
        /// transaction ID is sent along with them.
        /// </summary>
        [HttpPost]
        [Route("v3/Naviline/Utilities/AccountHoldDInfo")]
        public Result PostAccountHoldDInfo([FromBody] FormDataCollection formData)
        {
            dynamic fs = new FusionService("UTC2G018", this.Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            List<string> errors = new List<string>();

            // The ?? "" turns a missing (null) form value into an empty string before decoding and
            // the blank check.
            string customerNumberTrim = formData.Get("customerNumber") ?? "";
            customerNumberTrim = System.Web.HttpUtility.UrlDecode(customerNumberTrim);
            // Falls back to "CustomerNumber", then "customerID"; the first key whose decoded value
            // is not blank wins, e.g. customerNumber="" and customerID="42" yield "42".
            if (String.IsNullOrWhiteSpace(customerNumberTrim))
            {
                customerNumberTrim = formData.Get("CustomerNumber") ?? "";
                customerNumberTrim = System.Web.HttpUtility.UrlDecode(customerNumberTrim);
                if (String.IsNullOrWhiteSpace(customerNumberTrim))
                {
                    customerNumberTrim = formData.Get("customerID") ?? "";
                    customerNumberTrim = System.Web.HttpUtility.UrlDecode(customerNumberTrim);
                }
            }
            if (String.IsNullOrWhiteSpace(customerNumberTrim))
            {
                errors.Add("customerNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(customerNumberTrim) || customerNumberTrim.Length > 9)
                {
                    errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                customerNumberTrim = Helpers.FillZero(customerNumberTrim, 9);
            }

            // The location uses the same three-step fallback: "locationNumber", "LocationNumber",
            // then "locationID".
            string locationNumberTrim = formData.Get("locationNumber") ?? "";
            locationNumberTrim = System.Web.HttpUtility.UrlDecode(locationNumberTrim);
            if (String.IsNullOrWhiteSpace(locationNumberTrim))
            {
                locationNumberTrim = formData.Get("LocationNumber") ?? "";
                locationNumberTrim = System.Web.HttpUtility.UrlDecode(locationNumberTrim);
                if (String.IsNullOrWhiteSpace(locationNumberTrim))
                {
                    locationNumberTrim = formData.Get("locationID") ?? "";
                    locationNumberTrim = System.Web.HttpUtility.UrlDecode(locationNumberTrim);
                }
            }
            if (String.IsNullOrWhiteSpace(locationNumberTrim))
            {
                errors.Add("locationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(locationNumberTrim) || locationNumberTrim.Length > 9)
                {
                    errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                locationNumberTrim = Helpers.FillZero(locationNumberTrim, 9);
            }

            // A blank or missing transaction ID defaults to "1". A supplied one must pass
            // IsNumeric and be at most 2 characters, and it is not passed through FillZero, so "7"
            // is sent as "7" and "123" is rejected.
            string transactionIDTrim = formData.Get("transactionID") ?? "";
            transactionIDTrim = System.Web.HttpUtility.UrlDecode(transactionIDTrim);
            if (String.IsNullOrWhiteSpace(transactionIDTrim))
            {
                transactionIDTrim = "1";
            }
            else if (!Global.IsNumeric(transactionIDTrim) || transactionIDTrim.Length > 2)
            {
                errors.Add("transactionID is invalid.  Must be numeric.  Max length is 2 digits.");
            }

            // All three fields feed one joined message, so a bad transaction ID and a missing
            // location are reported together.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }
            // Unlike the GET actions, the values go to the properties TRANID, XXCSID and XXLCID.
            fs.TRANID = transactionIDTrim;
            fs.XXCSID = customerNumberTrim;
            fs.XXLCID = locationNumberTrim;
            dynamic result = fs.Execute();
            Global.LogInfo(typeof(Global), classLogger, this.ControllerContext, result);
            return result;
        }

        /// <summary>
        /// Same flow and rules as GetAccountHolderInfo, with the service built from UTC2G020.
        /// </summary>
        [HttpGet]
        [Route("v3/Naviline/Utilities/AccountInfo/{customerNumber}/{locationNumber}")]
        public Result GetAccountInfo(string customerNumber, string locationNumber)
        {
            dynamic fs = new FusionService("UTC2G020", this.Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            List<string> errors = new List<string>();
            string customerNumberTrim = customerNumber.Trim();
            customerNumberTrim = System.Web.HttpUtility.UrlDecode(customerNumberTrim);
            if (String.IsNullOrWhiteSpace(customerNumberTrim))
            {
                errors.Add("customerNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(customerNumberTrim) || customerNumberTrim.Length > 9)
                {
                    errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                customerNumberTrim = Helpers.FillZero(customerNumberTrim, 9);
            }
            string locationNumberTrim = locationNumber;
            locationNumberTrim = System.Web.HttpUtility.UrlDecode(locationNumberTrim);
            if (String.IsNullOrWhiteSpace(locationNumberTrim))
            {
                errors.Add("locationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(locationNumberTrim) || locationNumberTrim.Length > 9)
                {
                    errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                locationNumberTrim = Helpers.FillZero(locationNumberTrim, 9);
            }
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }
            fs.AT_CustomerNumber = customerNumberTrim;
            fs.AT_LocationNumber = locationNumberTrim;
            dynamic result = fs.Execute();
            Global.LogInfo(typeof(Global), classLogger, this.ControllerContext, result);
            return result;
        }
    }
}
