/*
 * Exposes Land record lookups over Web API under the v{id}/Naviline/Land prefix.
 * PostLocationInquiry calls a generated SOAP client directly. Every other action fills a
 * PostLandFormBody, builds inquiry XML with CreateInquiryXml, sends it with SendInquiryRequest and
 * turns the reply into a Result with ConvertXmltoResult. Read actions send one READRECORD. Search
 * actions open a cursor with STARTNEXT or STARTPRIOR, then repeat READNEXT or READPRIOR up to the
 * requested row count, appending each reply's rows. Each action authorizes first, answers
 * validation failures with code 8888 and caught exceptions with 9991. The constructor shares an
 * initialized flag to warm up the backend once.
 */
using FusionServices.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;
using System.Xml;

using NLog;

namespace FusionServices.Controllers
{
    [RoutePrefix("v{id:int}/Naviline/Land")]
	public partial class LandController : ApiController
	{
		private string debugMsg;  //Used to collect Debug Message
		private LogLevel debugLevel = LogLevel.Trace;
		/// <summary>
		/// Taken from Global.ProgramLibrary. It is both the last path segment of ServiceURL and the
		/// ProgramLib sent in the SOAP environment attributes.
		/// </summary>
		private string ProgramLibrary;
		private string Port;
        /// <summary>
        /// Base address that PostLocationInquiry extends with /LXAPI135WC. It is built once per
        /// controller instance in the constructor.
        /// </summary>
        private string ServiceURL;


        public LandController()
		{
			ProgramLibrary = Global.ProgramLibrary;
			Port = "81";
            string serverHost = Global.GetAppSetting("SPS:Server", "appserver.example");
            ServiceURL = "http://" + serverHost + ":" + Port + "/" + ProgramLibrary;

            // Send a lookup to pre-warm the library
            if (!initialized)
            {
                // The warm-up runs the real inquiry action for LocationID 1, ordered by
                // LOCATIONID, and discards the returned Result.
                try
                {
                    var dic = new Dictionary<string, string>();

                    // These keys are what Validate reads from the form, so the warm-up goes
                    // through the same parsing as a client POST.
                    dic.Add("Order", "LOCATIONID");
                    dic.Add("Function", "READRECORD");
                    dic.Add("LocationID", "1");

                    FormDataCollection formData = new FormDataCollection(dic);

                    PostLocationInquiry(formData);

                    // This is reached only if PostLocationInquiry returned without throwing. A
                    // failed warm-up leaves the flag false, so the attempt repeats the next time a
                    // controller is constructed.
                    initialized = true;
                }
                catch (Exception ex)
                {
                    // Warm-up failures are logged at Info level only and never rethrown, so
                    // constructing the controller still succeeds. The null check skips logging
                    // when no logger is available.
                    if(classLogger!=null)
                        classLogger.Info("LandControll initiation error: " + ex.Message);
                }
            }
        }

		/// <summary>
		/// Reads one location record through the SOAP client rather than the XML inquiry path the
		/// other actions use. Order, Function and LocationID come from the form via Validate, are
		/// URL-decoded into LmApi135In, and the reply plus its MessageInfo are serialized back to
		/// XML and converted with ConvertXmltoResultNoSoap. Only the SOAP call itself sits inside a
		/// try; failures before or after it propagate to the caller.
		/// </summary>
		[Route("LocationInquiry")]
		[HttpPost]
		public Result PostLocationInquiry([FromBody] FormDataCollection formData)
		{
			// Authorization is checked before any parsing, with this action's MethodBase passed
			// along.
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
			// get Credentials for Soap calls
			var profileCredentials = new FusionServices.Models.Credentials();

			// init object
			PostLandFormBody formBody = new PostLandFormBody();

			//Parse form data and get results
			List<string> validationErrors = Validate(formData, formBody);

            // LocationID is the only field this action requires itself. Validate may already have
            // added errors for other fields, and all of them are reported together.
            if (string.IsNullOrWhiteSpace(formBody.LocationID))
            {
                validationErrors.Add("LocationID required for Location update.");
            }


			if (validationErrors.Count > 0)
			{
				// All messages are joined with ", " under code 8888. Only this action also adds a
				// Status column set to Error; the other actions' 8888 results carry just ErrorCode
				// and ErrorMessage.
				return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage", "Status" }, new string[] { "8888", String.Join(", ", validationErrors.ToArray()), "Error" });
			}

			// get credentials
			FusionServices.LandSvc.SecAttributes secAttributes = new FusionServices.LandSvc.SecAttributes()
			{
				PsRid = profileCredentials.User,        //UserName
				UserSid = profileCredentials.Password   //Password
			};


			// Environment attributes come from Global settings plus this controller's
			// ProgramLibrary. AdditionalLib and Suffix are sent as empty strings.
			FusionServices.LandSvc.EnvAttributes envParam = new FusionServices.LandSvc.EnvAttributes()
			{
				ProgramLib = ProgramLibrary,
				DataLib = Global.DataLibrary,
				Application = Global.AppCode,
				Environment = Global.Env,
				AdditionalLib = "",
				Suffix = ""
			};


			// Each form value is URL-decoded again before it is placed into the SOAP request.
			FusionServices.LandSvc.LmApi135In inPut = new FusionServices.LandSvc.LmApi135In()
			{
                Function = HttpUtility.UrlDecode(formBody.Function), 
                Order = HttpUtility.UrlDecode(formBody.Order), 
                LocationId = HttpUtility.UrlDecode(formBody.LocationID), 
			};


			// oData starts as an empty response object, so data.LmApi135Rsp below is not null even
			// when the call throws.
			var oData = new FusionServices.LandSvc.LmApi135Rsp();
			FusionServices.LandSvc.MessageInfo messageInfo = null;

			// Setup request and results.
			RequestType requestType = RequestType.Land;

			// Create stopwatch
			Stopwatch stopwatch = new Stopwatch();
			// This stopwatch is never stopped. Elapsed is read while it is still running, so the
			// reported time also covers serialization and conversion.
			stopwatch.Start();

			try
			{
				// Sends SOAP 1.1 text messages encoded as iso-8859-1 with content type text/xml
				// over plain HTTP transport. A new binding and client are created on every
				// request.
				var b = new System.ServiceModel.Channels.CustomBinding(new CustomTextMessageBindingElement("iso-8859-1", "text/xml", System.ServiceModel.Channels.MessageVersion.Soap11), new System.ServiceModel.Channels.HttpTransportBindingElement());
				// ReceiveTimeout is 30 seconds; a slower reply ends in an exception, which the
				// catch below turns into a MessageInfo.
				b.ReceiveTimeout = new TimeSpan(0, 0, 30);
				var e = new System.ServiceModel.EndpointAddress(ServiceURL + "/LXAPI135WC");

				var WCSClient = new FusionServices.LandSvc.LocationInq_PortTypeClient(b, e);

				// LocationInq returns the response body and hands back the backend's status text
				// through the out messageInfo.
				oData = WCSClient.LocationInq(secAttributes, envParam, inPut, out messageInfo);
			}
			catch (Exception ex)
			{
				// A transport or SOAP failure is logged and replaced by a MessageInfo with Status
				// set to Exception. The method then carries on and still returns a converted
				// Result instead of throwing.
				classLogger.ErrorException("Location Inquiry", ex);
				messageInfo = new FusionServices.LandSvc.MessageInfo()
				{
					Message = ex.Message,
					Status = "Exception"
				};
			}

			// The response and MessageInfo are wrapped in one body object, so the same XML shape
			// reaches the converter whether the call succeeded or failed.
			var data = new FusionServices.LandSvc.LocationInqResponseBody();
			data.LmApi135Rsp = oData;
			data.MessageInfo = messageInfo;

			XmlDocument doc = new XmlDocument();

			// Helpers.SerializeToString produces the XML text that the XmlDocument loads. This
			// step runs outside the try, so a load failure propagates to the caller.
			doc.LoadXml(Helpers.SerializeToString(data));

			// Convert Raw XML Results to Result object to bind to output
			Result output = ConvertXmltoResultNoSoap(doc, requestType);

			output.ServerElapsedTime = stopwatch.Elapsed;

			return output;
		}

		/// <summary>
		/// Single-record lookup by location ID taken from the URL path. The decoded ID must be
		/// numeric and at most 9 characters. It is then passed through Helpers.FillZero with width
		/// 9 and sent as a READRECORD ordered by LOCATIONID.
		/// </summary>
		[Route("ByLocID/{locationID}")]
		[HttpGet]
		public Result GetLandByLocationID(string locationID)
		{
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			//Parse form data and get results
			try
			{
				var formBody = new PostLandFormBody();

				List<string> validationErrors = new List<string>();

				var _locationID = locationID;

				// The route value is URL-decoded before validation, so escaped characters in the
				// path segment are checked in their decoded form.
				_locationID = HttpUtility.UrlDecode(_locationID);

                if (string.IsNullOrWhiteSpace(_locationID))
                {
                    validationErrors.Add("LocationID required to search by Location ID.");
                }
                else
                { 
                    // For example, 123456 passes, while 1234567890 (ten characters) and 12A fail.
                    // FillZero still runs on a failing value, but the 8888 return below stops it
                    // from being sent.
                    if (!Global.IsNumeric(_locationID) || _locationID.Length > 9)
                    {
                        validationErrors.Add("LocationID is invalid.  Must be numeric.  Max of 9 digits");
                    }

                    _locationID = Helpers.FillZero(_locationID, 9);
                }


				formBody.LocationID = _locationID;

				if (validationErrors.Count > 0)
				{
					// Any validation error returns here, before the stopwatch starts or any
					// request is built.
					return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", String.Join(", ", validationErrors.ToArray()) });
				}


				formBody.Function = "READRECORD";
				formBody.Order = "LOCATIONID";


				// Setup request and results.
				RequestType requestType = RequestType.Land;

				// Create stopwatch
				Stopwatch stopwatch = new Stopwatch();
				stopwatch.Start();

				// create parameter node
				string parmData = CreateInquiryXml(formBody, requestType).OuterXml;

				// SendInquiryRequest takes the serialized parameter XML and returns the backend's
				// reply as an XmlDocument.
				XmlDocument doc = SendInquiryRequest(parmData, requestType);

				// Timing stops before conversion, so ServerElapsedTime covers building and sending
				// the request but not turning the reply into a Result.
				stopwatch.Stop();

				Result output = ConvertXmltoResult(doc, requestType);
				output.ServerElapsedTime = stopwatch.Elapsed;
				return output;
			}
			catch (Exception ex)
			{
				// Any exception raised inside the try, from decoding through conversion, is logged
				// at Error and returned as code 9991 with the exception's message. Authorize runs
				// outside the try, so its exceptions are not caught here.
				string message = ex.Message;
				classLogger.Log(LogLevel.Error, message);
				return FusionService.ErrorResult("9991", message);
			}
		}

		/// <summary>
		/// Cursor-style search keyed on LocationID. One STARTNEXT or STARTPRIOR call positions the
		/// backend; then READNEXT or READPRIOR is sent once per requested row. Rows from later
		/// replies are appended to the first reply's Result.
		/// </summary>
		[Route("SearchByLocID")]
		[HttpPost]
		public Result PostSearchLandByLocationID([FromBody] FormDataCollection formData)
		{
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			//Parse form data and get results
			try
			{
				PostLandFormBody formBody = new PostLandFormBody();

				List<string> validationErrors = Validate(formData, formBody);

				if (string.IsNullOrWhiteSpace(formBody.LocationID))
				{
					validationErrors.Add("LocationID required to search by LocationID.");
				}

				// rows defaults to 10 when the field is absent or blank. Any other value must be
				// numeric and at most 7 characters; for example, 25 passes and 12345678 fails.
				string rows = formData.Get("rows") ?? "10";
				rows = HttpUtility.UrlDecode(rows);

				if (string.IsNullOrWhiteSpace(rows))
				{
					rows = "10";
				}
				else if (!Global.IsNumeric(rows) || rows.Length > 7)
				{
					validationErrors.Add("Rows is invalid.  Must be numeric. ");
				}



				// numberOfRows caps the number of READNEXT or READPRIOR calls. It does not
				// guarantee a row count, since a reply may hold zero or several rows.
				int numberOfRows = Convert.ToInt32(rows);

				// searchDirection defaults to NEXT when absent, and again below when it is blank
				// after decoding.
				string searchFunction = formData.Get("searchDirection") ?? "NEXT";

				searchFunction = HttpUtility.UrlDecode(searchFunction);

				if (string.IsNullOrWhiteSpace(searchFunction))
				{
					searchFunction = "NEXT";
				}
				else
				{
					// The value is upper-cased, trimmed and cut to 5 characters before comparison.
					// For example, " prior" becomes PRIOR and is accepted, while "back" becomes
					// BACK and is rejected.
					searchFunction = Helpers.Truncate(searchFunction.ToUpper().Trim(), 5);
					if ("NEXT" != searchFunction && "PRIOR" != searchFunction)
					{
						validationErrors.Add("searchDirection is invalid.  Must be NEXT or PRIOR. ");
					}
				}


				// Only PRIOR selects a backward search. NEXT and the defaulted value both move
				// forward.
				bool searchNext = "PRIOR" != searchFunction;

				if (validationErrors.Count > 0)
				{
					return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", String.Join(", ", validationErrors.ToArray()) });
				}



				// Parms are the same for any call
				// set Order


				formBody.Order = "LOCATIONID";

				// Setup request and results.
				RequestType requestType = RequestType.Land;

				// Create stopwatch
				Stopwatch stopwatch = new Stopwatch();
				stopwatch.Start();

				// output stays null until the first read reply arrives. That reply then supplies
				// the Result object, its OutputParms and its first rows.
				Result output = null;

				// Start Next 

				formBody.Function = searchNext ? "STARTNEXT" : "STARTPRIOR";
				// create parameter node
				string parmData = CreateInquiryXml(formBody, requestType).OuterXml;

				// The reply to the start call is not converted or checked; the first read in the
				// loop overwrites doc.
				XmlDocument doc = SendInquiryRequest(parmData, requestType);

				//Read Next - send parameter but ignore results
				formBody.Function = searchNext ? "READNEXT" : "READPRIOR";
				// The read request XML is built once and reused on every iteration, because
				// nothing in formBody changes between reads.
				parmData = CreateInquiryXml(formBody, requestType).OuterXml;

				/// Loop loop loop
				for (int i = 0; i < numberOfRows; i++)
				{
					doc = SendInquiryRequest(parmData, requestType);

					Result tempResult = ConvertXmltoResult(doc, requestType);

					if (null == output)
					{
						// The first read reply is kept as-is, even when its ErrorCode is not 0000,
						// so an empty search still reports the backend's own code and message.
						output = tempResult;
					}
					else
					{
						// Later replies are checked, and the first ErrorCode other than 0000 ends
						// the loop early. For example, with rows=10 and three records left, reads
						// one to three supply rows and read four stops the loop.
						string nextCallErrorCode = tempResult.OutputParms["ErrorCode"].ToString();

						if ("0000" != nextCallErrorCode)
						{
							break; //Get out of the loop, stop adding rows
						}
						else if (tempResult.Rows.Count > 0)
						{
							foreach (FusionResultRow row in tempResult.Rows)
							{
								// Rows are appended in reply order, so a PRIOR search lists
								// records in the order they were read backward.
								output.Rows.Add(row);
							}
						}
					}
				}

				stopwatch.Stop();

				// The elapsed time covers every call made, including the discarded start call.
				output.ServerElapsedTime = stopwatch.Elapsed;

				return output;
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				classLogger.Log(LogLevel.Error, message);
				return FusionService.ErrorResult("9991", message);
			}

		}

		/// <summary>
		/// Single-record lookup by alternate ID from the URL path, sent as a READRECORD ordered by
		/// ALTERNATEID.
		/// </summary>
		[Route("ByAltID/{AlternateId}")]
		[HttpGet]
		public Result GetLandByAlternateID(string AlternateId)
		{
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			//Parse form data and get results
			try
			{
				var formBody = new PostLandFormBody();

				List<string> validationErrors = new List<string>();

				var _alternateId = AlternateId;

				_alternateId = HttpUtility.UrlDecode(_alternateId);

				if (string.IsNullOrWhiteSpace(_alternateId))
				{
					validationErrors.Add("AlternateId required to search by Alternate ID.");
				}
				else
				{
					// The value is trimmed, cut to 25 characters, then upper-cased; for example, "
					// ab-12 " becomes AB-12. No format check applies beyond the value being
					// non-blank.
					_alternateId = Helpers.Truncate(_alternateId.Trim(), 25).ToUpper();
				}

				formBody.AlternateId = _alternateId;

				if (validationErrors.Count > 0)
				{
					return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", String.Join(", ", validationErrors.ToArray()) });
				}

				formBody.Function = "READRECORD";
				formBody.Order = "ALTERNATEID";

				// Setup request and results.
				RequestType requestType = RequestType.Land;

				// Create stopwatch
				Stopwatch stopwatch = new Stopwatch();
				stopwatch.Start();

				// create parameter node
				string parmData = CreateInquiryXml(formBody, requestType).OuterXml;

				XmlDocument doc = SendInquiryRequest(parmData, requestType);

				stopwatch.Stop();

				// Conversion happens after the stopwatch stops, as in the other GET lookups.
				Result output = ConvertXmltoResult(doc, requestType);
				output.ServerElapsedTime = stopwatch.Elapsed;
				return output;
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				classLogger.Log(LogLevel.Error, message);
				return FusionService.ErrorResult("9991", message);
			}
		}

		/// <summary>
		/// The same cursor search as PostSearchLandByLocationID, but keyed on AlternateId from the
		/// form and ordered by ALTERNATEID.
		/// </summary>
		[Route("SearchByAltID")]
		[HttpPost]
		public Result PostSearchLandByAlternateID([FromBody] FormDataCollection formData)
		{
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			//Parse form data and get results
			try
			{
				PostLandFormBody formBody = new PostLandFormBody();

				List<string> validationErrors = Validate(formData, formBody);

				if (string.IsNullOrWhiteSpace(formBody.AlternateId))
				{
					validationErrors.Add("AlternateId required to search by Alternate ID.");
				}

				// rows and searchDirection get the same defaults and limits as in the LocationID
				// search: 10 rows, at most 7 characters, and NEXT or PRIOR.
				string rows = formData.Get("rows") ?? "10";
				rows = HttpUtility.UrlDecode(rows);

				if (string.IsNullOrWhiteSpace(rows))
				{
					rows = "10";
				}
				else if (!Global.IsNumeric(rows) || rows.Length > 7)
				{
					validationErrors.Add("Rows is invalid.  Must be numeric. ");
				}

				// This is an upper bound on the number of read calls, not on the number of rows
				// returned.
				int numberOfRows = Convert.ToInt32(rows);

				string searchFunction = formData.Get("searchDirection") ?? "NEXT";

				searchFunction = HttpUtility.UrlDecode(searchFunction);

				if (string.IsNullOrWhiteSpace(searchFunction))
				{
					searchFunction = "NEXT";
				}
				else
				{
					searchFunction = Helpers.Truncate(searchFunction.ToUpper().Trim(), 5);
					if ("NEXT" != searchFunction && "PRIOR" != searchFunction)
					{
						validationErrors.Add("searchDirection is invalid.  Must be NEXT or PRIOR. ");
					}
				}


				bool searchNext = "PRIOR" != searchFunction;

				if (validationErrors.Count > 0)
				{
					return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", String.Join(", ", validationErrors.ToArray()) });
				}

				// Parms are the same for any call
				// set Order


				formBody.Order = "ALTERNATEID";

				// Setup request and results.
				RequestType requestType = RequestType.Land;

				// Create stopwatch
				Stopwatch stopwatch = new Stopwatch();
				stopwatch.Start();


				Result output = null;

				// Start Next 
				formBody.Function = searchNext ? "STARTNEXT" : "STARTPRIOR";
				// create parameter node
				string parmData = CreateInquiryXml(formBody, requestType).OuterXml;

				// The positioning call's reply is ignored; only the read replies in the loop reach
				// the Result.
				XmlDocument doc = SendInquiryRequest(parmData, requestType);

				//Read Next - send parameter but ignore results
				formBody.Function = searchNext ? "READNEXT" : "READPRIOR";
				parmData = CreateInquiryXml(formBody, requestType).OuterXml;

				/// Loop loop loop
				for (int i = 0; i < numberOfRows; i++)
				{
					doc = SendInquiryRequest(parmData, requestType);

					Result tempResult = ConvertXmltoResult(doc, requestType);

					if (null == output)
					{
						// The first reply becomes the Result regardless of its ErrorCode.
						output = tempResult;
					}
					else
					{
						// A non-0000 code on any later reply stops the loop and discards that
						// reply's rows.
						string nextCallErrorCode = tempResult.OutputParms["ErrorCode"].ToString();

						if ("0000" != nextCallErrorCode)
						{
							break; //Get out of the loop, stop adding rows
						}
						else if (tempResult.Rows.Count > 0)
						{
							foreach (FusionResultRow row in tempResult.Rows)
							{
								output.Rows.Add(row);
							}
						}
					}
				}

				stopwatch.Stop();

				output.ServerElapsedTime = stopwatch.Elapsed;

				return output;
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				classLogger.Log(LogLevel.Error, message);
				return FusionService.ErrorResult("9991", message);
			}

		}

		/// <summary>
		/// Reads one record ordered by ADDRESS. StreetName is the only field required here; any
		/// other address parts are whatever Validate copied from the form.
		/// </summary>
		[Route("ReadByAddress")]
		[HttpPost]
		public Result PostReadLandByAddress([FromBody] FormDataCollection formData)
		{
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			//Parse form data and get results
			try
			{
				PostLandFormBody formBody = new PostLandFormBody();

				List<string> validationErrors = Validate(formData, formBody);

				if (string.IsNullOrWhiteSpace(formBody.StreetName))
				{
					validationErrors.Add("StreetName required to search by Address.");
				}


				if ((validationErrors.Count > 0))
				{
					return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", String.Join(", ", validationErrors.ToArray()) });
				}

				// Parms are the same for any call
				// set Order
				formBody.Order = "ADDRESS";
				// READRECORD makes this a single call, with no cursor positioning.
				formBody.Function = "READRECORD";


				// Setup request and results.
				RequestType requestType = RequestType.Land;

				// Create stopwatch
				Stopwatch stopwatch = new Stopwatch();
				stopwatch.Start();

				// create parameter node
				string parmData = CreateInquiryXml(formBody, requestType).OuterXml;

				XmlDocument doc = SendInquiryRequest(parmData, requestType);


				Result output = ConvertXmltoResult(doc, requestType);
				// Here the stopwatch stops after conversion, so the timing includes building the
				// Result, unlike the GET lookups.
				stopwatch.Stop();

				output.ServerElapsedTime = stopwatch.Elapsed;

				return output;
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				classLogger.Log(LogLevel.Error, message);
				return FusionService.ErrorResult("9991", message);
			}



		}

		/// <summary>
		/// Cursor search ordered by ADDRESS, with the same rows and searchDirection handling as the
		/// other searches. StreetName must be present.
		/// </summary>
		[Route("SearchByAddress")]
		[HttpPost]
		public Result PostSearchLandByAddress([FromBody] FormDataCollection formData)
		{
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			//Parse form data and get results
			try
			{
				PostLandFormBody formBody = new PostLandFormBody();

				List<string> validationErrors = Validate(formData, formBody);

				if (string.IsNullOrWhiteSpace(formBody.StreetName))
				{
					validationErrors.Add("StreetName required to search by Address.");
				}

				string rows = formData.Get("rows") ?? "10";
				rows = HttpUtility.UrlDecode(rows);

				if (string.IsNullOrWhiteSpace(rows))
				{
					rows = "10";
				}
				else if (!Global.IsNumeric(rows) || rows.Length > 7)
				{
					validationErrors.Add("Rows is invalid.  Must be numeric. ");
				}

				int numberOfRows = Convert.ToInt32(rows);

				string searchFunction = formData.Get("searchDirection") ?? "NEXT";

				searchFunction = HttpUtility.UrlDecode(searchFunction);

				if (string.IsNullOrWhiteSpace(searchFunction))
				{
					searchFunction = "NEXT";
				}
				else
				{
					searchFunction = Helpers.Truncate(searchFunction.ToUpper().Trim(), 5);
					if ("NEXT" != searchFunction && "PRIOR" != searchFunction)
					{
						validationErrors.Add("searchDirection is invalid.  Must be NEXT or PRIOR. ");
					}
				}


				bool searchNext = "PRIOR" != searchFunction;

				if (validationErrors.Count > 0)
				{
					return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", String.Join(", ", validationErrors.ToArray()) });
				}



				// Parms are the same for any call
				// set Order
				formBody.Order = "ADDRESS";


				// Setup request and results.
				RequestType requestType = RequestType.Land;

				// Create stopwatch
				Stopwatch stopwatch = new Stopwatch();
				stopwatch.Start();

				Result output = null;

				// Start Next 

				formBody.Function = searchNext ? "STARTNEXT" : "STARTPRIOR";
				// create parameter node
				string parmData = CreateInquiryXml(formBody, requestType).OuterXml;

				// The reply to STARTNEXT or STARTPRIOR is not inspected; doc is replaced by the
				// first read.
				XmlDocument doc = SendInquiryRequest(parmData, requestType);

				//Read Next - send parameter but ignore results
				formBody.Function = searchNext ? "READNEXT" : "READPRIOR";
				parmData = CreateInquiryXml(formBody, requestType).OuterXml;

				/// Loop loop loop
				for (int i = 0; i < numberOfRows; i++)
				{
					doc = SendInquiryRequest(parmData, requestType);

					Result tempResult = ConvertXmltoResult(doc, requestType);

					if (null == output)
					{
						output = tempResult;
					}
					else
					{
						// Once one reply reports a code other than 0000, no further reads are sent
						// for this request.
						string nextCallErrorCode = tempResult.OutputParms["ErrorCode"].ToString();

						if ("0000" != nextCallErrorCode)
						{
							break; //Get out of the loop, stop adding rows
						}
						else if (tempResult.Rows.Count > 0)
						{
							foreach (FusionResultRow row in tempResult.Rows)
							{
								output.Rows.Add(row);
							}
						}
					}
				}

				stopwatch.Stop();

				output.ServerElapsedTime = stopwatch.Elapsed;

				return output;
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				classLogger.Log(LogLevel.Error, message);
				return FusionService.ErrorResult("9991", message);
			}



		}

		/// <summary>
		/// Single read ordered by JURISDICTION. TownshipCode and StreetName are both required, and
		/// if both are missing both messages are returned together.
		/// </summary>
		[Route("ReadByJurisdiction")]
		[HttpPost]
		public Result PostReadLandByJurisdiction([FromBody] FormDataCollection formData)
		{
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			//Parse form data and get results
			try
			{
				PostLandFormBody formBody = new PostLandFormBody();

				List<string> validationErrors = Validate(formData, formBody);

				if (string.IsNullOrWhiteSpace(formBody.TownshipCode))
				{
					validationErrors.Add("TownshipCode required to search by Jurisdiction.");
				}
				if (string.IsNullOrWhiteSpace(formBody.StreetName))
				{
					validationErrors.Add("StreetName required to search by Jurisdiction.");
				}

				if ((validationErrors.Count > 0))
				{
					return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", String.Join(", ", validationErrors.ToArray()) });
				}


				// Parms are the same for any call
				// set Order
				formBody.Order = "JURISDICTION";
				// READRECORD makes this one call, with no cursor positioning.
				formBody.Function = "READRECORD";


				// Setup request and results.
				RequestType requestType = RequestType.Land;

				// Create stopwatch
				Stopwatch stopwatch = new Stopwatch();
				stopwatch.Start();

				// create parameter node
				string parmData = CreateInquiryXml(formBody, requestType).OuterXml;

				XmlDocument doc = SendInquiryRequest(parmData, requestType);


				Result output = ConvertXmltoResult(doc, requestType);
				// Timing includes conversion here, matching the other POST read actions.
				stopwatch.Stop();

				output.ServerElapsedTime = stopwatch.Elapsed;

				return output;
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				classLogger.Log(LogLevel.Error, message);
				return FusionService.ErrorResult("9991", message);
			}



		}

		/// <summary>
		/// Differs from the other searches: it first sends READRECORD and keeps that reply as
		/// output. It returns at once if that reply's ErrorCode is 0001, and only then opens the
		/// cursor and reads the remaining rows.
		/// </summary>
		[Route("SearchByJurisdiction")]
		[HttpPost]
		public Result PostSearchLandByJurisdiction([FromBody] FormDataCollection formData)
		{
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			//Parse form data and get results
			try
			{
				PostLandFormBody formBody = new PostLandFormBody();

				List<string> validationErrors = Validate(formData, formBody);

				if (string.IsNullOrWhiteSpace(formBody.TownshipCode))
				{
					validationErrors.Add("TownshipCode required to search by Jurisdiction.");
				}
                if (string.IsNullOrWhiteSpace(formBody.StreetName))
                {
                    validationErrors.Add("StreetName required to search by Jurisdiction.");
                }

                string rows = formData.Get("rows") ?? "10";
				rows = HttpUtility.UrlDecode(rows);

				if (string.IsNullOrWhiteSpace(rows))
				{
					rows = "10";
				}
				else if (!Global.IsNumeric(rows) || rows.Length > 7)
				{
					validationErrors.Add("Rows is invalid.  Must be numeric. ");
				}



				int numberOfRows = Convert.ToInt32(rows);

				string searchFunction = formData.Get("searchDirection") ?? "NEXT";

				searchFunction = HttpUtility.UrlDecode(searchFunction);

				if (string.IsNullOrWhiteSpace(searchFunction))
				{
					searchFunction = "NEXT";
				}
				else
				{
					searchFunction = Helpers.Truncate(searchFunction.ToUpper().Trim(), 5);
					if ("NEXT" != searchFunction && "PRIOR" != searchFunction)
					{
						validationErrors.Add("searchDirection is invalid.  Must be NEXT or PRIOR. ");
					}
				}


				bool searchNext = "PRIOR" != searchFunction;

				if (validationErrors.Count > 0)
				{
					return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", String.Join(", ", validationErrors.ToArray()) });
				}



				// Parms are the same for any call
				// set Order
				formBody.Order = "JURISDICTION";

				// Setup request and results.
				RequestType requestType = RequestType.Land;

				// Create stopwatch
				Stopwatch stopwatch = new Stopwatch();
				stopwatch.Start();

				Result output = null;


				// ReadRecord .... sets up parms and checks error code

				formBody.Function = "READRECORD";
				// create parameter node
				string parmData = CreateInquiryXml(formBody, requestType).OuterXml;

				XmlDocument doc = SendInquiryRequest(parmData, requestType);
				// This READRECORD reply becomes output, so its OutputParms and message are what
				// the caller sees.
				output = ConvertXmltoResult(doc, requestType);

				// Only 0001 ends the request early. Any other code, including other non-0000
				// codes, falls through to STARTNEXT or STARTPRIOR and the read loop.
				string nextCallErrorCode = output.OutputParms["ErrorCode"].ToString();

				if ("0001" == nextCallErrorCode) // 0001 = Not Found ... just return result
				{
					// The early not-found return leaves ServerElapsedTime unset on the Result.
					return output;
				}


				// Start Next 

				formBody.Function = searchNext ? "STARTNEXT" : "STARTPRIOR";
				// create parameter node
				parmData = CreateInquiryXml(formBody, requestType).OuterXml;

				// As in the other searches, the positioning reply is not converted.
				doc = SendInquiryRequest(parmData, requestType);


				//Read Next - send parameter but ignore results
				formBody.Function = searchNext ? "READNEXT" : "READPRIOR";
				parmData = CreateInquiryXml(formBody, requestType).OuterXml;

				// Loop loop loop
				for (int i = 1; i < numberOfRows; i++)  // Land's first row was done by the read at the beginning, start at 1.
				{
					doc = SendInquiryRequest(parmData, requestType);

					Result tempResult = ConvertXmltoResult(doc, requestType);

					if (null == output)
					{
						output = tempResult;
					}
					else
					{
						// A non-0000 read ends the loop while keeping the rows gathered so far,
						// starting with the READRECORD row.
						nextCallErrorCode = tempResult.OutputParms["ErrorCode"].ToString();

						if ("0000" != nextCallErrorCode)
						{
							break; //Get out of the loop, stop adding rows
						}
						else if (tempResult.Rows.Count > 0)
						{
							foreach (FusionResultRow row in tempResult.Rows)
							{
								output.Rows.Add(row);
							}
						}
					}
				}

				stopwatch.Stop();

				// The elapsed time spans the READRECORD, the positioning call and every read.
				output.ServerElapsedTime = stopwatch.Elapsed;

				return output;
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				classLogger.Log(LogLevel.Error, message);
				return FusionService.ErrorResult("9991", message);
			}

		}

		/// <summary>
		/// Single-record lookup by owner name from the URL path, sent as a READRECORD ordered by
		/// OWNER.
		/// </summary>
		[Route("ByOwnerName/{OwnerName}")]
		[HttpGet]
		public Result GetLandByOwnerName(string OwnerName)
		{
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			//Parse form data and get results
			try
			{
				var formBody = new PostLandFormBody();

				List<string> validationErrors = new List<string>();

				var _ownerName = OwnerName;

				_ownerName = HttpUtility.UrlDecode(_ownerName);

				if (string.IsNullOrWhiteSpace(_ownerName))
				{
					validationErrors.Add("OwnerName required to search by Owner Name.");
				}
				else
				{
					// The name is trimmed, upper-cased and cut to 30 characters; for example, "
					// smith john " becomes SMITH JOHN. No other format check is applied.
					_ownerName = Helpers.Truncate(_ownerName.Trim().ToUpper(), 30);
				}

				formBody.OwnerName = _ownerName;

				if (validationErrors.Count > 0)
				{
					return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", String.Join(", ", validationErrors.ToArray()) });
				}

				formBody.Function = "READRECORD";
				formBody.Order = "OWNER";

				// Setup request and results.
				RequestType requestType = RequestType.Land;

				// Create stopwatch
				Stopwatch stopwatch = new Stopwatch();
				stopwatch.Start();

				// create parameter node
				string parmData = CreateInquiryXml(formBody, requestType).OuterXml;

				XmlDocument doc = SendInquiryRequest(parmData, requestType);

				stopwatch.Stop();

				Result output = ConvertXmltoResult(doc, requestType);
				output.ServerElapsedTime = stopwatch.Elapsed;
				return output;
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				classLogger.Log(LogLevel.Error, message);
				return FusionService.ErrorResult("9991", message);
			}
		}

		/// <summary>
		/// Cursor search ordered by OWNER, with OwnerName required and the same rows and
		/// searchDirection rules as the other searches.
		/// </summary>
		[Route("SearchByOwnerName")]
		[HttpPost]
		public Result PostSearchLandByOwnerName([FromBody] FormDataCollection formData)
		{
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			//Parse form data and get results
			try
			{
				PostLandFormBody formBody = new PostLandFormBody();

				List<string> validationErrors = Validate(formData, formBody);

				if (string.IsNullOrWhiteSpace(formBody.OwnerName))
				{
					validationErrors.Add("OwnerName required to search by Owner Name.");
				}

				string rows = formData.Get("rows") ?? "10";
				rows = HttpUtility.UrlDecode(rows);

				if (string.IsNullOrWhiteSpace(rows))
				{
					rows = "10";
				}
				else if (!Global.IsNumeric(rows) || rows.Length > 7)
				{
					validationErrors.Add("Rows is invalid.  Must be numeric. ");
				}

				// This bounds the read calls in the loop below; fewer rows come back if the
				// backend reports a non-0000 code first.
				int numberOfRows = Convert.ToInt32(rows);

				string searchFunction = formData.Get("searchDirection") ?? "NEXT";

				searchFunction = HttpUtility.UrlDecode(searchFunction);

				if (string.IsNullOrWhiteSpace(searchFunction))
				{
					searchFunction = "NEXT";
				}
				else
				{
					searchFunction = Helpers.Truncate(searchFunction.ToUpper().Trim(), 5);
					if ("NEXT" != searchFunction && "PRIOR" != searchFunction)
					{
						validationErrors.Add("searchDirection is invalid.  Must be NEXT or PRIOR. ");
					}
				}


				bool searchNext = "PRIOR" != searchFunction;

				if (validationErrors.Count > 0)
				{
					return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", String.Join(", ", validationErrors.ToArray()) });
				}



				// Parms are the same for any call
				// set Order
				formBody.Order = "OWNER";

				// Setup request and results.
				RequestType requestType = RequestType.Land;

				// Create stopwatch
				Stopwatch stopwatch = new Stopwatch();
				stopwatch.Start();

				Result output = null;

				// Start Next 

				formBody.Function = searchNext ? "STARTNEXT" : "STARTPRIOR";
				// create parameter node
				string parmData = CreateInquiryXml(formBody, requestType).OuterXml;

				// The positioning reply is ignored; only read replies are converted.
				XmlDocument doc = SendInquiryRequest(parmData, requestType);


				//Read Next - send parameter but ignore results
				formBody.Function = searchNext ? "READNEXT" : "READPRIOR";
				parmData = CreateInquiryXml(formBody, requestType).OuterXml;

				/// Loop loop loop
				for (int i = 0; i < numberOfRows; i++)
				{
					doc = SendInquiryRequest(parmData, requestType);

					Result tempResult = ConvertXmltoResult(doc, requestType);

					if (null == output)
					{
						output = tempResult;
					}
					else
					{
						// The first reply is always kept; from the second on, a code other than
						// 0000 stops further reads.
						string nextCallErrorCode = tempResult.OutputParms["ErrorCode"].ToString();

						if ("0000" != nextCallErrorCode)
						{
							break; //Get out of the loop, stop adding rows
						}
						else if (tempResult.Rows.Count > 0)
						{
							foreach (FusionResultRow row in tempResult.Rows)
							{
								output.Rows.Add(row);
							}
						}
					}
				}

				stopwatch.Stop();

				output.ServerElapsedTime = stopwatch.Elapsed;

				return output;
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				classLogger.Log(LogLevel.Error, message);
				return FusionService.ErrorResult("9991", message);
			}

		}

		/// <summary>
		/// Lookup by parcel number passed as one path segment of up to ten sections joined by '-'.
		/// Sections are mapped in order onto ParcelNo1 through ParcelNo10 and sent as a READRECORD
		/// ordered by PARCEL.
		/// </summary>
		[Route("ByParcel/{parcel}")]
		[HttpGet]
		public Result GetLandByParcel(string parcel)
		{
			FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

			//Parse form data and get results
			try
			{
				var formBody = new PostLandFormBody();

				List<string> validationErrors = new List<string>();

				// For example, 1111-222-333 splits into 1111, 222 and 333, which become ParcelNo1,
				// ParcelNo2 and ParcelNo3.
				string[] parcelNumbers = parcel.Split('-'); //Land parcels separate by '-' .. Break them apart and test

				// i runs from 1 to the smaller of 10 and the section count, so sections past the
				// tenth are ignored without an error.
				for (int i = 1; i <= 10 && i <= parcelNumbers.Length; i++)
				{
					string p = parcelNumbers[i - 1];

					// Blank sections leave their ParcelNo field unset, which keeps later sections
					// in their positions. For example, 11--33 sets ParcelNo1 to 11 and ParcelNo3
					// to 33.
					if (!string.IsNullOrWhiteSpace(p))
					{
						// Each non-blank section must be numeric and at most 6 characters. One
						// error is added per bad section, naming its position i.
						if (!Global.IsNumeric(p) || p.Length > 6)
						{
							validationErrors.Add("ParcelNo" + i + " invalid.  Must be numeric.  Max of 6 digits per section, separated by '-'.  Ex. 1111-222-333-44-5-66");
							// The value is cut to 6 characters and still stored, but any error
							// makes the method return 8888 before a request is built.
							p = Helpers.Truncate(p, 6);
						}

						switch (i)
						{
							case 1: formBody.ParcelNo1 = p; break;
							case 2: formBody.ParcelNo2 = p; break;
							case 3: formBody.ParcelNo3 = p; break;
							case 4: formBody.ParcelNo4 = p; break;
							case 5: formBody.ParcelNo5 = p; break;
							case 6: formBody.ParcelNo6 = p; break;
							case 7: formBody.ParcelNo7 = p; break;
							case 8: formBody.ParcelNo8 = p; break;
							case 9: formBody.ParcelNo9 = p; break;
							case 10: formBody.ParcelNo10 = p; break;
						}
					}
				}

				if (validationErrors.Count > 0)
				{
					return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", String.Join(", ", validationErrors.ToArray()) });
				}

				formBody.Function = "READRECORD";
				// With no other validation, a path made only of dashes sends a PARCEL read with
				// every ParcelNo field left unset.
				formBody.Order = "PARCEL";

				// Setup request and results.
				RequestType requestType = RequestType.Land;

				// Create stopwatch
				Stopwatch stopwatch = new Stopwatch();
				stopwatch.Start();

				// create parameter node
				string parmData = CreateInquiryXml(formBody, requestType).OuterXml;

				XmlDocument doc = SendInquiryRequest(parmData, requestType);

				stopwatch.Stop();

				// Conversion runs after the stopwatch stops, so the elapsed time covers only
				// building and sending the request.
				Result output = ConvertXmltoResult(doc, requestType);
				output.ServerElapsedTime = stopwatch.Elapsed;
				return output;
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				classLogger.Log(LogLevel.Error, message);
				return FusionService.ErrorResult("9991", message);
			}
		}
	}

}
