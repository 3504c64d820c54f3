/*
 * Three Web API endpoints that pass utility billing and notification requests to a dynamic
 * FusionService object, each built with its own program identifier and the current request. Each
 * action creates that object first, calls Authorize, then validates and normalizes its inputs. The
 * two input-taking actions collect all validation messages and return them together before any
 * call is made. Only clean values are assigned as dynamic properties, and Execute or
 * ExecuteReturnParms runs. The result is logged through classLogger and returned unchanged.
 */
namespace FusionServices.Controllers {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Net.Http;
	using System.Net.Http.Formatting;
	using System.Reflection;
	using System.Web;
	using System.Web.Http;
	using NLog;
	using System.ServiceModel;
	using System.ServiceModel.Security;
	using static FusionService;
	using Newtonsoft.Json;

	public partial class UtilitiesController : ApiController {
		#region Utilities


		[HttpGet, Route("v2/Naviline/Utilities/{customerNumber}/{locationNumber}/billing/{billDate}/service/{serviceCode}")]
		public Result GetBilledDetail(string customerNumber, string locationNumber, string billDate, string serviceCode) {
			dynamic Fusion = new FusionService("UTC2G014", Request);
			Authorize(Request, MethodBase.GetCurrentMethod());

			var errors = new List<string>();
			// Only customerNumber is trimmed here, and trimming happens before URL decoding, so
			// spaces that decode from "%20" are not removed.
			customerNumber = customerNumber.Trim();
			customerNumber = HttpUtility.UrlDecode(customerNumber);
			if (string.IsNullOrWhiteSpace(customerNumber)) {
				errors.Add("customerNumber is required.");
			} else {
				if (!Global.IsNumeric(customerNumber) || customerNumber.Length > 9) {
					errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
				}
				// FillZero with width 9 runs even after an error has been added; this does no
				// harm, because any error returns before execution.
				customerNumber = Helpers.FillZero(customerNumber, 9);
			}
			locationNumber = HttpUtility.UrlDecode(locationNumber);
			if (string.IsNullOrWhiteSpace(locationNumber)) {
				errors.Add("locationNumber is required.");
			} else {
				if (!Global.IsNumeric(locationNumber) || locationNumber.Length > 9) {
					errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
				}
				locationNumber = Helpers.FillZero(locationNumber, 9);
			}
			billDate = HttpUtility.UrlDecode(billDate);
			if (string.IsNullOrWhiteSpace(billDate)) {
				errors.Add("billDate is required.");
			} else {
				// Date validity is left to Global.IsValidyyMMdd; the extra length limit of 9 only
				// adds another way to reject the value.
				if (!Global.IsValidyyMMdd(billDate) || billDate.Length > 9) {
					errors.Add("billDate is invalid.  Must be date in format: YYMMDD.");
				}
			}
			serviceCode = HttpUtility.UrlDecode(serviceCode);
			if (string.IsNullOrWhiteSpace(serviceCode)) {
				errors.Add("serviceCode is required.");
			} else {
				if (serviceCode.Length > 2) {
					errors.Add("serviceCode is invalid.  Max length is 2 chars.");
				}
				// Case is normalized after the length check, so "wa" passes and is sent as "WA".
				serviceCode = serviceCode.ToUpper();
			}
			// Every collected message is joined with ", " into one error result with code "8888".
			// A caller with two bad fields, for example, sees both in one response.
			if (errors.Count > 0)
				return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
			Fusion.CustomerNumber = customerNumber;
			Fusion.LocationNumber = locationNumber;
			Fusion.BillDate = billDate;
			Fusion.ServiceCode = serviceCode;

			dynamic result = Fusion.Execute();
			Global.LogInfo(classLogger, this.ControllerContext, result);
			return result;

		}

		[HttpGet, Route("v2/Naviline/Utilities/NotificationSettings")]
		public Result GetNotificationSettings() {
			dynamic Fusion = new FusionService("UTC2G021", Request);
			Authorize(Request, MethodBase.GetCurrentMethod());
			// No inputs are read for the GET, so the result depends only on the request and the
			// program identifier.
			dynamic result = Fusion.ExecuteReturnParms();
			Global.LogInfo(classLogger, this.ControllerContext, result);
			return result;
		}
		[HttpPost, Route("v2/Naviline/Utilities/NotificationSettings")]
		public Result PostNotificationSettings([FromBody] FormDataCollection formData) {
			dynamic Fusion = new FusionService("UTC2G022", Request);
			Authorize(Request, MethodBase.GetCurrentMethod());
			var errors = new List<string>();
			// Every form field is read under its camelCase key first, and under the PascalCase key
			// only when that is blank. A missing key gives null from FormDataCollection.Get, which
			// becomes "".
			string customerNumber = formData.Get("customerNumber") ?? "";
			customerNumber = HttpUtility.UrlDecode(customerNumber);
			if (string.IsNullOrWhiteSpace(customerNumber)) {
				customerNumber = formData.Get("CustomerNumber") ?? "";
				customerNumber = HttpUtility.UrlDecode(customerNumber);
			}
			if (string.IsNullOrWhiteSpace(customerNumber)) {
				errors.Add("customerNumber is required.");
			} else {
				if (!Global.IsNumeric(customerNumber) || customerNumber.Length > 9) {
					errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
				}
				customerNumber = Helpers.FillZero(customerNumber, 9);
			}
			string locationNumber = formData.Get("locationNumber") ?? "";
			locationNumber = HttpUtility.UrlDecode(locationNumber);
			if (string.IsNullOrWhiteSpace(locationNumber)) {
				locationNumber = formData.Get("LocationNumber") ?? "";
				locationNumber = HttpUtility.UrlDecode(locationNumber);
			}
			if (string.IsNullOrWhiteSpace(locationNumber)) {
				errors.Add("locationNumber is required.");
			} else {
				if (!Global.IsNumeric(locationNumber) || locationNumber.Length > 9) {
					errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
				}
				locationNumber = Helpers.FillZero(locationNumber, 9);
			}
			string noticeType = formData.Get("noticeType") ?? "";
			noticeType = HttpUtility.UrlDecode(noticeType);
			// Unlike the other fields, noticeType is tested with IsNullOrEmpty, so a single space
			// survives here and is mapped to blank below.
			if (string.IsNullOrEmpty(noticeType)) {
				noticeType = formData.Get("NoticeType") ?? "";
				noticeType = HttpUtility.UrlDecode(noticeType);
			}
			if (!string.IsNullOrEmpty(noticeType)) {
				if (noticeType.Length > 1) {
					errors.Add("NoticeType is invalid.  Max length is 1 char.");
				}
				if (" " == noticeType) {
					noticeType = "";
				}

				// Accepted values are "1", "2" or blank. A value such as "12" fails both the
				// length check and this check, so it produces two messages.
				if ("1" != noticeType && "2" != noticeType && "" != noticeType) {
					errors.Add("NoticeType is invalid.  Must be 1=Ebill only. 2=Ebill and Paper, Blank=Paper only");
				}
			}
			string active = formData.Get("active") ?? "";
			active = HttpUtility.UrlDecode(active);
			if (string.IsNullOrWhiteSpace(active)) {
				active = formData.Get("Active") ?? "";
				active = HttpUtility.UrlDecode(active);
			}
			// When active is omitted, it follows noticeType: "1" or "2" gives "Y", and anything
			// else, including blank, gives "N".
			if (string.IsNullOrWhiteSpace(active)) {
				if ("1" == noticeType || "2" == noticeType) {
					active = "Y";
				} else {
					active = "N";
				}
			} else {
				if (active.Length > 1) {
					errors.Add("Active is invalid.  Max length is 1 char.");
				}

				// Uppercasing lets "y" and "n" pass the Y/N check.
				active = active.ToUpper();
				if ("Y" != active && "N" != active) {
					errors.Add("Active is invalid.  Must be Y/N");
				}
			}
			string emailAddress = formData.Get("emailAddress") ?? "";
			emailAddress = HttpUtility.UrlDecode(emailAddress);
			if (string.IsNullOrWhiteSpace(emailAddress)) {
				emailAddress = formData.Get("EmailAddress") ?? "";
				emailAddress = HttpUtility.UrlDecode(emailAddress);
			}
			// An email address is needed only when active is "Y". A request with noticeType "1"
			// and no active or email therefore fails, because active defaults to "Y".
			if (string.IsNullOrWhiteSpace(emailAddress)) {
				if ("Y" == active)
					errors.Add("emailAddress is required.");
			} else {
				emailAddress = Helpers.Truncate(emailAddress, 100);
			}
			string billNumber = formData.Get("billNumber") ?? "";
			billNumber = HttpUtility.UrlDecode(billNumber);
			if (string.IsNullOrWhiteSpace(billNumber)) {
				billNumber = formData.Get("BillNumber") ?? "";
				billNumber = HttpUtility.UrlDecode(billNumber);
			}
			// billNumber is optional; if given, it must be numeric with at most 2 digits. It is
			// not zero-filled and may be sent as "".
			if (!string.IsNullOrWhiteSpace(billNumber)) {
				if (!Global.IsNumeric(billNumber) || billNumber.Length > 2) {
					errors.Add("billNumber is invalid.  Must be numeric.  Max length is 2 digits.");
				}
			}


			if (errors.Count > 0)
				return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
			// FUNC is fixed at "U" for every post, while the other properties carry the validated
			// form values.
			Fusion.FUNC = "U";
			Fusion.CUSTID = customerNumber;
			Fusion.LOCID = locationNumber;
			Fusion.BILL_HASH = billNumber;
			Fusion.ACTIVE = active;
			Fusion.NOTICETYP = noticeType;
			Fusion.EMAILADR = emailAddress;
			dynamic result = Fusion.ExecuteReturnParms();
			Global.LogInfo(classLogger, this.ControllerContext, result);
			return result;
		}

		#endregion



	}
}
