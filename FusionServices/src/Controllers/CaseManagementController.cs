/*
 * Exposes a case lookup over HTTP in two shapes: one POST action that picks a search from
 * whichever form fields are filled, and GET routes that each run one fixed search from path
 * segments. Every action builds a dynamic FusionService for a named program, authorizes the
 * caller, sets fields on it, then calls Execute and logs and returns that result. Each GET route
 * sets the same OPTION letter as the matching POST branch, so both shapes reach the same program
 * call. Missing or blank inputs produce an 8888 error result without Execute being called.
 */
using System.Net.Http.Formatting;
using System.Web.Http;
using FusionServices.Controllers;
using System.Reflection;
using System;
using System.Web;
using NLog;

namespace FusionServices.Controllers
{
   /// <summary>
   /// Every route below is relative to this prefix, so Case/{caseNumber} answers at
   /// v2/Naviline/CaseManagement/Case/{caseNumber}.
   /// </summary>
   [RoutePrefix("v2/Naviline/CaseManagement")]
    public class CaseManagementController : ApiController
    {
		/// <summary>
		/// One static logger shared by all actions; each action passes it to Global.LogInfo with
		/// its result.
		/// </summary>
		private static readonly NLog.Logger classLogger = NLog.LogManager.GetCurrentClassLogger();

		#region POST
		
		/// <summary>
		/// Picks the search from the filled fields: case number wins over payment plan, which wins
		/// over ticket number. For example, a request with both caseNumber and ticketNumber runs
		/// the case search with OPTION A, and the ticket is ignored.
		/// </summary>
		[HttpPost]
		[Route("SearchCase")]
		public Result PostSearchCase([FromBody]FormDataCollection formData)
		{
			// The service object is built first, and Authorize runs right after it, before any
			// field is set or Execute is called; every action in the class keeps this order.
			dynamic fs = new FusionService("CSAPI700C", Request);
			FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			// A key missing from the form yields null, which becomes an empty string so that the
			// decode and ToUpper calls below never get null.
			string caseNumber = formData.Get("caseNumber") ?? ""; string defendentLastName = formData.Get("defendentLastName") ?? "";
			string defendentDOB = formData.Get("defendentDOB") ?? "";
			string paymentPlanNumber = formData.Get("paymentPlanNumber") ?? "";
			string defendentDriversLicense = formData.Get("defendentDriversLicense") ?? "";
			string defendentLicenseState = formData.Get("defendentLicenseState") ?? "";
			string ticketNumber = formData.Get("ticketNumber") ?? "";
			string tagNumber = formData.Get("tagNumber") ?? "";
			string tagState = formData.Get("tagState") ?? "";

			// Blankness is tested on the raw values before URL decoding, so an encoded space such
			// as "%20" counts as present here and decodes to " " below.
			bool isNullOrWhiteSpacecaseNumber = string.IsNullOrWhiteSpace(caseNumber); bool isNullOrWhiteSpacedefendentLastName = string.IsNullOrWhiteSpace(defendentLastName);
			bool isNullOrWhiteSpacedefendentDOB = string.IsNullOrWhiteSpace(defendentDOB);
			bool isNullOrWhiteSpacepaymentPlanNumber = string.IsNullOrWhiteSpace(paymentPlanNumber);
			bool isNullOrWhiteSpacedefendentDriversLicense = string.IsNullOrWhiteSpace(defendentDriversLicense);
			bool isNullOrWhiteSpacedefendentLicenseState = string.IsNullOrWhiteSpace(defendentLicenseState);
			bool isNullOrWhiteSpaceticketNumber = string.IsNullOrWhiteSpace(ticketNumber);
			bool isNullOrWhiteSpacetagNumber = string.IsNullOrWhiteSpace(tagNumber);
			bool isNullOrWhiteSpacetagState = string.IsNullOrWhiteSpace(tagState);

			// Text fields are decoded and upper-cased; date of birth and plan number are only
			// decoded, so their case is sent unchanged.
			caseNumber = HttpUtility.UrlDecode(caseNumber).ToUpper(); defendentLastName = HttpUtility.UrlDecode(defendentLastName).ToUpper();
			defendentDOB = HttpUtility.UrlDecode(defendentDOB);
			paymentPlanNumber = HttpUtility.UrlDecode(paymentPlanNumber);
			defendentDriversLicense = HttpUtility.UrlDecode(defendentDriversLicense).ToUpper();
			defendentLicenseState = HttpUtility.UrlDecode(defendentLicenseState).ToUpper();
			ticketNumber = HttpUtility.UrlDecode(ticketNumber).ToUpper();
			tagNumber = HttpUtility.UrlDecode(tagNumber).ToUpper();
			tagState = HttpUtility.UrlDecode(tagState).ToUpper();

			// Exactly one of the three branches below sets MODE, OPTION and PLANID, or the method
			// returns an error first.
			fs.APP = "KE";
			if (!isNullOrWhiteSpacecaseNumber)
			{
				// OPTION A is the case-only search; a filled last name or date of birth then
				// replaces it.
				fs.CASE = caseNumber; fs.MODE = "C"; fs.OPTION = "A"; fs.PLANID = "00000000000";
				if (!isNullOrWhiteSpacedefendentLastName)
				{
					// Last name takes precedence: if both last name and DOB are given, only last
					// name is sent with OPTION C and the DOB is dropped.
					fs.LNAME = defendentLastName; fs.OPTION = "C";
				}
				else if (!isNullOrWhiteSpacedefendentDOB)
				{
					fs.DOB = defendentDOB; fs.OPTION = "D";
				}
			}
			else if (!isNullOrWhiteSpacepaymentPlanNumber)
			{
				// The plan number is passed through Helpers.FillZero with width 11, the same width
				// as the literal PLANID the case and ticket branches send.
				fs.PLANID = Helpers.FillZero(paymentPlanNumber, 11); fs.MODE = "C"; fs.OPTION = "G";
				if (!isNullOrWhiteSpacedefendentDriversLicense)
				{
					// A driver's license without its state stops the request here, even if a date
					// of birth was also supplied.
					if (isNullOrWhiteSpacedefendentLicenseState)
					{
						// This branch builds its error with FusionService.ErrorResult, while the
						// other error paths use BuildResultList with ErrorCode and ErrorMessage
						// keys.
						var errmsg = "Drivers License state required with Drivers License"; return FusionService.ErrorResult("8888", errmsg);
					}
					fs.OPTION = "I"; fs.DL = defendentDriversLicense; fs.DLST = defendentLicenseState;
				}
				else if (!isNullOrWhiteSpacedefendentDOB)
				{
					fs.OPTION = "H"; fs.DOB = defendentDOB;
				}
			}
			else if (!isNullOrWhiteSpaceticketNumber)
			{
				// Ticket search; tag fields are read only in this branch, so tag values sent with
				// a case or plan number are ignored.
				fs.TICKET = ticketNumber; fs.MODE = "C"; fs.OPTION = "B"; fs.PLANID = "00000000000";
				// The license check comes before the tag check, so a license without its state
				// returns an error even when a complete tag and tag state were given.
				if (!isNullOrWhiteSpacedefendentDriversLicense)
				{
					if (isNullOrWhiteSpacedefendentLicenseState)
					{
						var errmsg = "Drivers License state required with Drivers License"; return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage" }, new[] { "8888", errmsg });
					}
					fs.OPTION = "E"; fs.DL = defendentDriversLicense; fs.DLST = defendentLicenseState;
				}
				else if (!isNullOrWhiteSpacetagNumber)
				{
					if (isNullOrWhiteSpacetagState)
					{
						var errmsg = "License Tag state required with License Tag"; return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage" }, new[] { "8888", errmsg });
					}
					fs.OPTION = "F"; fs.TAG = tagNumber; fs.TAGST = tagState;
				}
			}
			else
			{
				// Reached when case, plan and ticket number are all blank; other filled fields
				// alone cannot start a search.
				var errMsg = "Invalid field combination for CaseManagement PostSearchCase";
				return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage" }, new[] { "8888", errMsg });
			}

			// Execute runs only after a branch has set every field for its option; Global.LogInfo
			// records the result before it is returned.
			dynamic result = fs.Execute();
			Global.LogInfo(classLogger, ControllerContext, result);

			return result;
		}

		#endregion

		#region GET

		[HttpGet]
		[Route("Case/{caseNumber}")]
		public Result GetCaseByCaseNum(string caseNumber)
		{
			dynamic fs = new FusionService("CSAPI700C", Request);
			FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			// Web API fills route segments, so this check mainly rejects a segment that is
			// whitespace only.
			bool isNullOrWhiteSpacecaseNumber = string.IsNullOrWhiteSpace(caseNumber);

			fs.APP = "KE";
			if (!isNullOrWhiteSpacecaseNumber)
			{
				// Same fields as the POST case-only branch.
				fs.CASE = HttpUtility.UrlDecode(caseNumber).ToUpper(); fs.MODE = "C"; fs.OPTION = "A"; fs.PLANID = "00000000000";
			}
			else
			{
				var err = "caseNumber is required";
				return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage" }, new[] { "8888", err });
			}

			dynamic result = fs.Execute();
			Global.LogInfo(classLogger, ControllerContext, result);

			return result;
		}

		[HttpGet]
		[Route("Case/{caseNumber}/{defendentLastName}")]
		public Result GetCaseByCaseNumAndLastName(string caseNumber, string defendentLastName)
		{
			dynamic fs = new FusionService("CSAPI700C", Request);
			FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			bool isNullOrWhiteSpacecaseNumber = string.IsNullOrWhiteSpace(caseNumber); bool isNullOrWhiteSpacedefendentLastName = string.IsNullOrWhiteSpace(defendentLastName);

			fs.APP = "KE";
			if (!isNullOrWhiteSpacecaseNumber && !isNullOrWhiteSpacedefendentLastName)
			{
				// Same fields as the POST case plus last-name branch, with OPTION C.
				fs.CASE = HttpUtility.UrlDecode(caseNumber).ToUpper(); fs.MODE = "C"; fs.OPTION = "C"; fs.PLANID = "00000000000"; fs.LNAME = HttpUtility.UrlDecode(defendentLastName).ToUpper();
			}
			else
			{
				var err = "caseNumber and defendentLastName are required";
				return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage" }, new[] { "8888", err });
			}

			dynamic result = fs.Execute();
			Global.LogInfo(classLogger, ControllerContext, result);

			return result;
		}

		[HttpGet]
		[Route("Case/{caseNumber}/dob/{dateOfBirth}")]
		public Result GetCaseByCaseNumAndDOB(string caseNumber, string dateOfBirth)
		{
			dynamic fs = new FusionService("CSAPI700C", Request);
			FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			bool isNullOrWhiteSpacecaseNumber = string.IsNullOrWhiteSpace(caseNumber); bool isNullOrWhiteSpacedateOfBirth = string.IsNullOrWhiteSpace(dateOfBirth);

			fs.APP = "KE";
			if (!isNullOrWhiteSpacecaseNumber && !isNullOrWhiteSpacedateOfBirth)
			{
				// Same as the POST case plus DOB branch; the date is decoded but not upper-cased.
				fs.CASE = HttpUtility.UrlDecode(caseNumber).ToUpper(); fs.MODE = "C"; fs.OPTION = "D"; fs.PLANID = "00000000000"; fs.DOB = HttpUtility.UrlDecode(dateOfBirth);
			}
			else
			{
				var err = "caseNumber and dateOfBirth are required";
				return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage" }, new[] { "8888", err });
			}

			dynamic result = fs.Execute();
			Global.LogInfo(classLogger, ControllerContext, result);

			return result;
		}

		[HttpGet]
		[Route("Plan/{planNumber}")]
		public Result GetCaseByPaymentPlan(string planNumber)
		{
			dynamic fs = new FusionService("CSAPI700C", Request);
			FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			bool isNullOrWhiteSpaceplanNumber = string.IsNullOrWhiteSpace(planNumber);

			fs.APP = "KE";
			if (!isNullOrWhiteSpaceplanNumber)
			{
				// Same fields as the POST plan-only branch; no CASE or TICKET field is set here.
				fs.MODE = "C"; fs.OPTION = "G"; fs.PLANID = Helpers.FillZero(HttpUtility.UrlDecode(planNumber), 11);
			}
			else
			{
				var err = "planNumber is required";
				return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage" }, new[] { "8888", err });
			}

			dynamic result = fs.Execute();
			Global.LogInfo(classLogger, ControllerContext, result);

			return result;
		}

		[HttpGet]
		[Route("Plan/{planNumber}/dob/{dateOfBirth}")]
		public Result GetCaseByPaymentPlanAndDOB(string planNumber, string dateOfBirth)
		{
			dynamic fs = new FusionService("CSAPI700C", Request);
			FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			bool isNullOrWhiteSpaceplanNumber = string.IsNullOrWhiteSpace(planNumber); bool isNullOrWhiteSpacedateOfBirth = string.IsNullOrWhiteSpace(dateOfBirth);

			fs.APP = "KE";
			if (!isNullOrWhiteSpaceplanNumber && !isNullOrWhiteSpacedateOfBirth)
			{
				// OPTION H with plan number and DOB, as in the POST plan branch.
				fs.MODE = "C"; fs.OPTION = "H"; fs.PLANID = Helpers.FillZero(HttpUtility.UrlDecode(planNumber), 11); fs.DOB = HttpUtility.UrlDecode(dateOfBirth);
			}
			else
			{
				var err = "planNumber and dateOfBirth are required";
				return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage" }, new[] { "8888", err });
			}

			dynamic result = fs.Execute();
			Global.LogInfo(classLogger, ControllerContext, result);

			return result;
		}

		[HttpGet]
		[Route("Plan/{planNumber}/license/{license}/{state}")]
		public Result GetCaseByPaymentPlanAndLicense(string planNumber, string license, string state)
		{
			dynamic fs = new FusionService("CSAPI700C", Request);
			FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			bool isNullOrWhiteSpaceplanNumber = string.IsNullOrWhiteSpace(planNumber);
			bool isNullOrWhiteSpacelicense = string.IsNullOrWhiteSpace(license);
			bool isNullOrWhiteSpacestate = string.IsNullOrWhiteSpace(state);

			fs.APP = "KE";
			if (!isNullOrWhiteSpaceplanNumber && !isNullOrWhiteSpacelicense && !isNullOrWhiteSpacestate)
			{
				// All three segments are required together; license and state are upper-cased as
				// in the POST branch.
				fs.MODE = "C"; fs.PLANID = Helpers.FillZero(HttpUtility.UrlDecode(planNumber), 11); fs.OPTION = "I"; fs.DL = HttpUtility.UrlDecode(license).ToUpper(); fs.DLST = HttpUtility.UrlDecode(state).ToUpper();
			}
			else
			{
				var err = "planNumber,  license, and state are required";
				return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage" }, new[] { "8888", err });
			}

			dynamic result = fs.Execute();
			Global.LogInfo(classLogger, ControllerContext, result);

			return result;
		}

		[HttpGet]
		[Route("Ticket/{ticketNumber}")]
		public Result GetCaseByTicketNum(string ticketNumber)
		{
			dynamic fs = new FusionService("CSAPI700C", Request);
			FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			bool isNullOrWhiteSpaceticketNumber = string.IsNullOrWhiteSpace(ticketNumber);
			

			fs.APP = "KE";
			if (!isNullOrWhiteSpaceticketNumber)
			{
				// Ticket-only search with OPTION B and the fixed PLANID, like the POST ticket
				// branch.
				fs.TICKET = HttpUtility.UrlDecode(ticketNumber).ToUpper(); fs.MODE = "C"; fs.OPTION = "B"; fs.PLANID = "00000000000";
			}
			else
			{
				var err = "ticketNumber is required";
				return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage" }, new[] { "8888", err });
			}

			dynamic result = fs.Execute();
			Global.LogInfo(classLogger, ControllerContext, result);

			return result;
		}

		[HttpGet]
		[Route("Ticket/{ticketNumber}/license/{license}/{state}")]
		public Result GetCaseByTicketNumAndLicense(string ticketNumber, string license, string state)
		{
			dynamic fs = new FusionService("CSAPI700C", Request);
			FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			bool isNullOrWhiteSpaceticketNumber = string.IsNullOrWhiteSpace(ticketNumber);
			bool isNullOrWhiteSpacelicense = string.IsNullOrWhiteSpace(license);
			bool isNullOrWhiteSpacestate = string.IsNullOrWhiteSpace(state);
			

			fs.APP = "KE";
			if (!isNullOrWhiteSpaceticketNumber && !isNullOrWhiteSpacelicense && !isNullOrWhiteSpacestate)
			{
				// Same fields as the POST ticket plus license branch, OPTION E.
				fs.TICKET = HttpUtility.UrlDecode(ticketNumber).ToUpper(); fs.MODE = "C"; fs.PLANID = "00000000000"; fs.OPTION = "E"; fs.DL = HttpUtility.UrlDecode(license).ToUpper(); fs.DLST = HttpUtility.UrlDecode(state).ToUpper();
			}
			else
			{
				var err = "ticketNumber, license, and state is required";
				return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage" }, new[] { "8888", err });
			}

			dynamic result = fs.Execute();
			Global.LogInfo(classLogger, ControllerContext, result);

			return result;
		}

		[HttpGet]
		[Route("Ticket/{ticketNumber}/tag/{tagNumber}/{state}")]
		public Result GetCaseByTicketNumAndTag(string ticketNumber, string tagNumber, string state)
		{
			dynamic fs = new FusionService("CSAPI700C", Request);
			FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			bool isNullOrWhiteSpaceticketNumber = string.IsNullOrWhiteSpace(ticketNumber);
			bool isNullOrWhiteSpacetagNumber = string.IsNullOrWhiteSpace(tagNumber);
			bool isNullOrWhiteSpacestate = string.IsNullOrWhiteSpace(state);

			fs.APP = "KE";
			if (!isNullOrWhiteSpaceticketNumber && !isNullOrWhiteSpacetagNumber && !isNullOrWhiteSpacestate)
			{
				// Same fields as the POST ticket plus tag branch, OPTION F; the state segment
				// fills TAGST.
				fs.TICKET = HttpUtility.UrlDecode(ticketNumber).ToUpper(); fs.MODE = "C"; fs.PLANID = "00000000000"; fs.OPTION = "F"; fs.TAG = HttpUtility.UrlDecode(tagNumber).ToUpper(); fs.TAGST = HttpUtility.UrlDecode(state).ToUpper();
			}
			else
			{
				var err = "ticketNumber, tagNumber, and state is required";
				return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage" }, new[] { "8888", err });
			}

			dynamic result = fs.Execute();
			Global.LogInfo(classLogger, ControllerContext, result);

			return result;
		}

		[HttpGet]
		[Route("Name/{lastName}/dob/{dateOfBirth}")]
		public Result GetCaseByLastNameAndDOB(string lastName, string dateOfBirth)
		{
			// Unlike the other actions, this one calls a different program and uses its own AT_AT_
			// field names, so it has no POST branch counterpart.
			dynamic fs = new FusionService("KE001SAPI", Request);
			FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			bool isNullOrWhiteSpacelastName = string.IsNullOrWhiteSpace(lastName); bool isNullOrWhiteSpacedateOfBirth = string.IsNullOrWhiteSpace(dateOfBirth);
			

			fs.AT_AT_APPC = "KE";
			if (!isNullOrWhiteSpacelastName && !isNullOrWhiteSpacedateOfBirth)
			{
				// AT_AT_ORDER is sent as the literal string "1, 2"; the last name is upper-cased
				// and the birth date only decoded.
				fs.AT_AT_ACTN = "I"; fs.AT_AT_ORDER = "1, 2"; fs.AT_AT_LASTNAME = HttpUtility.UrlDecode(lastName).ToUpper(); fs.AT_AT_BIRTHDTE = HttpUtility.UrlDecode(dateOfBirth);
			}
			else
			{
				var err = "lastName and dateOfBirth are required";
				return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage" }, new[] { "8888", err });
			}

			dynamic result = fs.Execute();
			Global.LogInfo(classLogger, ControllerContext, result);

			return result;
		}
		#endregion
    }
}
