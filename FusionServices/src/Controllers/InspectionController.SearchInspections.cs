/*
 * Validates and normalizes the form fields of an inspection search, then passes them to a
 * dynamically typed FusionService object and returns what its Execute call yields. The service
 * object is created first and authorization is checked next. All input errors are gathered into
 * one list, so a single failed request reports every bad field at once. Values reach the service
 * only after that list comes back empty, and the result is logged before it is returned.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Web.Http;

#endregion Using Directives

namespace FusionServices.Controllers
{
	public partial class InspectionController : ApiController
	{
		#region public Result PostSearchInspections(FormDataCollection formData)

		[HttpPost(), Route("SearchInspections")]
		public Result PostSearchInspections([FromBody] FormDataCollection formData)
		{
			// The object is dynamic, so the property names assigned further down are resolved only
			// at run time.
			dynamic objSvr = new FusionService("BPAPII43", Request);
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			//validate inputs
			var errList = new List<string>();
			// A missing field becomes an empty string, so later checks never see null; only this
			// field is trimmed, and the trim runs before URL decoding.
			string applicationYear = formData.Get("applicationYear") ?? "";
			applicationYear = applicationYear.Trim();
			applicationYear = HttpUtility.UrlDecode(applicationYear);
			//ensure 2 characters in length, numeric
			if (string.IsNullOrWhiteSpace(applicationYear)) { errList.Add("applicationYear is required."); }
			else
			{
				// A longer year keeps its last two characters, e.g. "2024" becomes "24".
				if (applicationYear.Length > 2)
				{
					int len = applicationYear.Length;
					applicationYear = applicationYear.Substring((len - 2), 2);
				}
				if (!Global.IsNumeric(applicationYear)) { errList.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits."); }
				// This runs even after a failed numeric check, which does no harm because any
				// listed error returns before the values are used.
				applicationYear = Helpers.FillZero(applicationYear, 2);
			}

			string applicationNumber = formData.Get("applicationNumber") ?? "";
			applicationNumber = HttpUtility.UrlDecode(applicationNumber);
			//ensure 8 characters in length, numeric
			if (string.IsNullOrWhiteSpace(applicationNumber)) { errList.Add("applicationNumber is required."); }
			else
			{
				if ((!Global.IsNumeric(applicationNumber)) || (applicationNumber.Length > 8)) { errList.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits."); }
				applicationNumber = Helpers.FillZero(applicationNumber, 8);//fill with zeros if not 8 in length
			}

			// This field and the other optional ones below are checked only when given; a blank
			// stays empty and is sent to the service that way.
			string startNumber = formData.Get("startNumber") ?? "";
			startNumber = HttpUtility.UrlDecode(startNumber);
			if (!string.IsNullOrWhiteSpace(startNumber))
			{
				if ((!Global.IsNumeric(startNumber)) || (startNumber.Length > 3)) { errList.Add("startNumber is invalid.  Must be numeric.  Max length is 3 digits."); }
				startNumber = Helpers.FillZero(startNumber, 3);//fill with zeros if not 3 in length
			}

			string startSequence = formData.Get("startSequence") ?? "";
			startSequence = HttpUtility.UrlDecode(startSequence);
			if (!string.IsNullOrWhiteSpace(startSequence))
			{
				if ((!Global.IsNumeric(startSequence)) || (startSequence.Length > 3)) { errList.Add("startSequence is invalid.  Must be numeric.  Max length is 3 digits."); }
				startSequence = Helpers.FillZero(startSequence, 3);//fill with zeros if not 3 in length
			}

			string permitType = formData.Get("permitType") ?? "";
			permitType = HttpUtility.UrlDecode(permitType);
			if (!string.IsNullOrWhiteSpace(permitType))
			{
				if (permitType.Length > 4) { errList.Add("permitType is invalid.  Max length is 4 chars."); }
				permitType = permitType.ToUpper();
			}

			string permitSequence = formData.Get("permitSequence") ?? "";
			permitSequence = HttpUtility.UrlDecode(permitSequence);
			if (!string.IsNullOrWhiteSpace(permitSequence))
			{
				if ((!Global.IsNumeric(permitSequence)) || (permitSequence.Length > 2)) { errList.Add("permitSequence is invalid.  Must be numeric.  Max length is 2 digits."); }
				permitSequence = Helpers.FillZero(permitSequence, 2);//fill with zeros if not 2 in length
			}

			string function = formData.Get("function") ?? "";
			function = HttpUtility.UrlDecode(function);
			//ensure 1 characters in length
			if (string.IsNullOrWhiteSpace(function)) { function = "I"; }
			else
			{
				if (function.Length > 1) { errList.Add("function is invalid.  Max length is 1 char."); }
				function = function.ToUpper();
			}

			string rows = formData.Get("rows") ?? "";
			rows = HttpUtility.UrlDecode(rows);
			//ensure 4 characters in length, numeric
			if (string.IsNullOrWhiteSpace(rows)) { rows = "1000"; }
			else
			{
				if ((!Global.IsNumeric(rows)) || (rows.Length > 4)) { errList.Add("rows is invalid.  Max length is 4 digits."); }
				rows = rows.ToUpper();
			}

			// The messages are joined with ", " into one error result, and nothing is sent to the
			// service.
			if (errList.Count > 0) { return FusionService.ErrorResult("8888", string.Join(", ", errList.ToArray())); }

			// By this point every field has passed its checks, and the optional ones may still be
			// empty.
			objSvr.APPYER = applicationYear;
			objSvr.APPNBR = applicationNumber;
			objSvr.STNO = startNumber;
			objSvr.STSEQ = startSequence;
			objSvr.PMTYP = permitType;
			objSvr.PMSEQ = permitSequence;
			objSvr.FUNC = function;
			objSvr.ROWS = rows;

			var returnValue = objSvr.Execute();

			// The service result is logged first and then returned to the caller unchanged.
			Global.LogInfo(classLogger, ControllerContext, returnValue);
			return returnValue;
		}

		#endregion public Result PostSearchInspections(FormDataCollection formData)
	}
}
