/*
 * Exposes three Web API endpoints that hand work to a FusionService object. Each one names its
 * program, calls Authorize, sets fields on the dynamic service, calls Execute, logs the result
 * with the class logger and casts it to Result. The two GET actions share program "UTC2G022". They
 * first check their route values, collect every problem and return one error result before any
 * field is set. The POST action passes form values straight through without checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Reflection;
using System.Security.Cryptography;
using System.Web;
using System.Web.Http;
using System.Web.Http.Results;
using NLog;

namespace FusionServices.Controllers
{
    public partial class UtilitiesController : ApiController
    {
        [HttpGet]
        [Route("v3/Naviline/Utilities/ENotificationInfo/{functionCode}/{customerNumber}/{locationNumber}")]
        public Result GetENotificationInfo(string functionCode, string customerNumber, string locationNumber)
        {
            // The service is typed as dynamic so that fields such as FUNC, CUSTID and LOCID can be
            // set later without being declared on FusionService.
            dynamic fusionService = new FusionService("UTC2G022", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Problems are gathered rather than returned at the first one, so a caller sees every
            // bad parameter in a single response.
            var errors = new List<string>();

            // Trimming happens before URL decoding, so whitespace that was encoded in the URL
            // survives the trim; the blank check runs on the decoded value.
            var validatedFunctionCode = functionCode.Trim();
            validatedFunctionCode = HttpUtility.UrlDecode(validatedFunctionCode);
            if (string.IsNullOrWhiteSpace(validatedFunctionCode))
            {
                errors.Add("functionCode is required.");
            }
            else
            {
                // A longer value is still uppercased below, but the error it records stops the
                // call before the value is used.
                if (validatedFunctionCode.Length > 1)
                {
                    errors.Add("functionCode is invalid.  Max length is 1 char.");
                }

                // For example, "a" becomes "A" before it is sent as FUNC.
                validatedFunctionCode = validatedFunctionCode.ToUpper();
            }

            var validatedCustomerNumber = customerNumber.Trim();
            validatedCustomerNumber = HttpUtility.UrlDecode(validatedCustomerNumber);
            if (string.IsNullOrWhiteSpace(validatedCustomerNumber))
            {
                errors.Add("customerNumber is required.");
            }
            else
            {
                // The 9-digit limit is checked before Helpers.FillZero is called with width 9, so
                // an over-long value is reported rather than passed on.
                if (!Global.IsNumeric(validatedCustomerNumber) || (validatedCustomerNumber.Length > 9))
                {
                    errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                validatedCustomerNumber = Helpers.FillZero(validatedCustomerNumber, 9);
            }

            // Unlike the other two parameters, this value is not trimmed before it is decoded.
            var validatedLocationNumber = locationNumber;
            validatedLocationNumber = HttpUtility.UrlDecode(validatedLocationNumber);
            if (string.IsNullOrWhiteSpace(validatedLocationNumber))
            {
                errors.Add("locationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(validatedLocationNumber) || (validatedLocationNumber.Length > 9))
                {
                    errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                validatedLocationNumber = Helpers.FillZero(validatedLocationNumber, 9);
            }

            // If customer and location are both blank, the message is "customerNumber is
            // required., locationNumber is required." with code "8888".
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // These fields are set only after validation passes, so Execute never runs with an
            // unchecked value.
            fusionService.FUNC = validatedFunctionCode;
            fusionService.CUSTID = validatedCustomerNumber;
            fusionService.LOCID = validatedLocationNumber;

            var rVal = fusionService.Execute();

            // The raw service result is logged before the cast, so it is recorded even if the
            // conversion to Result fails.
            Global.LogInfo(classLogger, ControllerContext, rVal);

            return (Result)rVal;
        }

        [HttpGet]
        [Route("v3/Naviline/Utilities/NotificationInfo/{customerNumber}/{locationNumber}")]
        public Result GetNotificationInfo(string customerNumber, string locationNumber)
        {
            // This action uses the same program as GetENotificationInfo, and its checks on
            // customer and location numbers are the same.
            dynamic fusionService = new FusionService("UTC2G022", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var errors = new List<string>();

            var validatedCustomerNumber = customerNumber.Trim();
            validatedCustomerNumber = HttpUtility.UrlDecode(validatedCustomerNumber);
            if (string.IsNullOrWhiteSpace(validatedCustomerNumber))
            {
                errors.Add("customerNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(validatedCustomerNumber) || (validatedCustomerNumber.Length > 9))
                {
                    errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                validatedCustomerNumber = Helpers.FillZero(validatedCustomerNumber, 9);
            }

            var validatedLocationNumber = locationNumber;
            validatedLocationNumber = HttpUtility.UrlDecode(validatedLocationNumber);
            if (string.IsNullOrWhiteSpace(validatedLocationNumber))
            {
                errors.Add("locationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(validatedLocationNumber) || (validatedLocationNumber.Length > 9))
                {
                    errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                validatedLocationNumber = Helpers.FillZero(validatedLocationNumber, 9);
            }

            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // The function code is fixed to "I" here instead of being taken from the route.
            fusionService.FUNC = "I";
            fusionService.CUSTID = validatedCustomerNumber;
            fusionService.LOCID = validatedLocationNumber;

            var rVal = fusionService.Execute();

            Global.LogInfo(classLogger, ControllerContext, rVal);

            return (Result)rVal;
        }

        [HttpPost]
        [Route("v2/Naviline/Utilities/BalanceDue")]
        public Result PostBalanceDue([FromBody] FormDataCollection formBody)
        {
            // This action calls a different program, "UTC2G023", and does not check any input
            // before Execute.
            dynamic fusionService = new FusionService("UTC2G023", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // FormDataCollection.Get returns null for a missing key, so user falls back to "1".
            // The other fields are passed on as null when their key is absent.
            fusionService.AT_AT_USER = formBody.Get("user") ?? "1";
            fusionService.AT_AT_PIN_HASH = formBody.Get("pin");
            fusionService.AT_AT_ACTN = formBody.Get("action");
            fusionService.AT_AT_ORDER = formBody.Get("order");
            // The form key "uniqueID" is mapped to AT_AT_CSIDLCID as it stands, with no splitting
            // or padding.
            fusionService.AT_AT_CSIDLCID = formBody.Get("uniqueID");
            fusionService.AT_AT_SND0AMT = formBody.Get("zeroAmount");

            var rVal = fusionService.Execute();

            Global.LogInfo(classLogger, ControllerContext, rVal);

            return (Result)rVal;
        }
    }
}
