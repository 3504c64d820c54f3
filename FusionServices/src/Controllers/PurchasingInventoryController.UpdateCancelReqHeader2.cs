using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Web.Http;
using System.Reflection;
using NLog;
using System.Net.Http.Formatting;
using System.Web;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using IBM.Data.DB2.iSeries;

namespace FusionServices.Controllers
{
	public partial class PurchasingInventoryController : ApiController
	{

		#region PostUpdateReqHeader2

		[HttpPost]
		[Route("UpdateReqHdr2")]
		public Result PostUpdateReqHeader2(FormDataCollection formData)
		{
			// Host field names on service are bound at run time, so a mistyped name is not caught by
			// the compiler.
			dynamic service = new FusionService("PIFS004", Request);
			FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			#region Loading And Validating Parameters

			var errors = new List<String>();

			//action is 1 char, defaults to U
			var action = formData.Get("action") ?? "U";
			action = HttpUtility.UrlDecode(action);
			// Only over-length values are rejected, so an empty action passes. Decoding cannot
			// yield null here because of the default.
			if (action.Length > 1)
				errors.Add("action is invalid.  Must be 1 char.");

			//reqNumber can be up to 30 chars, required
			var reqNumber = formData.Get("reqNumber");
			reqNumber = HttpUtility.UrlDecode(reqNumber);
			if (String.IsNullOrWhiteSpace(reqNumber))
				errors.Add("reqNumber is required.");
			else if (reqNumber.Length > 30)
				errors.Add("reqNumber is invalid.  Must be 30 chars or less.");

			//reqType can be any 1 char string, required
			var reqType = formData.Get("reqType");
			reqType = HttpUtility.UrlDecode(reqType);
			if (String.IsNullOrWhiteSpace(reqType))
				errors.Add("reqType is required.");
			else if (reqType.Length > 1)
				errors.Add("reqType is invalid.  Must be 1 char.");

			//reasonDesc can be any string, required
			var reasonDesc = formData.Get("reasonDesc");
			reasonDesc = HttpUtility.UrlDecode(reasonDesc);
			if (String.IsNullOrWhiteSpace(reasonDesc))
				errors.Add("reasonDesc is required.");

			//reqBy can be any string, required
			var reqBy = formData.Get("reqBy") ?? "";
			reqBy = HttpUtility.UrlDecode(reqBy);
			if (String.IsNullOrWhiteSpace(reqBy))
				errors.Add("reqBy is required.");

			//reqDate is passed through unvalidated
			var reqDate = formData.Get("reqDate");
			// reqDate may still be null here and is handed to the host as is.
			reqDate = HttpUtility.UrlDecode(reqDate);


			//vendorNumber can be any string (blank default)
			var vendorNumber = formData.Get("vendorNumber") ?? "";
			vendorNumber = HttpUtility.UrlDecode(vendorNumber);
			// Whitespace-only input is normalized to "", so a blank counts the same as an omitted
			// vendor.
			if (String.IsNullOrWhiteSpace(vendorNumber))
				vendorNumber = "";
			else if (vendorNumber.Length > 7)
				errors.Add("vendorNumber is invalid.  Max length is 7 chars.");


			//contractNumber can be any string (blank default)
			var contractNumber = formData.Get("contractNumber") ?? "";
			contractNumber = HttpUtility.UrlDecode(contractNumber);
			// Same blank normalization as vendorNumber.
			if (String.IsNullOrWhiteSpace(contractNumber))
				contractNumber = "";
			else if (contractNumber.Length > 10)
				errors.Add("contractNumber is invalid.  Max length is 10 chars.");


			//shipToCode can be any 2 char string, required
			var shipToCode = formData.Get("shipToCode");
			shipToCode = HttpUtility.UrlDecode(shipToCode);
			if (String.IsNullOrWhiteSpace(shipToCode))
				errors.Add("shipToCode is required.");
			else if (shipToCode.Length > 2)
				errors.Add("shipToCode is invalid.  Must be 2 chars.");


			//deliveryDate can be any date, validate date directly
			var deliverByDate = formData.Get("deliverByDate");
			deliverByDate = HttpUtility.UrlDecode(deliverByDate);
			if (String.IsNullOrWhiteSpace(deliverByDate))
				errors.Add("deliveryDate is required.");
			// The empty check keeps a missing date from being reported twice. A whitespace-only
			// value still gets both the "required" and the format error.
			if (! string.IsNullOrEmpty(deliverByDate) && ! Global.IsValidMMddyy(deliverByDate))
				errors.Add("deliverByDate must be a valid date in format: MMddyy");

			//fiscalYearCode can be any 1 char, required
			var fiscalYearCode = formData.Get("fiscalYearCode");
			fiscalYearCode = HttpUtility.UrlDecode(fiscalYearCode);
			if (String.IsNullOrWhiteSpace(fiscalYearCode))
				errors.Add("fiscalYearCode is required.");
			else if (fiscalYearCode.Length > 1)
				errors.Add("fiscalYearCode is invalid.  Must be 1 char.");

			// All field errors are gathered first and returned together under code 8888. Because
			// this happens before any host field is set, the host program never runs on rejected
			// input.
			if (errors.Count > 0)
				return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));

			#endregion


			service.i_action = action;
			service.io_req_HASH = reqNumber;
			service.i_reqtype = reqType;
			service.i_reason = reasonDesc;
			service.i_by = reqBy;
			service.i_date = reqDate;
			service.i_vendor = vendorNumber;
			service.i_contract = contractNumber;
			service.i_shipto = shipToCode;
			service.i_delvby = deliverByDate;
			service.i_fisyr = fiscalYearCode;

			// Host errors come back in result rather than as exceptions from this method.
			var result = service.Execute();

			// The host result is logged whether it reports success or failure.
			Global.LogInfo(classLogger, ControllerContext, result);

			return result;
		}

		#endregion

		#region PostCancelReqHeader2

		/// <summary>
		/// There is no [HttpPost] here. Web API maps this method to POST by convention because its
		/// name starts with "Post".
		/// </summary>
		[Route("CancelReqHdr2")]
		public Result PostCancelReqHeader2(FormDataCollection formData)
		{
			// This uses the same host program as the update endpoint. Only the action code, which
			// defaults to C here and U there, tells the two apart.
			dynamic service = new FusionService("PIFS004", Request);
			FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			#region Loading And Validating Parameters

			var errors = new List<String>();

			//action is 1 char, defaults to C
			var action = formData.Get("action") ?? "C";
			action = HttpUtility.UrlDecode(action);
			if (action.Length > 1)
				errors.Add("action is invalid.  Must be 1 char.");

			//reqNumber can be up to 30 chars, required
			var reqNumber = formData.Get("reqNumber");
			reqNumber = HttpUtility.UrlDecode(reqNumber);
			if (String.IsNullOrWhiteSpace(reqNumber))
				errors.Add("reqNumber is required.");
			else if (reqNumber.Length > 30)
				errors.Add("reqNumber is invalid.  Must be 30 chars or less.");

			if (errors.Count > 0)
				return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));

			#endregion


			service.i_action = action;
			service.io_req_HASH = reqNumber;

			var result = service.Execute();

			Global.LogInfo(classLogger, ControllerContext, result);

			return result;
		}

		#endregion
	}
}
