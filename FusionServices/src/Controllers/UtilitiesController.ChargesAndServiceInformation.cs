using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Reflection;


namespace FusionServices.Controllers
{
    public partial class UtilitiesController : ApiController
    {
		#region GetCurrentCharges
		/// <summary>
		/// Returns the charges on one bill for a customer and location. The bill date is in yyMMdd
		/// form.
		/// </summary>
		[HttpGet]
		[Route("v2/Naviline/Utilities/{CustomerNumber}/{locationNumber}/billing/{billDate}/charges")]
		public Result GetCurrentCharges(string customerNumber, string locationNumber, string billDate)
		{
			//create fusion request
			dynamic fr = new FusionService("UTC2G003", Request);
			//authorize the fusion method
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			var errors = new List<string>();

			//customerNumber
			var lCustomerNumber = customerNumber.Trim();
			lCustomerNumber = HttpUtility.UrlDecode(lCustomerNumber);

			if (string.IsNullOrWhiteSpace(lCustomerNumber))
				errors.Add("customerNumber is required.");
			else
			{
				// The length is checked before padding, so more than 9 digits is rejected rather
				// than cut. Padding still runs when the value is invalid, but the error return
				// below stops it from being used.
				if (!Global.IsNumeric(lCustomerNumber) || lCustomerNumber.Length > 9)
					errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");

				//pad with leading zeros
				lCustomerNumber = Helpers.FillZero(lCustomerNumber, 9);
			}

			//locationNumber
			var lLocationNumber = locationNumber;
			lLocationNumber = HttpUtility.UrlDecode(lLocationNumber);

			if (string.IsNullOrWhiteSpace(lLocationNumber))
				errors.Add("locationNumber is required.");
			else
			{
				// The length is checked before padding, so more than 9 digits is rejected. For
				// example, 12345 is padded toward 000012345.
				if (!Global.IsNumeric(lLocationNumber) || lLocationNumber.Length > 9)
					errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");

				//pad with leading zeros
				lLocationNumber = Helpers.FillZero(lLocationNumber, 9);
			}

			//billDate
			var lBillDate = billDate;
			lBillDate = HttpUtility.UrlDecode(lBillDate);

			// Only the yyMMdd shape is checked here. A blank date is reported as required rather
			// than invalid.
			if (string.IsNullOrWhiteSpace(lBillDate))
				errors.Add("billDate is required.");
			else if (!Global.IsValidyyMMdd(lBillDate))
				errors.Add("billDate is invalid.  Must be yyMMdd format.");


			// All field errors are gathered first and returned together as one "8888" result,
			// joined with ", ". Returning here means Execute never runs with an invalid value.
			if (errors.Count > 0)
				return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));


			//pass variables to new class fields
			fr.CustomerNumber = lCustomerNumber;
			// fr is dynamic, so these property names are resolved only at run time. A misspelt
			// name compiles but fails when the request runs.
			fr.LocationNumber = lLocationNumber;
			fr.BillDate = lBillDate;
			//open connection, call stored proc, get results if any
			var list = fr.Execute();

			//write message to log
			Global.LogInfo(classLogger, ControllerContext, list);
			//return object to the service
			return list;
		}
		
		#endregion
		
		#region GetSummaryCharges
		
		/// <summary>
		/// Returns the summary charges on one bill for a customer and location. Validation matches
		/// GetCurrentCharges.
		/// </summary>
		[HttpGet]
		[Route("v2/Naviline/Utilities/{CustomerNumber}/{LocationNumber}/billing/{BillDate}/summarycharges")]
		public Result GetSummaryCharges(string customerNumber, string locationNumber, string billDate)
		{
			//create fusion request
			dynamic fr = new FusionService("UTC2G004", Request);
			//authorize the fusion method
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			var errors = new List<string>();

			//customerNumber
			var lCustomerNumber = customerNumber.Trim();
			lCustomerNumber = HttpUtility.UrlDecode(lCustomerNumber);

			if (string.IsNullOrWhiteSpace(lCustomerNumber))
				errors.Add("customerNumber is required.");
			else
			{
				if (!Global.IsNumeric(lCustomerNumber) || lCustomerNumber.Length > 9)
					errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");

				//pad with leading zeros
				lCustomerNumber = Helpers.FillZero(lCustomerNumber, 9);
			}

			//locationNumber
			var lLocationNumber = locationNumber;
			lLocationNumber = HttpUtility.UrlDecode(lLocationNumber);

			if (string.IsNullOrWhiteSpace(lLocationNumber))
				errors.Add("locationNumber is required.");
			else
			{
				if (!Global.IsNumeric(lLocationNumber) || lLocationNumber.Length > 9)
					errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");

				//pad with leading zeros
				lLocationNumber = Helpers.FillZero(lLocationNumber, 9);
			}

			//billDate
			var lBillDate = billDate;
			lBillDate = HttpUtility.UrlDecode(lBillDate);

			if (string.IsNullOrWhiteSpace(lBillDate))
				errors.Add("billDate is required.");
			else if (!Global.IsValidyyMMdd(lBillDate))
				errors.Add("billDate is invalid.  Must be yyMMdd format.");


			// All field errors are gathered first and returned together as one "8888" result.
			// Returning here means Execute never runs with an invalid value.
			if (errors.Count > 0)
				return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));


			//pass variables to new class fields
			fr.CustomerNumber = lCustomerNumber;
			fr.LocationNumber = lLocationNumber;
			fr.BillDate = lBillDate;
			//open connection, call stored proc, get results if any
			var list = fr.Execute();

			//write message to log
			Global.LogInfo(classLogger, ControllerContext, list);
			//return object to the service
			return list;
		}
		
		#endregion
		
		#region GetServiceInformation
		
		/// <summary>
		/// Returns service details for all services, with no service code given.
		/// </summary>
		[HttpGet]
		[Route("v2/Naviline/Utilities/{CustomerNumber}/{LocationNumber}/service")]
		public Result GetServiceInformation(string customerNumber, string locationNumber)
		{
			// This overload delegates with an empty service code, which the three-argument
			// overload keeps as "".
			return GetServiceInformation(customerNumber, locationNumber, "");
		}


		/// <summary>
		/// Call the stored procedure and return results
		/// </summary>
		/// <returns>HTTP Response</returns>
		[HttpGet]
		[Route("v2/Naviline/Utilities/{CustomerNumber}/{locationNumber}/service/{serviceCode}")]
		public Result GetServiceInformation(string customerNumber, string locationNumber, string serviceCode)
		{
			//create fusion request
			dynamic fr = new FusionService("UTC2G005", Request);
			//authorize the fusion method
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			var errors = new List<string>();

			//customerNumber
			var lCustomerNumber = customerNumber.Trim();
			lCustomerNumber = HttpUtility.UrlDecode(lCustomerNumber);

			if (string.IsNullOrWhiteSpace(lCustomerNumber))
				errors.Add("customerNumber is required.");
			else
			{
				if (!Global.IsNumeric(lCustomerNumber) || lCustomerNumber.Length > 9)
					errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");

				//pad with leading zeros
				lCustomerNumber = Helpers.FillZero(lCustomerNumber, 9);
			}

			//locationNumber
			var lLocationNumber = locationNumber;
			lLocationNumber = HttpUtility.UrlDecode(lLocationNumber);

			if (string.IsNullOrWhiteSpace(lLocationNumber))
				errors.Add("locationNumber is required.");
			else
			{
				if (!Global.IsNumeric(lLocationNumber) || lLocationNumber.Length > 9)
					errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");

				//pad with leading zeros
				lLocationNumber = Helpers.FillZero(lLocationNumber, 9);
			}

			//serviceCode
			var lServiceCode = serviceCode;
			lServiceCode = HttpUtility.UrlDecode(lServiceCode);

			// The service code is optional. Blank or whitespace becomes "", which is not an error.
			if (string.IsNullOrWhiteSpace(lServiceCode))
				lServiceCode = "";
			else
			{
				// The length is measured after URL decoding, so an encoded character counts as
				// one.
				if (lServiceCode.Length > 2)
					errors.Add("serviceCode is invalid.  Max length is 2 char.");

				// The code is upper-cased so "ab" and "AB" reach the back end as the same value.
				lServiceCode = lServiceCode.ToUpper();
			}


			// All field errors are gathered first and returned together as one "8888" result.
			// Returning here means Execute never runs with an invalid value.
			if (errors.Count > 0)
				return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));


			//pass variables to new class fields
			fr.CustomerNumber = lCustomerNumber;
			fr.LocationNumber = lLocationNumber;
			// The property is named Service, not ServiceCode, and it is resolved at run time.
			fr.Service = lServiceCode;
			//open connection, call stored proc, get results if any
			var list = fr.Execute();

			//write message to log
			Global.LogInfo(classLogger, ControllerContext, list);
			//return object to the service
			return list;
		}
		
		#endregion
	}
}
