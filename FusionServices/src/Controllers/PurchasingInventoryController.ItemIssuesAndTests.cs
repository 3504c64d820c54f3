/*
 * Exposes three POST endpoints on the purchasing inventory controller, and each one follows the
 * same order: build a dynamic FusionService from a service code and the request, call Authorize,
 * copy form values onto the service as properties, execute, log the result and return it. Only
 * RetrieveItemIssuesInformation checks its inputs before executing.
 */
using NLog;
using System.Collections.Generic;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;

namespace FusionServices.Controllers
{
    public partial class PurchasingInventoryController : ApiController
    {

        [HttpPost]
        [Route("RetrieveItemIssuesInformation")]
        public Result PostRetrieveItemIssuesInformation(FormDataCollection formData)
        {
            // The object is dynamic, so property names such as I_WOID are resolved at runtime and
            // are not checked when compiling.
            dynamic fusionService = new FusionService("PIFS016",Request);

            FusionService.Authorize(Request,MethodBase.GetCurrentMethod());

            //Validate Local Params (FormData)
            List<string> paramErrors = new List<string>();

            // A missing key becomes "" so UrlDecode and the checks never get null. The length
            // check runs on the decoded text: "12%2034" becomes "12 34", which is 5 chars.
            string workOrderNumber = formData.Get("workOrderNumber") ?? "";
            workOrderNumber = HttpUtility.UrlDecode(workOrderNumber);
            if (string.IsNullOrWhiteSpace(workOrderNumber)) { paramErrors.Add("workOrderNumber is required."); }
            else if (workOrderNumber.Length > 9) { paramErrors.Add("workOrderNumber is invalid.  Max length is 9 chars."); }

            string workOrderJobNumber = formData.Get("workOrderJobNumber") ?? "";
            workOrderJobNumber = HttpUtility.UrlDecode(workOrderJobNumber);
            // The job number is optional, so an empty or whitespace value passes unchanged.
            if (!string.IsNullOrWhiteSpace(workOrderJobNumber) && workOrderJobNumber.Length > 3) { paramErrors.Add("workOrderJobNumber is invalid.  Max length is 3 chars."); }

            // All errors are joined with ", " into one result with code "8888", and the service is
            // not executed.
            if (paramErrors.Count > 0) { return FusionService.ErrorResult("8888", string.Join(", ", paramErrors.ToArray())); }

            //Set Service Params
            fusionService.I_WOID = workOrderNumber;
            fusionService.I_WOJN = workOrderJobNumber;

            //Execute
            var svcResult = fusionService.Execute();

            //Log Exit
            Global.LogInfo(classLogger, ControllerContext, svcResult);

            return svcResult;
        }

        [HttpPost]
        [Route("TestMultiple")]
        public Result PostTestMultiple(FormDataCollection formData)
        {
            dynamic fusionService = new FusionService("PIFS_TEST",Request);

            FusionService.Authorize(Request,MethodBase.GetCurrentMethod());

            //Set Service Params
            fusionService.i_po_HASH = formData.Get("poNumber");

            //Execute
            var svcResult = fusionService.Execute2();

            //Log Exit
            Global.LogInfo(classLogger, ControllerContext, svcResult);

            return svcResult;
        }

        [HttpPost]
        [Route("TestNaming")]
        public Result PostTestNaming(FormDataCollection formData)
        {
            dynamic fusionService = new FusionService("PIFS008XX", Request);

            FusionService.Authorize(Request,MethodBase.GetCurrentMethod());

            // A missing vendorNumber becomes "", unlike poNumber in TestMultiple.
            var vendorNumber = formData.Get("vendorNumber") ?? "";

            //Set Service Params
            fusionService.i_povn = vendorNumber;

            //Execute
            var svcResult = fusionService.Execute();

            //Log Exit
            Global.LogInfo(classLogger, ControllerContext, svcResult);

            return svcResult;
        }
    }
}
