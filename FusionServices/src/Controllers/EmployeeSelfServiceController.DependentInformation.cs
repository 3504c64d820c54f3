/*
 * Validates four route values for a dependent-information lookup, then passes them to a
 * FusionService call and returns its result. The service is created and the request authorized
 * first. Each value is trimmed, URL-decoded and checked, and every failure is collected into one
 * error result. Only when all checks pass are the values set as fields on the service, which is
 * then executed and logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using NLog;
using IBM.Data.DB2.iSeries;
using System.Web.Http.Results;
using System.Reflection;

namespace FusionServices.Controllers
{
	public partial class EmployeeSelfServiceController : ApiController
	{
		/// <summary>
		/// Get Dependent Information.
		///
		/// Example:  localhost:8082/v1/Naviline/EmployeeSelfService/DependentInformation/423482/23482/20/1
		/// </summary>
		/// <param name="userNumber">User Number</param>
		/// <param name="userPIN">User PIN</param>
		/// <param name="rows">Rows</param>
		/// <param name="pageNumber">Page Number</param>
		[HttpGet]
		[Route("DependentInformation/{userNumber}/{userPIN}/{rows}/{pageNumber}")]
		public Result GetDependentInformation(string userNumber, string userPIN, string rows, string pageNumber)
		{
			// fs is dynamic, so the AT_AT_* assignments below are resolved only at runtime and a
			// misspelled field name will not fail at compile time.
			dynamic fs = new FusionService("PRKI008", this.Request);
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			// Errors accumulate instead of returning early, so one response reports every bad
			// parameter.
			List<string> inputErrors= new List<string>();

			string nUserNumber = userNumber.Trim();
			// Decoding happens after trimming, so an encoded value such as "%20" turns into a
			// space here and is then rejected by the whitespace check.
			nUserNumber = HttpUtility.UrlDecode( nUserNumber);
			if (string.IsNullOrWhiteSpace(nUserNumber)) { inputErrors.Add("userNumber is required.");} else if (!Global.IsNumeric(nUserNumber) || nUserNumber.Length > 10) { inputErrors.Add("userNumber is invalid.  Must be numeric.  Max length is 10 digits."); }

			string nUserPIN = userPIN.Trim();
			nUserPIN = HttpUtility.UrlDecode( nUserPIN);
			if (string.IsNullOrWhiteSpace(nUserPIN)) { inputErrors.Add("userPIN is required.");} else if (!Global.IsNumeric(nUserPIN) || nUserPIN.Length > 10) { inputErrors.Add("userPIN is invalid.  Must be numeric.  Max length is 10 digits."); }

			string nRows = rows.Trim();
			nRows = HttpUtility.UrlDecode( nRows);
			// FillZero with width 4 runs even when rows failed validation. Any error still returns
			// before the value is used.
			if (string.IsNullOrWhiteSpace(nRows)) { inputErrors.Add("rows is required.");} else { if (!Global.IsNumeric(nRows) || nRows.Length > 4) { inputErrors.Add("rows is invalid.  Must be numeric.  Max length is 4 digits."); } nRows = Helpers.FillZero(nRows, 4); }

			string nPageNumber = pageNumber.Trim();
			nPageNumber = HttpUtility.UrlDecode( nPageNumber);
			// The same pattern as rows, with a width of 5.
			if (string.IsNullOrWhiteSpace(nPageNumber)) { inputErrors.Add("pageNumber is required.");} else { if (!Global.IsNumeric(nPageNumber) || nPageNumber.Length > 5) { inputErrors.Add("pageNumber is invalid.  Must be numeric.  Max length is 5 digits."); } nPageNumber = Helpers.FillZero(nPageNumber, 5); }

			// Messages are joined with ", " under code "8888".
			if (inputErrors.Count > 0) return FusionService.ErrorResult("8888", string.Join(", ", inputErrors.ToArray()));

			fs.AT_AT_IUSR = nUserNumber;
			fs.AT_AT_IPIN = nUserPIN;
			fs.AT_AT_ROWS = nRows;
			fs.AT_AT_PAGE = nPageNumber;

			var result = fs.Execute();

			// The result is logged before it is returned unchanged.
			Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);

			return result;
		}
	}
}
