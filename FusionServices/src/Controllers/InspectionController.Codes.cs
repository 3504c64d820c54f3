/*
 * Exposes four GET endpoints that return code lists, or the details of one inspection type, by
 * setting up a dynamic FusionService job and running it. Each action builds the job from the
 * request, calls FusionService.Authorize, sets job fields, executes the job, logs the result
 * through the shared classLogger and returns it unchanged. Only the inspection-type endpoint
 * validates its input first.
 */
using FusionServices.Controllers;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
	public partial class InspectionController : ApiController
	{
		[HttpGet]
		[Route("InspectorIDCodes")]
		public Result GetInspectorIDCodes()
		{
			// The job is created before Authorize is called, and every action in this class
			// follows that same order.
			dynamic jobInfo = new FusionService("HTAPII03", Request);
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			jobInfo.AT_FileName = "BP945AP";
			dynamic result = jobInfo.Execute();
			Global.LogInfo(classLogger, ControllerContext, result);
			return result;
		}

		[HttpGet]
		[Route("InspectionResultCodes")]
		public Result GetInspectionResultCodes()
		{
			dynamic jobInfo = new FusionService("HTAPII03", Request);
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			jobInfo.AT_FileName = "BP978AP";
			dynamic result = jobInfo.Execute();
			Global.LogInfo(classLogger, ControllerContext, result);
			return result;
		}

		[HttpGet]
		[Route("InspectionTypeCodes")]
		public Result GetInspectionTypeCodes()
		{
			dynamic jobInfo = new FusionService("HTAPIQRY", Request);
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			jobInfo.INFILE = "BP940AP";
			jobInfo.ACTION = 'I';
			dynamic result = jobInfo.Execute();
			Global.LogInfo(classLogger, ControllerContext, result);
			return result;
		}

		[HttpGet]
		[Route("InspectionTypeInfo/{inspectionType}")]
		public Result GetInspectionTypeInfo(String inspectionType)
		{
			dynamic jobInfo = new FusionService("HTAPIQRY", Request);
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			var errors = new List<String>();

			var insType = inspectionType;

			// Decoding comes before validation, so the length check runs on the decoded text:
			// "ab%20c" becomes "ab c", is uppercased to "AB C", and passes at length 4.
			insType = HttpUtility.UrlDecode(insType);

			if (String.IsNullOrWhiteSpace(insType))
			{
				errors.Add("inspectionType is required.");
			}
			else
			{
				insType = insType.ToUpper();

				if (insType.Length > 4)
				{
					errors.Add("inspectionType is invalid.  Max length is 4 char.");
				}
			}

			// At most one of the two messages can be added, and any error returns before the job
			// is configured or executed.
			if (errors.Count > 0)
			{
				return FusionService.ErrorResult("8888", String.Join(", ", errors));
			}

			jobInfo.INFILE = "BP940AP";
			jobInfo.ACTION = 'I';
			jobInfo.IN_FLD_01 = "BPINTP";
			jobInfo.IN_OPR_01 = '=';
			// The value is wrapped in single quotes with any embedded quote doubled, so O'K is
			// sent as 'O''K'.
			jobInfo.IN_VAL_01 = "'" + insType.Replace("'", "''") + "'";

			dynamic result = jobInfo.Execute();
			Global.LogInfo(classLogger, ControllerContext, result);
			return result;
		}
	}
}
