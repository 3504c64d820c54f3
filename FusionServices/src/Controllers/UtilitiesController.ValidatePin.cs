/*
 * Handles the ValidatePin POST by reading and checking the customer, location, validation-flag and
 * comparison fields from the form body, then handing them to a dynamic FusionService and returning
 * what it produces. The service object is created and the caller authorized before any input is
 * read. Every field check appends to one shared error list instead of stopping early, so a single
 * response can report every problem at once. Only when that list is empty are the normalized
 * values copied onto the service's AT_ members, after which Execute runs, the result is logged and
 * returned.
 */
namespace FusionServices.Controllers
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Web;
	using System.Net.Http;
	using System.Net.Http.Formatting;
	using System.Web.Http;
	using System.Reflection;
	using System.Xml.XPath;
	using System.Data.SqlClient;
	using NLog;

	public partial class UtilitiesController : ApiController
	{

		[HttpPost]
		[Route("v3/Naviline/Utilities/ValidatePin")]
		public Result PostValidatePin([FromBody]FormDataCollection formData)
		{
			// The service is built first so its AT_ members can be filled at the end, and
			// Authorize receives this method through reflection.
			dynamic service = new FusionService("UTC2G012", Request);
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			var errors = new List<string>();
			// Stays false for the whole request and is passed to GetAmount92 for the bill amount
			// and last payment amount; the previous balance passes true instead.
			var signedAmounts = false;

			// FormDataCollection.Get returns null for a missing key, so the coalesce keeps
			// UrlDecode and the whitespace checks working on a string.
			var customerNumber = formData.Get("customerNumber") ?? "";
			customerNumber = HttpUtility.UrlDecode(customerNumber);
			// A blank lowercase key falls back to the capitalized spelling, so either casing is
			// accepted; only when both are blank is the field reported as required.
			if (string.IsNullOrWhiteSpace(customerNumber))
			{
				customerNumber = formData.Get("CustomerNumber") ?? "";
				customerNumber = HttpUtility.UrlDecode(customerNumber);
			}

			if (string.IsNullOrWhiteSpace(customerNumber))
			{
				errors.Add("customerNumber is required.");
			}
			else
			{
				// The length limit is checked on the decoded text before any padding, so
				// "1234567890" fails while "123" passes.
				if (!Global.IsNumeric(customerNumber) || customerNumber.Length > 9)
				{
					errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
				}

				// This runs even after a failed check, which is harmless because any error returns
				// before the value reaches the service.
				customerNumber = Helpers.FillZero(customerNumber, 9);
			}

			var locationNumber = formData.Get("locationNumber") ?? "";
			locationNumber = HttpUtility.UrlDecode(locationNumber);
			if (string.IsNullOrWhiteSpace(locationNumber))
			{
				locationNumber = formData.Get("LocationNumber") ?? "";
				locationNumber = HttpUtility.UrlDecode(locationNumber);
			}

			if (string.IsNullOrWhiteSpace(locationNumber))
			{
				errors.Add("locationNumber is required.");
			}
			else
			{
				if (!Global.IsNumeric(locationNumber) || locationNumber.Length > 9)
				{
					errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
				}

				locationNumber = Helpers.FillZero(locationNumber, 9);
			}

			var validateBillDate = formData.Get("valBillDate") ?? "";
			validateBillDate = HttpUtility.UrlDecode(validateBillDate);
			if (string.IsNullOrWhiteSpace(validateBillDate))
			{
				validateBillDate = "";
			}
			else
			{
				// After trimming, truncating to one character and uppercasing, "y" and " n" become
				// "Y" and "N", while "X" is rejected; a blank flag stays "" and raises no error.
				validateBillDate = Helpers.Truncate(validateBillDate.Trim(), 1).ToUpper();
				if ("Y" != validateBillDate && "N" != validateBillDate)
				{
					errors.Add("valBillDate is invalid.  Must be Y/N.");
				}
			}

			var validateDueDate = formData.Get("valDueDate") ?? "";
			validateDueDate = HttpUtility.UrlDecode(validateDueDate);
			if (string.IsNullOrWhiteSpace(validateDueDate))
			{
				validateDueDate = "";
			}
			else
			{
				validateDueDate = Helpers.Truncate(validateDueDate.Trim(), 1).ToUpper();
				if ("Y" != validateDueDate && "N" != validateDueDate)
				{
					errors.Add("valDueDate is invalid.  Must be Y/N.");
				}
			}

			var validatePreviousBalance = formData.Get("valPrevBal") ?? "";
			validatePreviousBalance = HttpUtility.UrlDecode(validatePreviousBalance);
			if (string.IsNullOrWhiteSpace(validatePreviousBalance))
			{
				validatePreviousBalance = "";
			}
			else
			{
				validatePreviousBalance = Helpers.Truncate(validatePreviousBalance.Trim(), 1).ToUpper();
				if ("Y" != validatePreviousBalance && "N" != validatePreviousBalance)
				{
					errors.Add("valPrevBal is invalid.  Must be Y/N.");
				}
			}

			var validateBillAmount = formData.Get("valBillAmt") ?? "";
			validateBillAmount = HttpUtility.UrlDecode(validateBillAmount);
			if (string.IsNullOrWhiteSpace(validateBillAmount))
			{
				validateBillAmount = "";
			}
			else
			{
				validateBillAmount = Helpers.Truncate(validateBillAmount.Trim(), 1).ToUpper();
				if ("Y" != validateBillAmount && "N" != validateBillAmount)
				{
					errors.Add("valBillAmt is invalid.  Must be Y/N.");
				}
			}

			var validateCycleRoute = formData.Get("valCycleRoute") ?? "";
			validateCycleRoute = HttpUtility.UrlDecode(validateCycleRoute);
			if (string.IsNullOrWhiteSpace(validateCycleRoute))
			{
				validateCycleRoute = "";
			}
			else
			{
				validateCycleRoute = Helpers.Truncate(validateCycleRoute.Trim(), 1).ToUpper();
				if ("Y" != validateCycleRoute && "N" != validateCycleRoute)
				{
					errors.Add("valCycleRoute is invalid.  Must be Y/N.");
				}
			}

			var validateLastPaymentAmount = formData.Get("valLastPayAmt") ?? "";
			validateLastPaymentAmount = HttpUtility.UrlDecode(validateLastPaymentAmount);
			if (string.IsNullOrWhiteSpace(validateLastPaymentAmount))
			{
				validateLastPaymentAmount = "";
			}
			else
			{
				validateLastPaymentAmount = Helpers.Truncate(validateLastPaymentAmount.Trim(), 1).ToUpper();
				if ("Y" != validateLastPaymentAmount && "N" != validateLastPaymentAmount)
				{
					errors.Add("valLastPayAmt is invalid.  Must be Y/N.");
				}
			}

			var validateLastPaymentDate = formData.Get("valLastPayDate") ?? "";
			validateLastPaymentDate = HttpUtility.UrlDecode(validateLastPaymentDate);
			if (string.IsNullOrWhiteSpace(validateLastPaymentDate))
			{
				validateLastPaymentDate = "";
			}
			else
			{
				validateLastPaymentDate = Helpers.Truncate(validateLastPaymentDate.Trim(), 1).ToUpper();
				if ("Y" != validateLastPaymentDate && "N" != validateLastPaymentDate)
				{
					errors.Add("valLastPayDate is invalid.  Must be Y/N.");
				}
			}

			// Any flag left blank, "N" or invalid counts as unset here, so a request with no "Y"
			// flag gets this extra error.
			if ("Y" != validateBillDate && "Y" != validateDueDate && "Y" != validatePreviousBalance && "Y" != validateBillAmount && "Y" != validateCycleRoute && "Y" != validateLastPaymentAmount && "Y" != validateLastPaymentDate)
			{
				errors.Add("At least one validation flag must be set.");
			}

			var billDate = formData.Get("billDate") ?? "";
			billDate = HttpUtility.UrlDecode(billDate);
			// A date or amount is required only when its matching flag is "Y", but a non-blank
			// value is still checked even if its flag is not set.
			if (string.IsNullOrWhiteSpace(billDate))
			{
				if ("Y" == validateBillDate)
				{
					errors.Add("billDate is required.");
				}
			}
			else
			{
				// Dates are only checked, not reformatted, so the decoded text goes to the service
				// as sent.
				if (!Global.IsValidMMddyy(billDate))
				{
					errors.Add("billDate is invalid.  Must be date in format: MMddyy.");
				}
			}

			var dueDate = formData.Get("dueDate") ?? "";
			dueDate = HttpUtility.UrlDecode(dueDate);
			if (string.IsNullOrWhiteSpace(dueDate))
			{
				if ("Y" == validateDueDate)
				{
					errors.Add("dueDate is required.");
				}
			}
			else
			{
				if (!Global.IsValidMMddyy(dueDate))
				{
					errors.Add("dueDate is invalid.  Must be date in format: MMddyy.");
				}
			}

			var previousBalance = formData.Get("prevBal") ?? "";
			previousBalance = HttpUtility.UrlDecode(previousBalance);
			if (string.IsNullOrWhiteSpace(previousBalance))
			{
				if ("Y" == validatePreviousBalance)
				{
					errors.Add("prevBal is required.");
				}
			}
			else
			{
				if (!Global.IsAmount(previousBalance))
				{
					errors.Add("prevBal is invalid.  Must be dollar amount with 2 decimal");
				}

				// Conversion runs regardless of the IsAmount result, and the returned string
				// replaces the raw input that is later assigned to AT_PreviousBalance.
				previousBalance = Helpers.GetAmount92(previousBalance, true);
			}

			var billAmount = formData.Get("billAmt") ?? "";
			billAmount = HttpUtility.UrlDecode(billAmount);
			if (string.IsNullOrWhiteSpace(billAmount))
			{
				if ("Y" == validateBillAmount)
				{
					errors.Add("billAmt is required.");
				}
			}
			else
			{
				if (!Global.IsAmount(billAmount))
				{
					errors.Add("billAmt is invalid.  Must be dollar amount with 2 decimal");
				}

				billAmount = Helpers.GetAmount92(billAmount, signedAmounts);
			}

			var cycleRoute = formData.Get("cycleRoute") ?? "";
			cycleRoute = HttpUtility.UrlDecode(cycleRoute);
			if (string.IsNullOrWhiteSpace(cycleRoute))
			{
				if ("Y" == validateCycleRoute)
				{
					errors.Add("cycleRoute is required.");
				}
			}
			else
			{
				// Unlike the customer and location numbers, the cycle route is not passed through
				// FillZero after this check.
				if (!Global.IsNumeric(cycleRoute) || cycleRoute.Length > 4)
				{
					errors.Add("cycleRoute is invalid.  Must be numeric.  Max of 4 digits.");
				}
			}

			var lastPaymentAmount = formData.Get("lastPayAmt") ?? "";
			lastPaymentAmount = HttpUtility.UrlDecode(lastPaymentAmount);
			if (string.IsNullOrWhiteSpace(lastPaymentAmount))
			{
				if ("Y" == validateLastPaymentAmount)
				{
					errors.Add("lastPayAmt is required.");
				}
			}
			else
			{
				if (!Global.IsAmount(lastPaymentAmount))
				{
					errors.Add("lastPayAmt is invalid.  Must be dollar amount with 2 decimal");
				}

				lastPaymentAmount = Helpers.GetAmount92(lastPaymentAmount, signedAmounts);
			}

			var lastPaymentDate = formData.Get("lastPayDate") ?? "";
			lastPaymentDate = HttpUtility.UrlDecode(lastPaymentDate);
			if (string.IsNullOrWhiteSpace(lastPaymentDate))
			{
				if ("Y" == validateLastPaymentDate)
				{
					errors.Add("lastPayDate is required.");
				}
			}
			else
			{
				if (!Global.IsValidMMddyy(lastPaymentDate))
				{
					errors.Add("lastPayDate is invalid.  Must be date in format: MMddyy.");
				}
			}

			// All messages are joined with ", " into one error result under code "8888", so
			// nothing is set on the service or executed.
			if (errors.Count > 0)
			{
				return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
			}

			// The assignments to the dynamic service are bound at run time, so each AT_ name here
			// must match a member the service resolves when the call runs.
			service.AT_CustomerNumber = customerNumber;
			service.AT_LocationNumber = locationNumber;
			service.AT_ValidateBillDate = validateBillDate;
			service.AT_ValidateDueDate = validateDueDate;
			service.AT_ValidatePreviousBalance = validatePreviousBalance;
			service.AT_ValidateBillAmount = validateBillAmount;
			service.AT_ValidateCycleRoute = validateCycleRoute;
			service.AT_ValidateLastPaymentAmount = validateLastPaymentAmount;
			service.AT_ValidateLastPaymentDate = validateLastPaymentDate;
			service.AT_BillDate = billDate;
			service.AT_DueDate = dueDate;
			service.AT_PreviousBalance = previousBalance;
			service.AT_BillAmount = billAmount;
			service.AT_CycleRoute = cycleRoute;
			service.AT_LastPaymentAmount = lastPaymentAmount;
			service.AT_LastPaymentDate = lastPaymentDate;

			// Execute returns a dynamic value, which is logged through the class logger with the
			// controller context before being cast to Result.
			var result = service.Execute();

			Global.LogInfo(classLogger, this.ControllerContext, result);

			return (Result)result;
		}
	}
}
