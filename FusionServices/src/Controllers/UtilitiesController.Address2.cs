/*
 * An HTTP GET endpoint that URL-decodes the customer and location numbers from the route and
 * checks that each is numeric and at most nine characters long. It pads each value to nine
 * characters with Helpers.FillZero and sets them on a dynamic FusionService before executing it.
 * The result is logged and returned. All validation failures are gathered first and returned
 * together, and in that case the service is not executed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class UtilitiesController : ApiController
    {
        [HttpGet]
        [Route("v3/Naviline/Utilities/address2/{customerNumber}/{locationNumber}")]
        public Result GetUtilitiesAddress2(string customerNumber, string locationNumber)
        {
            dynamic service = new FusionService("UTC2G010", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            var errors = new List<string>();

            var customerNumberParam = customerNumber.Trim();
            customerNumberParam = HttpUtility.UrlDecode(customerNumberParam);

            if (string.IsNullOrWhiteSpace(customerNumberParam))
            {
                errors.Add("customerNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(customerNumberParam) || customerNumberParam.Length > 9)
                {
                    errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                // Padding runs even after a failed check, but the error check below keeps such
                // values from reaching the service.
                customerNumberParam = Helpers.FillZero(customerNumberParam, 9);
            }

            var locationNumberParam = locationNumber;
            locationNumberParam = HttpUtility.UrlDecode(locationNumberParam);

            if (string.IsNullOrWhiteSpace(locationNumberParam))
            {
                errors.Add("locationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(locationNumberParam) || locationNumberParam.Length > 9)
                {
                    errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                locationNumberParam = Helpers.FillZero(locationNumberParam, 9);
            }

            // Both messages are joined with ", ", so a request with two bad numbers gets one
            // "8888" result that lists both problems.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // These members are bound at runtime on the dynamic service, so they must be set
            // before Execute runs.
            service.XXCSID = customerNumberParam;
            service.XXLCID = locationNumberParam;

            var result = service.Execute();

            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }
    }
}
