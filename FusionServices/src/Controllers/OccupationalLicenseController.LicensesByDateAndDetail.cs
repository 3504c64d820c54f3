/*
 * Two GET endpoints check values taken from the URL route and bring them to fixed widths or
 * defaults. They then set them as named fields on a dynamic FusionService, which runs a NaviLine
 * stored procedure. Each method builds the service, checks authorization and gathers every
 * validation message into one list. If the list has any messages, the method returns a single
 * "8888" error result before Execute is called. Otherwise the procedure's result is logged and
 * cast to Result.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web.Http;
using System.Web;

namespace FusionServices.Controllers
{
	public partial class OccupationalLicenseController : ApiController
	{
		// GET: v1/Naviline/OccupationalLicense/LicensesByDate/12082013/12312014
		[HttpGet]
		[Route("LicensesByDate/{startDate}/{endDate}")]
		public Result GetLicensesByDate(string startDate, string endDate)
		{
			dynamic navFusionDao = new FusionService("OLAPII02", Request);  //stored proc in NaviLine. replaces: Run NAVFUSION&AGCYPR&AGCYLCUP

			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			var errors = new List<string>();
			// Pager starts as the constant "1", so the decode and checks below always leave it as
			// "1"; no route value reaches it.
			var pager = "1";
			pager = HttpUtility.UrlDecode(pager).Trim();
			{
				if (string.IsNullOrWhiteSpace(pager)) pager = "1";
				else
				{
					if (pager.Length > 1) errors.Add("Pager is invalid.  Must be 1 char.");
				}
			}

			var leStartDate = startDate;
			leStartDate = HttpUtility.UrlDecode(leStartDate).Trim();
			{
				// An empty start date becomes "00000000" and skips the date format check.
				if (string.IsNullOrWhiteSpace(leStartDate)) leStartDate = "00000000";
				else
				{
					if (!Global.IsValidMMddyyyy(leStartDate) || leStartDate.Length > 8)
						errors.Add("StartDate is invalid.  Must be valid date in MMddyyyy format");
				}
			}

			var leEndDate = endDate;
			leEndDate = HttpUtility.UrlDecode(leEndDate).Trim();
			{
				// An empty end date stays "00000000"; only an explicit "00000000" from the route
				// is swapped for today's date below.
				if (string.IsNullOrWhiteSpace(leEndDate)) leEndDate = "00000000";
				else
				{
					// Today's date is formatted as MMddyyyy, so it passes the same validation as a
					// supplied date.
					if ("00000000" == leEndDate) leEndDate = DateTime.Now.ToString("MMddyyyy");
					if (!Global.IsValidMMddyyyy(leEndDate) || leEndDate.Length > 8)
						errors.Add("EndDate is invalid.  Must be valid date in MMddyyyy format");
				}
			}

			// Rows starts as the constant "0100", so every call asks for the same page size.
			var leRows = "0100";
			leRows = HttpUtility.UrlDecode(leRows).Trim();
			{
				if (string.IsNullOrWhiteSpace(leRows)) leRows = "0100";
				else
				{
					if (!Global.IsNumeric(leRows) || leRows.Length > 4)
						errors.Add("rows is invalid.  Must be 4 digit numeric");
					leRows = Helpers.FillZero(leRows, 4);
				}
			}

			// All collected messages are joined with ", " into one message, so the caller sees
			// every invalid field at once.
			if (errors.Count > 0) return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));

			navFusionDao.AT_AT_STRDAT = leStartDate;         //begin date MMddyyyy 
			navFusionDao.AT_AT_ENDDAT = leEndDate;           //end date MMddyyyy 
			navFusionDao.AT_AT_PAGER = pager;                //pager value
			navFusionDao.AT_AT_ROWS = leRows;                //number of records on a page 
			// The four AT_AT fields must all be set before Execute, since they are the procedure's
			// inputs.
			var result = navFusionDao.Execute();

			// The raw result is logged before the cast to Result.
			Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
			return (Result)result;
		}

		// GET: v1/Naviline/OccupationalLicense/LicenseDetailAddl/20/13/0129379
		[HttpGet]
		[Route("LicenseDetailAddl/{licenseCentury}/{licenseYear}/{licenseNumber}")]
		public Result GetLicenseDetailAddl(string licenseCentury,string licenseYear, string licenseNumber)
		{
			dynamic navFusionDao = new FusionService("OLAPII03", Request);  //wrapper stored proc in NaviLine to: Run NAVFUSION&AGCYPR&AGCYLCUA 

			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());  //check user access

			var errors = new List<string>();
			//licenseYear
			var leYear = licenseYear.Trim();
			// The year is trimmed before decoding, so whitespace produced by decoding is not
			// removed.
			leYear = HttpUtility.UrlDecode(leYear);
			if (string.IsNullOrWhiteSpace(leYear)) errors.Add("licenseYear is required.");
			else {
				// A four-digit year such as "2013" is cut to its last two digits, "13", before the
				// numeric and length check.
				if (leYear.Length == 4) leYear = leYear.Substring(leYear.Length - 2, 2);
				if (!Global.IsNumeric(leYear) || leYear.Length > 2) errors.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
				// Padding also runs on an invalid year, but the error return below stops it from
				// being sent.
				leYear = Helpers.FillZero(leYear, 2);
			}
			//licenseNumber
			var leNumber = licenseNumber;
			leNumber = HttpUtility.UrlDecode(leNumber);
			if (string.IsNullOrWhiteSpace(leNumber)) errors.Add("licenseNumber is required.");
			else {
				// Numbers longer than 8 digits are rejected; shorter ones are padded to 8
				// characters.
				if (!Global.IsNumeric(leNumber) || leNumber.Length > 8) errors.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
				leNumber = Helpers.FillZero(leNumber, 8);
			}
			//licenseCentury
			var leCentury = licenseCentury;
			leCentury = HttpUtility.UrlDecode(leCentury).Trim();
			// Century is only checked for presence and a length of one character; any character is
			// accepted.
			if (string.IsNullOrWhiteSpace(leCentury)) errors.Add("licenseCentury is required.");
			else if (leCentury.Length > 1) errors.Add("licenseCentury is invalid.  Max length is 1 char.");
		
			if (errors.Count > 0) return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));

			navFusionDao.LICCEN = leCentury;       // input license century 
			navFusionDao.LICYER = leYear;          // input license year 
			navFusionDao.LICNO  = leNumber;        // input license number 
			// IMODE is always "I" for this lookup.
			navFusionDao.IMODE  = "I";             // adhere to naviline pattern (data pntrvarw structure) 
			var result = navFusionDao.Execute();

			Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
			return (Result)result;
		}
	}
}
