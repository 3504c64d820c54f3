/*
 * Adds or deletes miscellaneous-info records tied to a location through the LXAPI085 SOAP service,
 * using two POST endpoints. Each endpoint fills a PostLandFormBody through Validate and adds its
 * own required-field errors. If any error is found, it returns a result with code "8888" without
 * contacting the service. The add path can look up the misc code to fill a blank text or special
 * note, and it stamps blank date parts with today's date. The delete path reads the record first
 * to get its RecordNo, then sends a DELETE carrying it. SendMiscInfoUpdate makes every service
 * call and turns the reply or an exception into a Result.
 */
using FusionServices.LandSvc;
using FusionServices.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web;
using System.Web.Http;
using System.Xml;
using NLog;

namespace FusionServices.Controllers
{
	public partial class LandController : ApiController
	{
		/// <summary>
		/// Calls LXAPI085 IBM MVEX program
		/// </summary>
		/// <param name="formData">Forms collection from Post</param>
		/// <returns>Result object holding .Rows</returns>
		[HttpPost]
		[Route("MiscInfoParcelAdd")]
		public Result PostMiscInfoParcelAdd([FromBody] FormDataCollection formData)
		{
			FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			// Add Misc Info to an estate by parcel ID so that it becomes joined by
			// ParcelID
			PostLandFormBody landData = new PostLandFormBody();

			// The checks below append to the list Validate returns, so every missing field ends up
			// in one combined message.
			List<string> errors = Validate(formData, landData);

			if (string.IsNullOrWhiteSpace(landData.LocationID))
			{
				errors.Add("LocationID required.");
			}
			if (string.IsNullOrWhiteSpace(landData.MiscCode))
			{
				errors.Add("MiscCode required.");
			}
			if (string.IsNullOrWhiteSpace(landData.MiscCodeAppl))
			{
				errors.Add("MiscCodeAppl required.");
			}

			if (errors.Count == 0)
			{
				// The lookup runs only when no errors were found so far, and when either the text
				// or the note is blank; a blank note alone is enough to trigger it.
				if (string.IsNullOrWhiteSpace(landData.MiscInfoText) || string.IsNullOrWhiteSpace(landData.SpecialNote))
				{
					Result miscCodeResult = GetMiscCodeByCode(landData.MiscCode, landData.MiscCodeAppl);

					string miscCodeError = miscCodeResult.OutputParms["ErrorCode"].ToString();
					// Only "0000" counts as success. On any other code both fields stay as they
					// were, so a blank MiscInfoText is then rejected by the check below, while a
					// blank SpecialNote is sent as is.
					if ("0000" == miscCodeError)
					{
						if(string.IsNullOrWhiteSpace(landData.MiscInfoText))
						{
							// A success code is taken to mean at least one row came back; the
							// first row supplies the defaults.
							string miscCodeDesc = miscCodeResult.Rows[0]["MiscCodeDesc"].ToString();
							landData.MiscInfoText = miscCodeDesc;
						}

						if (string.IsNullOrWhiteSpace(landData.SpecialNote))
						{
							string specialNote = miscCodeResult.Rows[0]["SpecialNote"].ToString();
							landData.SpecialNote = specialNote;
						}
					}
				}
			}
			// This runs even when earlier errors exist, since the lookup was skipped in that case,
			// so this message can appear alongside them.
			if (string.IsNullOrWhiteSpace(landData.MiscInfoText))
			{
				errors.Add("MiscInfoText required.");
			}
			// If dates are blank, stamp with current system date.
			DateTime now = DateTime.Now;
			// Each date part is filled on its own, so a caller who supplies only the day keeps it
			// and gets the current month and year; a month of 3 becomes "03".
			if (string.IsNullOrWhiteSpace(landData.MiscInfoDateMM))
			{
				landData.MiscInfoDateMM = Helpers.FillZero(now.Month.ToString(), 2);
			}
			if (string.IsNullOrWhiteSpace(landData.MiscInfoDateDD))
			{
				landData.MiscInfoDateDD = Helpers.FillZero(now.Day.ToString(), 2);
			}
			if (string.IsNullOrWhiteSpace(landData.MiscInfoDateYY))
			{
				// Substring(2, 2) keeps the last two digits of the four-digit year.
				landData.MiscInfoDateYY = now.Year.ToString().Substring(2, 2);
			}

			if (errors.Count > 0)
			{
				return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage", "Status" }, new string[] { "8888", string.Join(", ", errors.ToArray()), "Error" });
			}

			// These three values are set after validation, so they replace anything the form
			// supplied for them.
			landData.Order = "LOC";
			landData.DocumentSearch = "PARCELXREF";
			landData.Function = "WRITE";
			Result result = SendMiscInfoUpdate(landData);
			return result;
		}

		/// <summary>
		/// Calls LXAPI085 IBM MVEX program
		/// </summary>
		/// <param name="formData">Forms collection from Post</param>
		/// <returns>Result object holding .Rows</returns>
		[HttpPost]
		[Route("MiscInfoParcelDelete")]
		public Result PostMiscInfoParcelDelete([FromBody] FormDataCollection formData)
		{
			FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			// Delete Misc Info to an estate by parcel ID using the 
			// combination of ParcelID and Misc Code
			PostLandFormBody landData = new PostLandFormBody();

			List<string> errors = Validate(formData, landData);

			if (string.IsNullOrWhiteSpace(landData.LocationID))
			{
				errors.Add("LocationID required.");
			}
			if (string.IsNullOrWhiteSpace(landData.MiscCode))
			{
				errors.Add("MiscCode required.");
			}
			if (string.IsNullOrWhiteSpace(landData.MiscCodeAppl))
			{
				errors.Add("MiscCodeAppl required.");
			}

			if (errors.Count > 0)
			{
				return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage", "Status" }, new string[] { "8888", string.Join(", ", errors.ToArray()), "Error" });
			}

			// The first call is a read by application code, used only to find the record's key.
			landData.Order = "APPLCODE";
			landData.DocumentSearch = "PARCELXREF";
			landData.Function = "READRECORD";
			Result result = SendMiscInfoUpdate(landData);

			// The parameter RECORD-NO is a key field to delete, so do a READ first to get the value
			string error = result.OutputParms["ErrorCode"].ToString();
			// A failed read is returned to the caller unchanged, and no delete is attempted.
			if ("0000" != error)
			{
				return result;
			}

			// Only the first row's RecordNo is used; every other field keeps its value, so the
			// DELETE carries the same keys as the read.
			landData.RecordNo = result.Rows[0]["RecordNo"].ToString();
			landData.Function = "DELETE";
			result = SendMiscInfoUpdate(landData);
			return result;
		}

		private Result SendMiscInfoUpdate(PostLandFormBody landData)
		{
			RequestType requestType = RequestType.MiscInfoUpd;

			Credentials credentials = new Credentials();
			// The stored user and password are passed as PsRid and UserSid in the security header.
			SecAttributes secAttrs = new SecAttributes
			{
				PsRid = credentials.User,
				UserSid = credentials.Password
			};

			EnvAttributes envAttrs = new EnvAttributes
			{
				ProgramLib = ProgramLibrary,
				DataLib = Global.DataLibrary,
				Application = Global.AppCode,
				Environment = Global.Env,
				AdditionalLib = "",
				Suffix = ""
			};

			// Every form value is URL-decoded before being placed into the service input.
			LmApi085In inputs = new LmApi085In
			{
				Function = HttpUtility.UrlDecode(landData.Function),
				Order = HttpUtility.UrlDecode(landData.Order),
				LocationId = HttpUtility.UrlDecode(landData.LocationID),
				MiscCode = HttpUtility.UrlDecode(landData.MiscCode),
				MiscCodeAppl = HttpUtility.UrlDecode(landData.MiscCodeAppl),
				MiscInfoText = HttpUtility.UrlDecode(landData.MiscInfoText),
				MiscInfoDateDD = HttpUtility.UrlDecode(landData.MiscInfoDateDD),
				MiscInfoDateMM = HttpUtility.UrlDecode(landData.MiscInfoDateMM),
				MiscInfoDateYY = HttpUtility.UrlDecode(landData.MiscInfoDateYY),
				MiscSeqNo = HttpUtility.UrlDecode(landData.MiscSeqNo),
				SpecialNote = HttpUtility.UrlDecode(landData.SpecialNote),
				DocumentSearch = HttpUtility.UrlDecode(landData.DocumentSearch),
				RecordNo = HttpUtility.UrlDecode(landData.RecordNo),
				Subdivision1 = HttpUtility.UrlDecode(landData.Subdivision1),
				Subdivision2 = HttpUtility.UrlDecode(landData.Subdivision2),
			};

			// Both objects are created before the try block, so that after an exception the
			// conversion below still receives an empty response.
			MessageInfo messageInfoOut = new MessageInfo();
			LmApi085Rsp response = new LmApi085Rsp();

			// Calculate the total time taken to make requests and return answers
			Stopwatch sw = new Stopwatch();
			sw.Start();
			try
			{
				// Builds a SOAP 1.1 binding with iso-8859-1 text over HTTP, with a 30-second
				// receive timeout.
				var binding = new CustomBinding(
					new CustomTextMessageBindingElement("iso-8859-1", "text/xml", MessageVersion.Soap11),
					new HttpTransportBindingElement());
				binding.ReceiveTimeout = new TimeSpan(0, 0, 30);

				var address = new EndpointAddress(ServiceURL + "/LXAPI085WC");
				var client = new MiscInfoUpd_PortTypeClient(binding, address);
				MiscInfoUpdRequestBody body = new MiscInfoUpdRequestBody
				{
					EnvAttributes = envAttrs,
					SecAttributes = secAttrs,
					LmApi085In = inputs,
				};

				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(Helpers.SerializeToString(body));

				response = client.MiscInfoUpd(secAttrs, envAttrs, inputs, out messageInfoOut);
			}
			catch (Exception ex)
			{
				// The exception is logged and returned as a MessageInfo with Status "Exception",
				// so the caller gets a Result instead of an error.
				classLogger.ErrorException("Misc Info Update", ex);
				messageInfoOut = new MessageInfo()
				{
					Message = ex.Message,
					Status = "Exception"
				};
			}

			// Marshal a MessageInfoOut + MiscInfoUpdRsp into XmlDocument
			MiscInfoUpdResponseBody responseBody = new MiscInfoUpdResponseBody();
			// The response and message info are merged into one body, then serialized and parsed
			// as XML for ConvertXmltoResultNoSoap.
			responseBody.LmApi085Rsp = response;
			responseBody.MessageInfo = messageInfoOut;

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(Helpers.SerializeToString(responseBody));

			// Convert XMLDocument into a simple Result object
			Result rtnResult = ConvertXmltoResultNoSoap(doc, requestType);
			// The stopwatch is still running here, so the time includes serialization and
			// conversion as well as the service call.
			rtnResult.ServerElapsedTime = sw.Elapsed;
			return rtnResult;
		}
	}
}
