/*
 * Two POST endpoints check caller input, bring it to fixed-width values and pass it to a dynamic
 * FusionService backend. PostPayment reads many fields from a form body, filling defaults for
 * optional ones, while PostUtilitiesAccountDelinquency checks two route values. Each method
 * creates its service and calls Authorize before reading any input. It then collects every
 * validation message into one list. If any message exists, it returns a single "8888" error result
 * without calling Execute. Otherwise it assigns the values to the service, executes it, logs the
 * result and casts it to Result.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using System.Web.Http.Results;
using System;
using System.Reflection;
using System.Globalization;

namespace FusionServices.Controllers
{
	/// <summary>
	/// API controller
	/// </summary>
	public partial class UtilitiesController : ApiController
	{
		/// <summary>
		/// Receives payment for a utilities account location
		/// </summary>
		/// <remarks>set customerNumber to the appropriate bill-to number</remarks>
		/// <param name="formData">Parameters</param>
		/// <returns></returns>
		[HttpPost]
		[Route("v2/Naviline/Utilities/Payment")]
		public Result PostPayment([FromBody]FormDataCollection formData)
		{
			// The service is typed dynamic, so the property names assigned below are resolved only
			// at runtime; a misspelled name compiles but fails when the request runs.
			dynamic napService = new FusionService("UTAPI089D", this.Request);
			FusionService.Authorize(this.Request, MethodInfo.GetCurrentMethod());

			List<string> errors = new List<string>();

			// The camelCase key is read first, and the PascalCase key only when the first is
			// blank. The ?? "" keeps a missing key from reaching UrlDecode as null.
			string customerNumber = formData.Get("customerNumber") ?? "";
			customerNumber = HttpUtility.UrlDecode(customerNumber);
			if (string.IsNullOrWhiteSpace(customerNumber))
			{
				customerNumber = formData.Get("CustomerNumber") ?? "";
				customerNumber = HttpUtility.UrlDecode(customerNumber);
				if (string.IsNullOrWhiteSpace(customerNumber))
				{
					errors.Add("customerNumber is required.");
				}
			}
			if (!string.IsNullOrWhiteSpace(customerNumber))
			{
				// Length is checked on the decoded input before padding, so a ten-digit value is
				// rejected rather than silently fitted to width 9.
				if (!Global.IsNumeric(customerNumber) || customerNumber.Length > 9)
				{
					errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
				}
				customerNumber = Helpers.FillZero(customerNumber, 9);
			}

			string locationNumber = formData.Get("locationNumber") ?? "";
			locationNumber = HttpUtility.UrlDecode(locationNumber);
			if (string.IsNullOrWhiteSpace(locationNumber))
			{
				locationNumber = formData.Get("LocationNumber") ?? "";
				locationNumber = HttpUtility.UrlDecode(locationNumber);
				if (string.IsNullOrWhiteSpace(locationNumber))
				{
					errors.Add("locationNumber is required.");
				}
			}
			if (!string.IsNullOrWhiteSpace(locationNumber))
			{
				if (!Global.IsNumeric(locationNumber) || locationNumber.Length > 9)
				{
					errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
				}
				locationNumber = Helpers.FillZero(locationNumber, 9);
			}

			string amount = formData.Get("amount") ?? "";
			amount = HttpUtility.UrlDecode(amount);
			if (string.IsNullOrWhiteSpace(amount))
			{
				amount = formData.Get("Amount") ?? "";
				amount = HttpUtility.UrlDecode(amount);
			}
			if (string.IsNullOrWhiteSpace(amount))
			{
				// A missing amount becomes "000" and passes through the same GetAmount112
				// formatting as a supplied amount, so the backend always gets the same layout.
				amount = "000";
				amount = Helpers.GetAmount112(amount);
			}
			else
			{
				decimal parsedAmount;
				// AllowDecimalPoint alone rejects signs, thousands separators and surrounding
				// spaces. Invariant culture makes "." the only decimal separator whatever the
				// server culture is. For example, "12.50" passes, while "-5", "1,000" and "12,50"
				// each add an error.
				if (amount.Length > 13 || !decimal.TryParse(amount, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out parsedAmount))
				{
					errors.Add("Amount is invalid.  Must be numeric.  Max length is 13 char.");
				}
				else
				{
					amount = Helpers.GetAmount112(amount);
				}
			}			

			string paymentDate = formData.Get("paymentDate") ?? "";
			paymentDate = HttpUtility.UrlDecode(paymentDate);
			if (string.IsNullOrWhiteSpace(paymentDate))
			{
				paymentDate = formData.Get("PaymentDate") ?? "";
				paymentDate = HttpUtility.UrlDecode(paymentDate);
			}
			// This check uses IsNullOrEmpty, so a whitespace-only value is not defaulted. It goes
			// to IsValidMMddyyyy instead. A missing date becomes the server's local date as eight
			// digits, with the month first.
			if (string.IsNullOrEmpty(paymentDate))
			{
				paymentDate = System.DateTime.Now.ToString("MMddyyyy");
			}
			else if (!Global.IsValidMMddyyyy(paymentDate))
			{
				errors.Add("paymentDate is invalid.  Must be valid date in format: MMddyyyy.");
			}

			string paymentTime = formData.Get("paymentTime") ?? "";
			paymentTime = HttpUtility.UrlDecode(paymentTime);
			if (string.IsNullOrWhiteSpace(paymentTime))
			{
				paymentTime = formData.Get("PaymentTime") ?? "";
				paymentTime = HttpUtility.UrlDecode(paymentTime);
			}
			if (string.IsNullOrEmpty(paymentTime))
			{
				// The default is the server's local time on a 24-hour clock, as six digits.
				paymentTime = System.DateTime.Now.ToString("HHmmss");
			}
			else if (!Global.IsValidHHmmss(paymentTime))
			{
				errors.Add("paymentTime is invalid.  Must be valid time in format: HHmmss.");
			}

			string paymentType = formData.Get("paymentType") ?? "";
			paymentType = HttpUtility.UrlDecode(paymentType);
			if (string.IsNullOrWhiteSpace(paymentType))
			{
				paymentType = formData.Get("PaymentType") ?? "";
				paymentType = HttpUtility.UrlDecode(paymentType);
			}
			if (string.IsNullOrWhiteSpace(paymentType))
			{
				// "CX" is used when no type is given. A supplied type is length-checked and then
				// upper-cased, so "cx" reaches the backend as "CX".
				paymentType = "CX";
			}
			else
			{
				if (paymentType.Length > 2)
				{
					errors.Add("paymentType is invalid.  Max length is 2 char.");
				}
				paymentType = paymentType.ToUpper();
			}

			string paymentOrigin = formData.Get("paymentOrigin") ?? "";
			paymentOrigin = HttpUtility.UrlDecode(paymentOrigin);
			if (string.IsNullOrWhiteSpace(paymentOrigin))
			{
				paymentOrigin = formData.Get("PaymentOrigin") ?? "";
				paymentOrigin = HttpUtility.UrlDecode(paymentOrigin);
			}
			if (string.IsNullOrWhiteSpace(paymentOrigin))
			{
				// A supplied origin such as "1" passes the numeric and length checks and is then
				// widened by FillZero to width 2; the default "01" is already that width.
				paymentOrigin = "01";
			}
			else
			{
				if (!Global.IsNumeric(paymentOrigin) || paymentOrigin.Length > 2)
				{
					errors.Add("paymentOrigin is invalid.  Must be numeric.  Max length is 2 digits.");
				}
				paymentOrigin = Helpers.FillZero(paymentOrigin, 2);
			}

			string modifier = formData.Get("modifier") ?? "";
			modifier = HttpUtility.UrlDecode(modifier);
			if (string.IsNullOrWhiteSpace(modifier))
			{
				modifier = formData.Get("Modifier") ?? "";
				modifier = HttpUtility.UrlDecode(modifier);
			}
			if (string.IsNullOrWhiteSpace(modifier))
			{
				// A missing modifier becomes a single space, not an empty string.
				modifier = " ";
			}
			else
			{
				if (modifier.Length > 2)
				{
					errors.Add("modifier is invalid.  Max length is 2 char.");
				}
				modifier = modifier.ToUpper();
			}

			// Four keys are tried in order: payAuth, PayAuth, cardAuthorization,
			// CardAuthorization. The first non-blank value wins, and a value longer than 9
			// characters adds an error.
			string payAuth = formData.Get("payAuth") ?? "";
			payAuth = HttpUtility.UrlDecode(payAuth);
			if (string.IsNullOrWhiteSpace(payAuth))
			{
				payAuth = formData.Get("PayAuth") ?? "";
				payAuth = HttpUtility.UrlDecode(payAuth);
			}
			if (string.IsNullOrWhiteSpace(payAuth))
			{
				payAuth = formData.Get("cardAuthorization") ?? "";
				payAuth = HttpUtility.UrlDecode(payAuth);
			}
			if (string.IsNullOrWhiteSpace(payAuth))
			{
				payAuth = formData.Get("CardAuthorization") ?? "";
				payAuth = HttpUtility.UrlDecode(payAuth);
			}
			if (string.IsNullOrWhiteSpace(payAuth))
			{
				payAuth = "";
			}
			else
			{
				if (payAuth.Length > 9)
				{
					errors.Add("payAuth is invalid.  Max length is 9 char.");
				}
				payAuth = Helpers.Truncate(payAuth, 9);
			}

			// Six keys are tried in order: payCard, PayCard, comment, Comment, card, Card. Unlike
			// payAuth, an overlong value adds no error; it is cut to 20 characters. A blank result
			// becomes a single space.
			string payCard = formData.Get("payCard") ?? "";
			payCard = HttpUtility.UrlDecode(payCard);
			if (string.IsNullOrWhiteSpace(payCard))
			{
				payCard = formData.Get("PayCard") ?? "";
				payCard = HttpUtility.UrlDecode(payCard);
			}
			if (string.IsNullOrWhiteSpace(payCard))
			{
				payCard = formData.Get("comment") ?? "";
				payCard = HttpUtility.UrlDecode(payCard);
			}
			if (string.IsNullOrWhiteSpace(payCard))
			{
				payCard = formData.Get("Comment") ?? "";
				payCard = HttpUtility.UrlDecode(payCard);
			}
			if (string.IsNullOrWhiteSpace(payCard))
			{
				payCard = formData.Get("card") ?? "";
				payCard = HttpUtility.UrlDecode(payCard);
			}
			if (string.IsNullOrWhiteSpace(payCard))
			{
				payCard = formData.Get("Card") ?? "";
				payCard = HttpUtility.UrlDecode(payCard);
			}
			if (string.IsNullOrWhiteSpace(payCard))
			{
				payCard = " ";
			}
			else
			{
				payCard = Helpers.Truncate(payCard, 20);
			}

			// Every field is checked before this point, so the caller sees all problems at once.
			// For example, a body missing both ids returns "customerNumber is required.,
			// locationNumber is required." under code 8888.
			if (errors.Count > 0)
			{
				return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
			}

			//set parameters
			napService.Customer = customerNumber;
			napService.Location = locationNumber;
			napService.PayAmount = amount;
			napService.PayDate = paymentDate;
			napService.PayTime = paymentTime;
			napService.PayType = paymentType;
			napService.Origin = paymentOrigin;
			napService.Modifier = modifier;
			napService.PAYAUTH = payAuth;
			napService.PayCard = payCard;


			// Execute runs only after all ten values are assigned. Its result is logged with the
			// controller context and then returned as a Result.
			var result = napService.Execute();
			Global.LogInfo(classLogger, ControllerContext, result);//log request data		

			return (Result)result;
		}

		/// <summary>
		/// Retrieves delinquency status of the customer
		/// </summary>
		/// <param name="CustomerNumber">Bill-to-Number of the customer</param>
		/// <param name="LocationNumber">The job number within the Bill to account</param>
		/// <returns></returns>
		[HttpPost]
		[Route("v2/Utilities/Account/{CustomerNumber}/{LocationNumber}/delinquency")]
		public Result PostUtilitiesAccountDelinquency(string CustomerNumber, string LocationNumber)
		{
			// The same create-then-authorize order as PostPayment, but with a different service
			// name. This endpoint takes only the two ids.
			dynamic napService = new FusionService("UTAPI090D", this.Request);
			FusionService.Authorize(this.Request, MethodInfo.GetCurrentMethod());

			List<string> errors = new List<string>();

			// The values come from URL segments, so there are no alternate keys or defaults. Each
			// value is trimmed before decoding, which means whitespace produced by decoding is not
			// trimmed, though an all-blank result is still reported as missing.
			string customerNumber = CustomerNumber.Trim();
			customerNumber = HttpUtility.UrlDecode(customerNumber);
			if (string.IsNullOrWhiteSpace(customerNumber))
			{
				errors.Add("customerNumber is required.");
			}
			else
			{
				// The rules match PostPayment: the value must pass IsNumeric, be at most 9
				// characters before FillZero widens it to 9, and any error stops the call before
				// Execute.
				if (!Global.IsNumeric(customerNumber) || customerNumber.Length > 9)
				{
					errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
				}
				customerNumber = Helpers.FillZero(customerNumber, 9);
			}

			string locationNumber = LocationNumber.Trim();
			locationNumber = HttpUtility.UrlDecode(locationNumber);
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

			// The failure shape matches PostPayment: one "8888" error with messages joined by ",
			// ".
			if (errors.Count > 0)
			{
				return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
			}

			//set parameters
			napService.Customer = customerNumber;
			napService.Location = locationNumber;

			var result = napService.Execute();
			Global.LogInfo(classLogger, ControllerContext, result);//log request data		

			return (Result)result;
		}
	}
}
