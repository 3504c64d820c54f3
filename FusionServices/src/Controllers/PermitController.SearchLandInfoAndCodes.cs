/*
 * Exposes four PermitController Web API endpoints. Each one builds a dynamic FusionService bound
 * to a backend program name, passes the request and the current method to FusionService.Authorize,
 * calls Execute, logs the Result and returns it. The two POST land-info searches first read and
 * URL-decode form fields and gather every validation message into one list. Only when that list is
 * empty do they copy the normalized values onto the service as properties before Execute;
 * otherwise they return one error result. The two GET code lookups take no input.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Http;
using System.Net.Http.Formatting;

using NLog;
using System.Web.UI.WebControls;
using System.Reflection;
using System.Linq;

namespace FusionServices.Controllers
{
	 public partial class PermitController : System.Web.Http.ApiController
	 {
		  /// <summary>
		  /// Searches land info by street address
		  /// </summary>
		  /// <returns></returns>
		  [HttpPost]
		  [Route("Application/SearchLandInfo/ByAddress")]
		  public Result PostSearchLandInfoByAddress([FromBody] FormDataCollection formData)
		  {
				dynamic Srv = new FusionService("BPAPII59", Request);
				FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
				List<string> errorMsgs = new List<string>();

				//Get parameters..........

				string streetName = formData.Get("streetName");
				// A missing field decodes to null, which the whitespace check below reports as
				// required rather than failing later.
				streetName = HttpUtility.UrlDecode(streetName);
				if (String.IsNullOrWhiteSpace(streetName))
				{
					 errorMsgs.Add("streetName is required.");
				}
				else
				{
					 // Uppercasing happens only after a non-blank check, so a blank name never
					 // reaches ToUpper.
					 streetName = Helpers.Truncate(streetName, 25).ToUpper();
				}

				string streetNumber = formData.Get("streetNumber");
				// The street number is optional: a missing field becomes an empty string, so
				// STRNBR is never assigned null.
				if (streetNumber == null)
					 streetNumber = "";
				streetNumber = HttpUtility.UrlDecode(streetNumber);
				if (!String.IsNullOrWhiteSpace(streetNumber))
				{
					 // Only non-blank values are validated, so an empty or whitespace-only number
					 // passes through unchanged to STRNBR.
					 if (!Global.IsNumeric(streetNumber) || streetNumber.Length > 7)
					 {
						  errorMsgs.Add("streetNumber is invalid.  Must be numeric.  Max length is 7 digits.");
					 }
				}

				// Rows defaults to "0050" when the field is absent, and again below when it
				// decodes to blank.
				string rows = formData.Get("rows");
				if (rows == null)
					 rows = "0050";
				rows = HttpUtility.UrlDecode(rows);
				if (String.IsNullOrWhiteSpace(rows))
				{
					 rows = "0050";
				}
				else if (!Global.IsNumeric(rows) || rows.Length > 4)
				{
					 errorMsgs.Add("rows is invalid.  Must be numeric.  Max length is 4 digits.");
				}
				// Padding runs even after a validation error, but the error branch below returns
				// before the padded value is used.
				rows = Helpers.FillZero(rows, 4);

				// Page number follows the same pattern as rows, with default "00001" and a maximum
				// of 5 digits.
				string pageNum = formData.Get("pageNumber");
				if (pageNum == null)
					 pageNum = "00001";
				pageNum = HttpUtility.UrlDecode(pageNum);
				if (String.IsNullOrWhiteSpace(pageNum))
				{
					 pageNum = "00001";
				}
				else if (!Global.IsNumeric(pageNum) || pageNum.Length > 5)
				{
					 errorMsgs.Add("pageNumber is invalid.  Must be numeric.  Max length is 5 digits.");
				}
				pageNum = Helpers.FillZero(pageNum, 5);

				//Process results only if we have valid parameters
				if (errorMsgs.Count > 0)
				{
					 // All messages are joined into one string, e.g. a blank name and bad rows
					 // give "streetName is required., rows is invalid.  Must be numeric.  Max
					 // length is 4 digits." under code 8888; this path is not logged.
					 return FusionService.ErrorResult("8888", String.Join(", ", errorMsgs.ToArray()));
				}
				else
				{
					 // The service properties must be set before Execute, since Execute is what
					 // sends them to the backend program.
					 Srv.STRNAM = streetName;
					 Srv.STRNBR = streetNumber;
					 Srv.ROWS = rows;
					 Srv.PAGEN = pageNum;
					 Result result = Srv.Execute();

					 Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
					 return result;
				}
		  }

		  /// <summary>
		  /// Searches land info by parcel
		  /// </summary>
		  /// <returns></returns>
		  [HttpPost]
		  [Route("Application/SearchLandInfo/ByParcel")]
		  public Result PostSearchLandInfoByParcel([FromBody] FormDataCollection formData)
		  {
				dynamic Srv = new FusionService("BPAPII59", Request);
				FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
				List<string> errorMsgs = new List<string>();

				//Get parameters..........

				string parcel = formData.Get("parcel");
				parcel = HttpUtility.UrlDecode(parcel);
				if (String.IsNullOrWhiteSpace(parcel))
				{
					 errorMsgs.Add("parcel is required.");
				}
				else
				{
					 // Truncation applies to the raw hyphenated input, before padding, so the
					 // padded value can be longer than 60 characters.
					 parcel = Helpers.Truncate(parcel, 60);
					 if (parcel.Contains("-"))  // API needs each -separated segment padded to 6 chars
					 {
						  // Split drops the hyphens, so "12-345" becomes two segments that are
						  // each padded and concatenated without a separator. A parcel with no
						  // hyphen is sent as entered after truncation.
						  string[] parts = parcel.Split('-');
						  string newParcel = "";
						  foreach (string part in parts)
						  {
								newParcel += Helpers.FillRight(part, ' ', 6);
						  }
						  parcel = newParcel;
					 }
				}

				string rows = formData.Get("rows");
				if (rows == null)
					 rows = "0050";
				rows = HttpUtility.UrlDecode(rows);
				if (String.IsNullOrWhiteSpace(rows))
				{
					 rows = "0050";
				}
				else if (!Global.IsNumeric(rows) || rows.Length > 4)
				{
					 errorMsgs.Add("rows is invalid.  Must be numeric.  Max length is 4 digits.");
				}
				rows = Helpers.FillZero(rows, 4);

				string pageNum = formData.Get("pageNumber");
				if (pageNum == null)
					 pageNum = "00001";
				pageNum = HttpUtility.UrlDecode(pageNum);
				if (String.IsNullOrWhiteSpace(pageNum))
				{
					 pageNum = "00001";
				}
				else if (!Global.IsNumeric(pageNum) || pageNum.Length > 5)
				{
					 errorMsgs.Add("pageNumber is invalid.  Must be numeric.  Max length is 5 digits.");
				}
				pageNum = Helpers.FillZero(pageNum, 5);

				//Process results only if we have valid parameters
				if (errorMsgs.Count > 0)
				{
					 return FusionService.ErrorResult("8888", String.Join(", ", errorMsgs.ToArray()));
				}
				else
				{
					 // This endpoint uses the same backend program as the address search but sets
					 // PARCEL in place of the street fields.
					 Srv.PARCEL = parcel;
					 Srv.ROWS = rows;
					 Srv.PAGEN = pageNum;
					 Result result = Srv.Execute();

					 Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
					 return result;
				}
		  }

		  /// <summary>
		  /// Gets Appl Type Codes and Descriptions
		  /// </summary>
		  /// <returns></returns>
		  [HttpGet]
		  [Route("Application/ApplTypeCodesDescs")]
		  public Result GetApplTypeCodesDescs()
		  {
				//Setup
				dynamic Srv = new FusionService("BPAPII68", Request);
				// Lookup endpoints take no parameters, so the flow is only authorize, execute, log
				// and return.
				FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

				//Get Results
				Result result = Srv.Execute();

				//Return Result
				Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
				return result;
		  }

		  /// <summary>
		  /// Gets User Defined Status Codes
		  /// </summary>
		  /// <returns></returns>
		  [HttpGet]
		  [Route("Application/UserDefStatusCodes")]
		  public Result GetUserDefStatusCodes()
		  {
				//Setup
				dynamic Srv = new FusionService("BPAPII69", Request);
				// Same flow as the type-code lookup, but bound to a different backend program.
				FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

				//Get Results
				Result result = Srv.Execute();

				//Return Result
				Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
				return result;
		  }
	 }
}
