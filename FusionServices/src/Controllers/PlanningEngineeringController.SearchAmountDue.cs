/*
 * Looks up amounts due for engineering charges on a project from a POST. Each form field is
 * URL-decoded, checked, and any failure is added to one shared error list. If any check fails, the
 * request ends with one error result. Otherwise the cleaned values are set on a dynamic
 * FusionService for "PZAPII20", which is then executed, logged and returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using System.Linq;
using System.Reflection;
using NLog;
using Newtonsoft.Json;
using System.Data.Common;
using IBM.Data.DB2.iSeries;
using System.Net.Http.Formatting;
using System.Web;
using Newtonsoft.Json.Serialization;

namespace FusionServices.Controllers
{
	public partial class PlanningEngineeringController : ApiController
	{

		[HttpPost]
		[Route("SearchAmountDue")]
		public Result PostSearchAmountDue([FromBody]FormDataCollection formData)  // Paying Engineering Charges
		{
			dynamic service = new FusionService("PZAPII20", Request);
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
			List<string> errors = new List<string>();

			string icProjectYear;
			string icProjectNumber;
			string icSelectAmountDue;

			string rows;

			dynamic lvRetVal;

			//
			//  process the projectYear value
			//
			icProjectYear = formData.Get("projectYear") ?? "";
			icProjectYear = HttpUtility.UrlDecode(icProjectYear).Trim();
			// A missing or blank field is not an error and is passed on as an empty string.
			if (String.IsNullOrWhiteSpace(icProjectYear))
			{
				icProjectYear = "";
			}
			else
			{
				//Keep the last 2 digits - strip off the 20
				if (icProjectYear.Length > 2)
				{
					int icProjectYearLen = icProjectYear.Length;
					// Only the last two characters are kept before the numeric check, so "2024"
					// becomes "24".
					icProjectYear = icProjectYear.Substring(icProjectYearLen - 2, 2);
				}
				if (!Global.IsNumeric(icProjectYear))
				{
					errors.Add("projectYear is invalid.  Must be numeric.  Max length is 2 digits.");
				}
				icProjectYear = icProjectYear.FillZero(2);
			}

			//
			//  process the projectNumber value
			//
			icProjectNumber = formData.Get("projectNumber") ?? "";
			icProjectNumber = HttpUtility.UrlDecode(icProjectNumber).Trim();
			if (String.IsNullOrWhiteSpace(icProjectNumber))
			{
				icProjectNumber = "";
			}
			else
			{
				// The length limit is tested on the raw input before FillZero, so a numeric
				// nine-digit value is still rejected.
				if (!Global.IsNumeric(icProjectNumber) || icProjectNumber.Length > 8)
				{
					errors.Add("projectNumber is invalid.  Must be numeric.  Max length is 8 digits.");
				}
				icProjectNumber = icProjectNumber.FillZero(8);
			}

			//
			//  process the selectAmountDue value
			//
			icSelectAmountDue = formData.Get("selectAmountDue") ?? "";
			icSelectAmountDue = HttpUtility.UrlDecode(icSelectAmountDue).Trim();
			if (String.IsNullOrWhiteSpace(icSelectAmountDue))
			{
				icSelectAmountDue = "";
			}
			else
			{
				if (icSelectAmountDue.Length > 1)
				{
					errors.Add("selectAmountDue is invalid.  Muist be Y/N.");
				}
			}

			//
			//  process the rows value
			//
			rows = formData.Get("rows") ?? "";
			rows = HttpUtility.UrlDecode(rows);
			if (String.IsNullOrWhiteSpace(rows))
			{
				rows = "";
			}
			else
			{
				if (!Global.IsNumeric(rows) || rows.Length > 9)
				{
					errors.Add("rows is invalid.  Max length is 9 digits.");
				}
			}

			//
			//  return with a set of errors.
			//
			if (errors.Count > 0)
			{
				// All messages are joined with ", ", so the caller sees every invalid field at
				// once, and the service is not executed.
				return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
			}

			// Because service is dynamic, these property names are resolved only at run time.
			service.SLTAMTDUE = icSelectAmountDue;
			service.LASTPYER = icProjectYear;
			service.LASTPNBR = icProjectNumber;
			service.ROWS = rows;

			lvRetVal = service.Execute();

			// The result is logged before it is returned as is.
			Global.LogInfo(classLogger, ControllerContext, lvRetVal);

			return lvRetVal;

		}  //  end of the method.

	}  //  end of the class.

}  //  end of the namespace.
