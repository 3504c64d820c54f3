/*
 * Handles a form-encoded POST that maintains a related party record for a location: each field is
 * read, URL-decoded, normalized and checked, then handed to a FusionService call whose result is
 * returned. Most field problems are gathered in errorList so the caller gets every message in one
 * error. A non-numeric areaCode or phoneNumber instead returns at once, and any messages already
 * gathered are dropped. Only when errorList is empty are the values copied onto the dynamic
 * service object and Execute run; its result is logged, then cast to Result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.ModelBinding;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Web.Http.Description;
using System.Web.Http.Tracing;
using System.Security;
using System.Net.Security;
using System.IO.Compression;
using System.Xml.Serialization;
using NLog;

using System.Net.NetworkInformation;
using System.Web;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace FusionServices.Controllers
{
	public partial class LandController : ApiController
    {
		[HttpPost]
		[Route("MaintainRelatedParty")]
		public Result PostMaintainRelatedParty(FormDataCollection formData)
		{
			// Entry point to trigger changes all Related Party Info for location/mailing name

			dynamic fs = new FusionService("LMAPI236F", Request);

			FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
			//
			// put all checks here for testable good/bad responses
			//
			var errorList = new List<string>();

			// A missing field becomes an empty string through the ?? fallback, so the blank check
			// below reports it as required.
			string function = formData.Get("function") ?? "";   // char 1		r
			function = System.Web.HttpUtility.UrlDecode(function);
			if (string.IsNullOrWhiteSpace(function))
			{
				errorList.Add("function required.");
			}
			else
			{
				// Trimming and upper-casing happen before the length check, so " a " becomes "A"
				// and passes.
				function = function.Trim().ToUpper();
				if (function.Length > 1)
				{
					errorList.Add("function is invalid.  Max of 1 char.");
				}
			}
			string locationId = formData.Get("locationID") ?? "";   // dec 9 0 r
			locationId = System.Web.HttpUtility.UrlDecode(locationId);
			if (string.IsNullOrWhiteSpace(locationId))
			{
				errorList.Add("locationID is required.");
			}
			else
			{
				// locationId is not trimmed, so any padding counts toward the 9-character limit.
				if ((!Global.IsNumeric(locationId)) || locationId.Length > 9)
				{
					errorList.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
				}
			}
			string rpTypeCode = formData.Get("rpTypeCode") ?? "";   // char 2		r
			rpTypeCode = System.Web.HttpUtility.UrlDecode(rpTypeCode);
			if (string.IsNullOrWhiteSpace(rpTypeCode))
			{
				errorList.Add("rpTypeCode required.");
			}
			else
			{
				rpTypeCode = rpTypeCode.Trim().ToUpper();
				if (rpTypeCode.Length > 2)
				{
					errorList.Add("rpTypeCode is invalid.  Max of 2 char.");
				}
			}

			string relatedPartyName = formData.Get("relatedPartyName") ?? "";   // char 30		r
			relatedPartyName = System.Web.HttpUtility.UrlDecode(relatedPartyName);
			if (string.IsNullOrWhiteSpace(relatedPartyName))
			{
				relatedPartyName = "";  // not required
			}
			else
			{
				relatedPartyName = relatedPartyName.Trim();
				// The name is passed through Helpers.Truncate with 30 rather than checked against
				// a limit, so its length never adds to errorList.
				relatedPartyName = Helpers.Truncate(relatedPartyName, 30); // name one liner
			}
			string companyPerson = formData.Get("companyPerson") ?? "";   // char 1
			companyPerson = System.Web.HttpUtility.UrlDecode(companyPerson);
			if (string.IsNullOrWhiteSpace(companyPerson))
			{
				companyPerson = "";
			}
			else
			{
				// companyPerson is not trimmed, so one digit with surrounding spaces counts as
				// more than one character.
				if ((!Global.IsNumeric(companyPerson)) || (companyPerson.Length > 1))
				{
					errorList.Add("companyPerson is invalid.  Max of 1 digit.");
				}
			}
			string address1 = formData.Get("address1");       // char 30  addr 1
			address1 = System.Web.HttpUtility.UrlDecode(address1);
			address1 = Helpers.Truncate(address1, 30);
			// None of the three address lines adds to errorList; each is only decoded and passed
			// through Helpers.Truncate with 30.
			string address2 = formData.Get("address2") ?? "";
			address2 = System.Web.HttpUtility.UrlDecode(address2);
			address2 = Helpers.Truncate(address2, 30);

			string address3 = formData.Get("address3") ?? "";
			address3 = System.Web.HttpUtility.UrlDecode(address3);
			address3 = Helpers.Truncate(address3, 30);
			string zipCode = formData.Get("zipCode") ?? "";   // dec 9 0
			zipCode = System.Web.HttpUtility.UrlDecode(zipCode);
			// zipCode is checked only for length, up to 9 characters; a blank value is passed
			// through as sent.
			if (!string.IsNullOrWhiteSpace(zipCode))
			{
				if (zipCode.Length > 9)
				{
					errorList.Add("zipCode is invalid.  Max of 9 digits.");
				}
			}
			string carrierRoute = formData.Get("carrierRoute") ?? "";   // char
			carrierRoute = System.Web.HttpUtility.UrlDecode(carrierRoute);
			if (string.IsNullOrWhiteSpace(carrierRoute))
			{
				carrierRoute = "";
			}
			else
			{
				carrierRoute = carrierRoute.Trim();
				if (carrierRoute.Length > 4)
				{
					errorList.Add("carrierRoute is invalid.  Max of 4 chars.");
				}
			}
			string areaCode = formData.Get("areaCode") ?? "";   // areaCode numeric  3 is required with 7 digit phone
			areaCode = System.Web.HttpUtility.UrlDecode(areaCode);
			// IsNullOrEmpty is used here, so a whitespace-only areaCode still goes to the numeric
			// check; a failure returns code 8888 immediately instead of joining errorList.
			if (!string.IsNullOrEmpty(areaCode))
			{
				if (!Global.IsNumeric(areaCode))
				{
					return FusionService.ErrorResult("8888", "areaCode must be numeric");
				}
				areaCode = Helpers.Truncate(areaCode, 3);
			}
			string phoneNumber = formData.Get("phoneNumber") ?? "";   // required phone or areaCode+phone
			phoneNumber = System.Web.HttpUtility.UrlDecode(phoneNumber);
			if (!string.IsNullOrEmpty(phoneNumber))
			{
				if (!Global.IsNumeric(phoneNumber))
				{
					return FusionService.ErrorResult("8888", "phoneNumber must be numeric");
				}

				// A 10-digit number overrides any areaCode sent: "5551234567" gives areaCode "555"
				// and phoneNumber "1234567". A 7-digit number keeps the areaCode field as given.
				if (phoneNumber.Length == 10)  // parse seperate
				{
					areaCode = phoneNumber.Substring(0, 3);
					phoneNumber = phoneNumber.Substring(3, 7);
				}

				phoneNumber = Helpers.Truncate(phoneNumber, 7);
			}

			string recordStatus = formData.Get("recordStatus") ?? "";   // blank or H  only
			recordStatus = System.Web.HttpUtility.UrlDecode(recordStatus);
			if (string.IsNullOrWhiteSpace(recordStatus))
			{
				recordStatus = "";
			}
			else
			{
				recordStatus = recordStatus.Trim().ToUpper();
				if (recordStatus.Length > 1)
				{
					errorList.Add("recordStatus is invalid.  Max of 1 char.");
				}
				else
				{
					// Whitespace-only input was already set to an empty string and other input
					// trimmed, so in practice only "H" passes this check.
					if (recordStatus != " " && recordStatus != "H")
					{
						errorList.Add("recordStatus is invalid.  Must be Blank or H");
					}
				}
			}
			string deliveryPoint = formData.Get("deliveryPoint") ?? "";   // char
			deliveryPoint = System.Web.HttpUtility.UrlDecode(deliveryPoint);
			if (string.IsNullOrWhiteSpace(deliveryPoint))
			{
				deliveryPoint = "";
			}
			else
			{
				deliveryPoint = deliveryPoint.Trim();
				if (deliveryPoint.Length > 3)
				{
					errorList.Add("deliveryPoint is invalid.  Max of 3 char.");
				}
			}
			string dateOfBirth = formData.Get("dateOfBirth") ?? "";   // valid date
			dateOfBirth = System.Web.HttpUtility.UrlDecode(dateOfBirth);
			if (string.IsNullOrWhiteSpace(dateOfBirth))
			{
				dateOfBirth = "";
			}
			else
			{
				// Both date fields are checked with Global.IsValidCyyMMdd and a 7-character limit;
				// either failure adds the same kind of message.
				if ((!Global.IsValidCyyMMdd(dateOfBirth) || dateOfBirth.Length > 7))
				{
					errorList.Add("dateOfBirth is invalid.  Must be valid date in format CyyMMdd.");
				}
			}
			string effectiveDate = formData.Get("effectiveDate") ?? "";   // valid date
			effectiveDate = System.Web.HttpUtility.UrlDecode(effectiveDate);
			if (string.IsNullOrWhiteSpace(effectiveDate))
			{
				effectiveDate = "";
			}
			else
			{

				if ((!Global.IsValidCyyMMdd(effectiveDate) || effectiveDate.Length > 7))
				{
					errorList.Add("effectiveDate is invalid.  Must be valid date in format CyyMMdd.");
				}
			}
			//
			// END OF var check zone / begin execute 
			//
			if (errorList.Count > 0)
			{
				// All gathered messages are joined with ", ", e.g. "function required., locationID
				// is required.", under the single code 8888.
				return FusionService.ErrorResult("8888", string.Join(", ", errorList.ToArray()));
			}

			// The members are set on a dynamic object, so their names are bound at run time and
			// are not checked by the compiler.
			fs.AT_AT_FUNC = function;
			fs.AT_AT_AHAUCD = locationId;
			fs.AT_AT_SVAETX = relatedPartyName;
			fs.AT_AT_SVCZST = companyPerson;
			fs.AT_AT_SVAFTX = address1;
			fs.AT_AT_SVAGTX = address2;
			fs.AT_AT_SVBPCD = zipCode;
			fs.AT_AT_SVA9CD = carrierRoute;
			fs.AT_AT_SVAINB = areaCode;
			fs.AT_AT_SVAHNB = phoneNumber;
			fs.AT_AT_SVBACD = recordStatus;
			fs.AT_AT_AHDQCD = rpTypeCode;
			fs.AT_AT_SVDRCD = deliveryPoint;
			fs.AT_AT_DOBDAT = dateOfBirth;
			fs.AT_AT_EFVDAT = effectiveDate;
			fs.AT_AT_XXRLA3 = address3;

			// Execute runs only after every value is set; the result stays dynamic until it is
			// logged and cast below.
			dynamic result = fs.Execute();

			Global.LogInfo(classLogger, ControllerContext, result);

			// return the output parms as determined by RPGLE and LegacyRaterAPI spec of **
			return (Result)result;
		}
	}
}
