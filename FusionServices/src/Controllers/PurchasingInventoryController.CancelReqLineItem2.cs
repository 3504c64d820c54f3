/*
 * Validates a form POST carrying an action code, a requisition number and a requisition line
 * number, then hands them to a FusionService call and returns its result. All field errors are
 * gathered first, and any error ends the request before the service runs. Valid values are copied
 * onto the dynamic Fusion object, which is then executed and its result logged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Security.Claims;

using System.Web.Http.Description;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Web.Http.Controllers;
using NLog;
using System.Net.Http.Formatting;

using System.Web.Http.ValueProviders;

using System.Reflection;
using System.Web;

namespace FusionServices.Controllers
{
    public partial class PurchasingInventoryController : ApiController
    {


        [HttpPost]
        [Route("CancelReqLineItem2")]
        public Result PostCancelReqLineItem2(System.Net.Http.Formatting.FormDataCollection formData)
        {
            // Fusion is dynamic, so the i_ and io_ property names set below are not checked at
            // compile time.
            dynamic Fusion = new FusionService("PIFS005", this.Request);
            // Authorization runs before any form field is read.
            FusionService.Authorize(this.Request, System.Reflection.MethodBase.GetCurrentMethod());

            // Errors are gathered instead of returning at the first one, so a caller sees every
            // bad field in one ", "-joined message.
            List<string> RequestErrors = new List<string>();


            string action = formData.Get("action");
            // A missing field makes Get return null, and UrlDecode passes null through, so
            // IsNullOrWhiteSpace reports it as required.
            action = HttpUtility.UrlDecode(action);

            if (string.IsNullOrWhiteSpace(action))
            {
                RequestErrors.Add("action is required.");
            }
            else if (action.Length > 1)
            {
                RequestErrors.Add("action is invalid.  Must be 1 char.");
            }



            string reqNumber = formData.Get("reqNumber");
            reqNumber = HttpUtility.UrlDecode(reqNumber);

            if (string.IsNullOrWhiteSpace(reqNumber))
            {
                RequestErrors.Add("reqNumber is required.");
            }
            else if (reqNumber.Length > 30)
            {
                RequestErrors.Add("reqNumber is invalid.  Must be 30 chars or less.");
            }


            string reqLineNumber = formData.Get("reqLineNumber");
            reqLineNumber = HttpUtility.UrlDecode(reqLineNumber);

            if (string.IsNullOrWhiteSpace(reqLineNumber))
            {
                RequestErrors.Add("reqLineNumber is required.");
            }
            else
            {
                if (reqLineNumber.Length > 3)
                {
                    RequestErrors.Add("reqLineNumber is invalid.  Must be 3 chars or less.");
                }
                // Padding to width 3 runs even after a length error, but the error return below
                // keeps that value from reaching the service.
                reqLineNumber = Helpers.FillZero(reqLineNumber, 3);
            }

            if (RequestErrors.Count > 0)
            {
                // "8888" marks a validation failure, and Execute is never reached on this path.
                return FusionService.ErrorResult("8888", string.Join(", ", RequestErrors.ToArray()));
            }

            Fusion.i_action = action;
            Fusion.i_req_HASH = reqNumber;
            Fusion.io_line_HASH = reqLineNumber;


            dynamic r = Fusion.Execute();

            // The service result is logged as-is and returned unchanged.
            Global.LogInfo(classLogger, this.ControllerContext, r);

            return r;
        }

    }
}
