/*
 * Four POST endpoints that cancel one requisition line or search requisitions, each following the
 * same path. An action builds a dynamic FusionService for a program name, calls
 * FusionService.Authorize with the current method, then URL-decodes and length-checks its form
 * fields. If any check fails, it returns an error result with code 8888. Otherwise it copies the
 * checked values onto the service, runs Execute (or Execute2 for SearchReqByNumber2), logs the
 * result and casts it to Result.
 */
using FusionServices;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class PurchasingInventoryController : ApiController
    {
        [HttpPost]
        [Route("CancelReqLineItem")]
        public Result PostCancelReqLineItem([FromBody] FormDataCollection formData)
        {
            dynamic service = new FusionService("PIFUS_RQ02", Request);

			// Authenticate
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

			// Errors are collected rather than returned at the first one, so a single response
			// lists every bad field.
			var validationErrors = new List<string>();

			
			// action
			var i_action = formData.Get("action");
			// The length is checked after decoding, so an encoded value such as "%41" counts as
			// one character; a missing field comes back null and is caught by IsNullOrWhiteSpace
			// below.
			i_action = System.Web.HttpUtility.UrlDecode(i_action);
			
			if (string.IsNullOrWhiteSpace(i_action))
			{
				validationErrors.Add("action is required.");
			}
			else if (i_action.Length > 1)
			{
				validationErrors.Add("action is invalid.  Must be 1 char.");
			}
			
			// reqNumber
			var i_3req_HASH = formData.Get("reqNumber");
			i_3req_HASH = System.Web.HttpUtility.UrlDecode(i_3req_HASH);
			
			if (string.IsNullOrWhiteSpace(i_3req_HASH))
			{
				validationErrors.Add("reqNumber is required.");
			}
			else if (i_3req_HASH.Length > 30)
			{
				validationErrors.Add("reqNumber is invalid.  Must be 30 chars or less.");
			}
			
			// reqLineNumber
			var i_3line_HASH = formData.Get("reqLineNumber");
			i_3line_HASH = System.Web.HttpUtility.UrlDecode(i_3line_HASH);
			
			if (string.IsNullOrWhiteSpace(i_3line_HASH))
			{
				validationErrors.Add("reqLineNumber is required.");
			}
			else 
			{
			// This check sits inside the else so that a null or blank value never reaches .Length.
			if (i_3line_HASH.Length > 3)
			{
				validationErrors.Add("reqLineNumber is invalid.  Must be 3 chars or less.");
			}
			
			// FillZero runs even when the length check above failed, but the error return below
			// stops that value from being used.
			i_3line_HASH = Helpers.FillZero(i_3line_HASH, 3); 
			}
			

            if (validationErrors.Count > 0) {
                // Messages are joined with ", ", so with two fields missing the text reads "action
                // is required., reqNumber is required.".
                return FusionService.ErrorResult("8888", string.Join(", ",validationErrors.ToArray()));
            }

            // The service is dynamic, so these property names are bound at runtime and the
            // compiler does not check them.
            service.i_action = i_action;
            service.i_3req_HASH = i_3req_HASH;
            service.i_3line_HASH = i_3line_HASH;
            
            var result = service.Execute();

            // The raw result is logged before the cast, so it is recorded even if the cast then
            // throws.
            Global.LogInfo(classLogger, ControllerContext, result);

            return (Result)result;
        }

        [HttpPost]
        [Route("SearchReqByNumber")]
        public Result PostSearchReqByNumber([FromBody] FormDataCollection formData)
        {
            dynamic service = new FusionService("PIFUS_RQ03", Request);

			// Authenticate
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

			var validationErrors = new List<string>();

			
			// action
			var i_action = formData.Get("action");
			i_action = System.Web.HttpUtility.UrlDecode(i_action);
			
			if (string.IsNullOrWhiteSpace(i_action))
			{
				validationErrors.Add("action is required.");
			}
			else if (i_action.Length > 1)
			{
				validationErrors.Add("action is invalid.  Must be 1 char.");
			}
			
			// reqNumber
			var i_3req_HASH = formData.Get("reqNumber");
			i_3req_HASH = System.Web.HttpUtility.UrlDecode(i_3req_HASH);
			
			// Here reqNumber is optional: a missing or blank value passes and is handed to the
			// service unchanged, and only a value longer than 30 characters is rejected.
			if (!string.IsNullOrWhiteSpace(i_3req_HASH) && i_3req_HASH.Length > 30)
			{
				validationErrors.Add("reqNumber is invalid.  Must be 30 chars or less.");
			}
			

            if (validationErrors.Count > 0) {
                return FusionService.ErrorResult("8888", string.Join(", ",validationErrors.ToArray()));
            }

            service.i_action = i_action;
            service.i_3req_HASH = i_3req_HASH;
            
            var result = service.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return (Result)result;
        }

        [HttpPost]
        [Route("SearchReqByNumber2")]
        public Result PostSearchReqByNumber2([FromBody] FormDataCollection formData)
        {
            // This route uses a different program, sends the number as i_reqn and takes no action
            // field.
            dynamic service = new FusionService("PIFS011", Request);

			// Authenticate
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

			var validationErrors = new List<string>();

			
			// reqNumber
			var i_reqn = formData.Get("reqNumber");
			i_reqn = System.Web.HttpUtility.UrlDecode(i_reqn);
			
			if (string.IsNullOrWhiteSpace(i_reqn))
			{
				validationErrors.Add("reqNumber is required.");
			}
			else if (i_reqn.Length > 30)
			{
				validationErrors.Add("reqNumber is invalid.  Must be 30 chars or less.");
			}
			

            if (validationErrors.Count > 0) {
                return FusionService.ErrorResult("8888", string.Join(", ",validationErrors.ToArray()));
            }

            service.i_reqn = i_reqn;
            
            // This route calls Execute2, whereas the other three routes call Execute.
            var result = service.Execute2();

            Global.LogInfo(classLogger, ControllerContext, result);

            return (Result)result;
        }

        [HttpPost]
        [Route("SearchReqByDate")]
        public Result PostSearchReqByDate([FromBody] FormDataCollection formData)
        {
            // This route uses the same program as SearchReqByNumber but sets only i_action;
            // i_3req_HASH is never assigned.
            dynamic service = new FusionService("PIFUS_RQ03", Request);

			// Authenticate
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

			var validationErrors = new List<string>();

			
			// action
			var i_action = formData.Get("action");
			i_action = System.Web.HttpUtility.UrlDecode(i_action);
			
			if (string.IsNullOrWhiteSpace(i_action))
			{
				validationErrors.Add("action is required.");
			}
			else if (i_action.Length > 1)
			{
				validationErrors.Add("action is invalid.  Must be 1 char.");
			}
			

            if (validationErrors.Count > 0) {
                return FusionService.ErrorResult("8888", string.Join(", ",validationErrors.ToArray()));
            }

            service.i_action = i_action;
            
            var result = service.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return (Result)result;
        }


    }
}
