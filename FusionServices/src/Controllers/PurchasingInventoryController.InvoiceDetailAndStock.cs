using IBM.Data.DB2.iSeries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Net.Http.Formatting;
using NLog;
using System.Reflection;
namespace FusionServices.Controllers
{
	public partial class PurchasingInventoryController : ApiController
	{
	//LastInvoiceReceivedDetail
		[HttpPost]
		[Route("InvoiceDetail")]
		public Result PostInvoiceDetail(FormDataCollection formData)
		{
			// The service is dynamic, so the AT_AT_* and ZZINVC members set below are resolved
			// only at run time; a misspelt name compiles and fails only when the request runs.
			dynamic service = new FusionService("GMC2G002F", Request);
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			//Validate paramater requirements
			//Create List to hold error messages
			List<String> paramErrors = new List<String>();
			//Clean Parameters
			//Leading Zeros
			//Vendor Number
			string vendorNumber = formData.Get("vendorNumber");
			vendorNumber = HttpUtility.UrlDecode(vendorNumber);
			//checks
			if (String.IsNullOrWhiteSpace(vendorNumber))
			{
				paramErrors.Add("vendorNumber is required.");
			}
			else
			{
				// Padding below still runs when this check fails, but the error already added
				// stops the call, so the padded value is never sent.
				if (!Global.IsNumeric(vendorNumber) || vendorNumber.Length > 7)
				{
					paramErrors.Add("vendorNumber is invalid.  Must be numeric.  Max of 7 digits.");
				}
				//pad Left Zero;
				vendorNumber = Helpers.FillZero(vendorNumber, 7);
			}
			//invoice
			string invoice = formData.Get("invoice") ?? ""; //supporting both invoice and zzinvc parameter for bad call
			invoice = HttpUtility.UrlDecode(invoice);
			//checks
			if (String.IsNullOrWhiteSpace(invoice))
			{
				//Look for the zzinvc parameter.  (Not checking for if invoice is null or empty because it should never be entered when passing zzinvc in the call)
				invoice = formData.Get("zzinvc") ?? "";
				// The fallback zzinvc value is not URL-decoded and has no 15-character length
				// check, unlike invoice.
				if (String.IsNullOrWhiteSpace(invoice))
				{
					paramErrors.Add("invoice is required.");
				}
				//Now that we know we have data to work with...
				//Convert to Upper Case
				//PERFORMANCE NOTE:  because invoice is a string, we are creating a new string here which we then assign back to the same invoice variable.
				invoice = invoice.ToUpper();
			}
			else
			{//invoice number was provided correctly
				//checks
				if (invoice.Length > 15) //Magic number... invoice max length
				{
					paramErrors.Add("invoice is invalid.  Max of 15 char.");
				}
				//Convert to Upper Case
				//PERFORMANCE NOTE:  because invoice is a string, we are creating a new string here which we then assign back to the same invoice variable.
				invoice = invoice.ToUpper();
			}
			//nothing to pad left zero
			//batch
			string batch = formData.Get("batch") ?? "";
			batch = HttpUtility.UrlDecode(batch);
			//checks
			if (String.IsNullOrWhiteSpace(batch))
			{
				paramErrors.Add("batch is required.");
			}
			else
			{
				// Same pattern as vendorNumber: numeric, at most 5 digits, then left-padded, so
				// "42" becomes "00042".
				if (!Global.IsNumeric(batch) || batch.Length > 5)
				{
					paramErrors.Add("batch is invalid.  Must be numeric.  Max of 5 digits.");
				}
				//pad Left Zero;
				batch = Helpers.FillZero(batch, 5);
			}

			//transNumber
			string transNumber = formData.Get("transNumber") ?? "";
			transNumber = HttpUtility.UrlDecode(transNumber);
			//checks
			if (String.IsNullOrWhiteSpace(transNumber)) {
				paramErrors.Add("transNumber is required.");
			}
			else
			{
				if (!Global.IsNumeric(transNumber) || transNumber.Length > 7)
				{
					paramErrors.Add("transNumber is invalid.  Must be numeric.  Max of 7 digits.");
				}
				//pad Left Zero;
				transNumber = Helpers.FillZero(transNumber, 7);
			}

			//apYear
			string apYear = formData.Get("apYear") ?? "";
			apYear = HttpUtility.UrlDecode(apYear);
			//checks
			if (String.IsNullOrWhiteSpace(apYear))
			{
				paramErrors.Add("apYear is required.");
			}
			else if (!Global.IsNumeric(apYear) || apYear.Length != 4)
			{
				paramErrors.Add("apYear is invalid.  Must be numeric.  Must be 4 digits.");
			}
			//nothing to pad left zero

			//apMonth
			string apMonth = formData.Get("apMonth") ?? "";
			apMonth = HttpUtility.UrlDecode(apMonth);
			//checks
			if (String.IsNullOrWhiteSpace(apMonth)) {
				paramErrors.Add("apMonth is required.");
			}
			else
			{
				if (!Global.IsNumeric(apMonth) || apMonth.Length > 2)
				{
					paramErrors.Add("apMonth is invalid.  Must be numeric.  Max of 2 digits.");
				}
				//pad Left Zero;
				apMonth = Helpers.FillZero(apMonth, 2);
			}
				
			if (paramErrors.Count > 0)
			{
				// All field errors are gathered first so one response lists every problem, joined
				// by ", "; nothing is sent to the back-end program while any remain.
				return FusionService.ErrorResult("8888", String.Join(", ", paramErrors.ToArray()));
			}
			//End validation

			service.AT_AT_VNBR = vendorNumber;
			service.ZZINVC = invoice;
			service.AT_AT_BTCH = batch; 
			service.AT_AT_TRNO = transNumber;
			service.AT_AT_APYR = apYear;
			service.AT_AT_APMO = apMonth;
			
			dynamic response = service.Execute();

			// The response is logged before it is returned, whether or not the back-end call
			// succeeded.
			Global.LogInfo(typeof(Global), classLogger, ControllerContext, response);
			return response;
		}

		//StockInformation
		[HttpPost]
		[Route("StockInformation")]
		public Result PostStockInformation(FormDataCollection formData)
		{
			dynamic service = new FusionService("PIAPIF012", Request);

			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			//Validate paramater requirements
			//Create List to hold error messages
			List<String> paramErrors = new List<String>();
			//Clean Parameters
			//Leading Zeros

			//stockNumber
			string stockNumber = formData.Get("stockNumber");
			stockNumber = HttpUtility.UrlDecode(stockNumber);
			//checks
			if (String.IsNullOrWhiteSpace(stockNumber))
			{
				paramErrors.Add("stockNumber is required.");
			}
			else if (stockNumber.Length != 11)
			{
				paramErrors.Add("stockNumber is invalid.  Must be 11 chars.");
			}

			//costCode
			string costCode = formData.Get("costCode");
			costCode = HttpUtility.UrlDecode(costCode);
			//checks
			if (String.IsNullOrWhiteSpace(costCode))
			{
				paramErrors.Add("costCode is required.");
			}
			else if (costCode.Length > 2)
			{
				paramErrors.Add("costCode is invalid.  Must be 2 chars.");
			}

			//returnValue
			string returnValue = formData.Get("returnValue") ?? "";
			returnValue = HttpUtility.UrlDecode(returnValue);
			//checks
			if (String.IsNullOrWhiteSpace(returnValue))
			{
				// Blank or whitespace input is treated as not supplied and sent as an empty string
				// rather than rejected.
				returnValue = ""; 
			}
			//checks
			else if (returnValue.Length > 1) //should have max length of 1... 'Y' or 'N'
			{
				paramErrors.Add("returnValue is invalid.  Max length is 1 char.");
			}

			if (paramErrors.Count > 0)
			{
				return FusionService.ErrorResult("8888", String.Join(", ", paramErrors.ToArray()));
			}
			//End validation

			service.STKNBR = stockNumber;
			service.COSTCD = costCode;
			// Any single character is accepted here; only the length is checked.
			service.RTN = returnValue;
			
			dynamic response = service.Execute();

			Global.LogInfo(typeof(Global), classLogger, ControllerContext, response);
			return response;
		}

	}
}
