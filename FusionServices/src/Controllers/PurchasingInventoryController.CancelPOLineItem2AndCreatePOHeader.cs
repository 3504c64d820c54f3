/*
 * Two POST endpoints read URL-encoded form fields, decode them and validate each one, collecting
 * every problem rather than stopping at the first. If any check fails, they return one "8888"
 * error result that joins all the messages. Otherwise they copy the values onto a dynamic
 * FusionService proxy named for the endpoint, call Execute, log the result with the class logger
 * and controller context, and return it cast to Result. Each endpoint creates its proxy and calls
 * Authorize before it touches the form.
 */
using System;
using System.Net.Http.Formatting;
using System.Web.Http;
using System.Web;
using System.Collections.Generic;
using System.Reflection;

namespace FusionServices.Controllers
{
	///<summary>
	///Manage  PO and Inventory.
	///</summary>
	public partial class PurchasingInventoryController : ApiController
	{
		/// <summary>
		/// v3/Naviline/ProductInventory/CancelPOLineItem2
		/// </summary>
		[HttpPost]
		[Route("CancelPOLineItem2")]
		public Result PostCancelPOLineItem2(FormDataCollection formData)
		{
			// The proxy is dynamic, so the compiler does not check assignments such as i_action or
			// io_line_HASH below; a misspelled name only shows up at run time.
			dynamic proxy = new FusionService("PIFS007", Request);
			// ensure user has rights to specified applications
			FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			List<string> validationErrors = new List<string>();

			// An absent action defaults to "C", so the required check only fails when the field is
			// sent blank or as whitespace. CreatePOHdr has no such default.
			String action = formData.Get("action") ?? "C";
			action = HttpUtility.UrlDecode(action);
			if (string.IsNullOrWhiteSpace(action))
			{
				validationErrors.Add("action is required.");
			}
			else if (action.Length > 1)
			{
				validationErrors.Add("action is invalid.  Must be 1 char.");
			}

			String poNumber = formData.Get("poNumber");
			poNumber = HttpUtility.UrlDecode(poNumber);
			if (string.IsNullOrWhiteSpace(poNumber))
			{
				validationErrors.Add("poNumber is required.");
			} else {
				if (poNumber.Length > 6)
				{
					validationErrors.Add("poNumber is invalid.  Must be 6 chars or less.");
				}
				// Padding also runs when the length check above has already failed. The padded
				// value is never used in that case, because the method returns the error result
				// before the proxy is filled.
				poNumber = Helpers.FillZero(poNumber, 6);
			}

			String poLineNumber = formData.Get("poLineNumber");
			poLineNumber = HttpUtility.UrlDecode(poLineNumber);
			if (string.IsNullOrWhiteSpace(poLineNumber))
			{
				validationErrors.Add("poLineNumber is required.");
			} else {
				if (poLineNumber.Length > 3)
				{
					validationErrors.Add("poLineNumber is invalid.  Must be 3 chars or less.");
				}
				poLineNumber = Helpers.FillZero(poLineNumber, 3);
			}

			// Messages are joined with ", ". For example, a missing poNumber together with line
			// number "1234" yields "poNumber is required., poLineNumber is invalid.  Must be 3
			// chars or less.".
			if (validationErrors.Count > 0)
    		return FusionService.ErrorResult("8888", String.Join(", ", validationErrors.ToArray()));

			proxy.i_action = action;
			proxy.i_ponbr = poNumber;
			proxy.io_line_HASH = poLineNumber;
			var result = proxy.Execute();
			Global.LogInfo(PurchasingInventoryController.classLogger, this.ControllerContext, result);

			return (Result)result;
		}

		/// <summary>
		/// v3/Naviline/ProductInventory/CreatePOHdr
		/// </summary>
		[HttpPost]
		[Route("CreatePOHdr")]
		public Result PostCreatePOHeader(FormDataCollection formData)
		{
			dynamic proxy = new FusionService("PIFUS_PO02", Request);
			// ensure user has rights to specified applications
			FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			List<string> validationErrors = new List<string>();

			// Unlike the cancel endpoint, action has no default here, so leaving it out is a
			// validation error.
			String action = formData.Get("action");
			action = HttpUtility.UrlDecode(action);
			if (string.IsNullOrWhiteSpace(action))
			{
				validationErrors.Add("action is required.");
			}
			else if (action.Length > 1)
			{
				validationErrors.Add("action is invalid.  Must be 1 char.");
			}

			String poType = formData.Get("poType");
			poType = HttpUtility.UrlDecode(poType);
			if (string.IsNullOrWhiteSpace(poType))
			{
				validationErrors.Add("poType is required.");
			}
			else if (poType.Length > 1)
			{
				validationErrors.Add("poType is invalid.  Must be 1 char.");
			}

			String buyerCode = formData.Get("buyerCode");
			buyerCode = HttpUtility.UrlDecode(buyerCode);
			if (string.IsNullOrWhiteSpace(buyerCode))
			{
				validationErrors.Add("buyerCode is required.");
			}

			// poDate is neither required nor checked, and it goes to the proxy exactly as decoded.
			String poDate = formData.Get("poDate");
			poDate = HttpUtility.UrlDecode(poDate);

			String vendorNumber = formData.Get("vendorNumber");
			vendorNumber = HttpUtility.UrlDecode(vendorNumber);
			if (string.IsNullOrWhiteSpace(vendorNumber))
			{
				validationErrors.Add("Vendor Number is required.");
			} else if (vendorNumber.Length > 7) {
				validationErrors.Add("vendorNumber is invalid.  Max length is 7 chars.");
			}

			// Together with the whitespace branch below, this ensures the proxy always receives a
			// non-null contractNumber, using "" when nothing usable was sent.
			String contractNumber = formData.Get("contractNumber") ?? "";
			contractNumber = HttpUtility.UrlDecode(contractNumber);
			if (string.IsNullOrWhiteSpace(contractNumber))
			{
				contractNumber = "";
			}
			else if (contractNumber.Length > 10)
			{
				validationErrors.Add("contractNumber is invalid.  Max length is 10 chars.");
			}

			String shipToCode = formData.Get("shipToCode");
			shipToCode = HttpUtility.UrlDecode(shipToCode);
			if (string.IsNullOrWhiteSpace(shipToCode))
			{
				validationErrors.Add("shipToCode is required.");
			}
			else if (shipToCode.Length > 2)
			{
				validationErrors.Add("shipToCode is invalid.  Must be 2 chars.");
			}

			// "000000" only replaces a missing field. A field that is present but blank passes
			// through unchanged, because it is not validated.
			String deliverByDate = formData.Get("deliverByDate") ?? "000000";
			deliverByDate = HttpUtility.UrlDecode(deliverByDate);

			String invoiceToCode = formData.Get("invoiceToCode");
			invoiceToCode = HttpUtility.UrlDecode(invoiceToCode);
			// invoiceToCode and freightAmount are optional; their length is checked only when a
			// non-blank value is supplied.
			if (!string.IsNullOrWhiteSpace(invoiceToCode) && invoiceToCode.Length > 2)
			{
				validationErrors.Add("invoiceToCode is invalid.  Must be 2 char.");
			}

			String freightAmount = formData.Get("freightAmount");
			freightAmount = HttpUtility.UrlDecode(freightAmount);
			if (!string.IsNullOrWhiteSpace(freightAmount) && freightAmount.Length > 9)
			{
				validationErrors.Add("freightAmount is invalid.  Must be 9 chars or less.");
			}
			if (validationErrors.Count > 0) return FusionService.ErrorResult("8888", String.Join(", ", validationErrors.ToArray()));

			proxy.i_action = action;
			// No PO number is read from the form; the proxy is given an empty one.
			proxy.io_ponbr = "";
			proxy.i_type = poType;
			proxy.i_buyer = buyerCode;
			proxy.i_podate = poDate;
			proxy.i_vendor = vendorNumber;
			proxy.i_contract = contractNumber;
			proxy.i_shipto = shipToCode;
			proxy.i_delvby = deliverByDate;
			proxy.i_invto = invoiceToCode;
			proxy.i_freight = freightAmount;
			var result = proxy.Execute();
			Global.LogInfo(PurchasingInventoryController.classLogger, this.ControllerContext, result);
			// Execute returns a dynamic value, so this cast is checked at run time, not at compile
			// time.
			return (Result)result;
		}
	}
}
