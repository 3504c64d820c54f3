/*
 * Forwards code-enforcement queries to a remote SOAP service and returns the answers as typed
 * responses. Each POST action authorizes the call and returns an empty response when its one
 * required field is null. Otherwise CreateXmlFromRequest wraps the serialized request in a SOAP
 * envelope under an operation name, and SendRequest posts it and decodes the reply through
 * Response2XML, which uses ConvertErrorToXml for non-SOAP replies. ExtractInnerNodes then pulls
 * out the operation's response element, and XmlSerializer reads its children. Actions differ only
 * in route, types, operation and response element names, and the field they check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Xml;
using System.Xml.Serialization;
using FusionServices;


namespace FusionServices.Controllers.CE
{
	public class PLUSCEController : ApiController
	{
		/// <summary>
		/// Every diagnostic message goes out at Trace, so it shows only when NLog records Trace for
		/// this logger.
		/// </summary>
		NLog.LogLevel debugLevel = NLog.LogLevel.Trace;
		private static readonly NLog.Logger classLogger = NLog.LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Scratch text for the next log call; each helper overwrites it before logging, so it
		/// holds only the latest message of this controller instance.
		/// </summary>
		private string debugMsg;

		[Route("v2/PLUS/CE/SearchCase")]
		[HttpPost]
		public SearchCaseResponse PostSearchCase(SearchCaseRequest request) {
			// The current method's MethodBase is handed to Authorize, tying authorization to this
			// action; it runs before the body is checked.
			FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());
			SearchCaseResponse resp = new SearchCaseResponse();
			// A null case_no means no remote call: the freshly built response comes back with
			// every member at its default.
			if (request.case_no != null) {
				// CodeSearch names the SOAP operation and becomes the egov-prefixed element
				// wrapping the request's serialized members in the envelope body.
				string xmlString1 = CreateXmlFromRequest(request, "CodeSearch").OuterXml;
				string strInnerValues;
				XmlDocument xmlMain;
				// The reply must hold a CodeSearchResponse element in the remote namespace, or
				// ExtractInnerNodes ends the request with a 502.
				ExtractInnerNodes(SendRequest(xmlString1), "CodeSearchResponse", out strInnerValues, out xmlMain);
				// The remote element's children are re-rooted under the local type's name, the
				// root the serializer expects unless attributes on the type say otherwise; a reply
				// element CodeSearchResponse holding child a with text 1 becomes
				// SearchCaseResponse holding that same child.
				xmlMain.LoadXml("<SearchCaseResponse>" + strInnerValues + "</SearchCaseResponse>");
				XmlSerializer serializer = new XmlSerializer(typeof(SearchCaseResponse));
				// Deserialize throws InvalidOperationException when the re-rooted XML cannot be
				// read as SearchCaseResponse; nothing here catches it.
				using (TextReader reader = new StringReader(xmlMain.InnerXml)) {
					resp = (SearchCaseResponse)serializer.Deserialize(reader);
				}
				return resp;
			} else {
				return resp;
			}
		}

		[Route("v2/PLUS/CE/Violation")]
		[HttpPost]
		public ViolationResponse PostViolation(ViolationRequest request) {
			FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());
			ViolationResponse resp = new ViolationResponse();
			// Same flow as PostSearchCase, with VioExist as the operation and VioExistResponse as
			// the element read back.
			if (request.case_no != null) {
				string xmlString1 = CreateXmlFromRequest(request, "VioExist").OuterXml;
				string strInnerValues;
				XmlDocument xmlMain;
				ExtractInnerNodes(SendRequest(xmlString1), "VioExistResponse", out strInnerValues, out xmlMain);
				xmlMain.LoadXml("<ViolationResponse>" + strInnerValues + "</ViolationResponse>");
				XmlSerializer serializer = new XmlSerializer(typeof(ViolationResponse));
				using (TextReader reader = new StringReader(xmlMain.InnerXml)) {
					resp = (ViolationResponse)serializer.Deserialize(reader);
				}
				return resp;
			} else {
				return resp;
			}
		}

		[Route("v2/PLUS/CE/CaseDetails")]
		[HttpPost]
		public CaseDetailsResponse PostCaseDetails(CaseDetailsRequest request) {
			FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());
			CaseDetailsResponse resp = new CaseDetailsResponse();
			if (request.case_no != null) {
				// CaseDetails is served by the CodeViol operation; the children of
				// CodeViolResponse are re-rooted as CaseDetailsResponse.
				string xmlString1 = CreateXmlFromRequest(request, "CodeViol").OuterXml;
				string strInnerValues;
				XmlDocument xmlMain;
				ExtractInnerNodes(SendRequest(xmlString1), "CodeViolResponse", out strInnerValues, out xmlMain);
				xmlMain.LoadXml("<CaseDetailsResponse>" + strInnerValues + "</CaseDetailsResponse>");
				XmlSerializer serializer = new XmlSerializer(typeof(CaseDetailsResponse));
				using (TextReader reader = new StringReader(xmlMain.InnerXml)) {
					resp = (CaseDetailsResponse)serializer.Deserialize(reader);
				}
				return resp;
			} else {
				return resp;
			}
		}

		[Route("v2/PLUS/CE/CodeProf")]
		[HttpPost]
		public CodeProfResponse PostCodeProf(CodeProfRequest request) {
			FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());
			CodeProfResponse resp = new CodeProfResponse();
			// This action requires key_code rather than case_no; a null key_code returns the empty
			// response.
			if (request.key_code != null) {
				string xmlString1 = CreateXmlFromRequest(request, "CodeProf").OuterXml;
				string strInnerValues;
				XmlDocument xmlMain;
				ExtractInnerNodes(SendRequest(xmlString1), "CodeProfResponse", out strInnerValues, out xmlMain);
				// Remote and local element names match here, both CodeProfResponse, so re-rooting
				// keeps the name.
				xmlMain.LoadXml("<CodeProfResponse>" + strInnerValues + "</CodeProfResponse>");
				XmlSerializer serializer = new XmlSerializer(typeof(CodeProfResponse));
				using (TextReader reader = new StringReader(xmlMain.InnerXml)) {
					resp = (CodeProfResponse)serializer.Deserialize(reader);
				}
				return resp;
			} else {
				return resp;
			}
		}

		[Route("v2/PLUS/CE/CaseDetailAlt")]
		[HttpPost]
		public CaseDetailAltResponse PostCaseDetailsAlt(CaseDetailAltRequest request) {
			FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());
			CaseDetailAltResponse resp = new CaseDetailAltResponse();
			if (request.case_no != null) {
				// Route CaseDetailAlt maps to method PostCaseDetailsAlt and to the CodeComp
				// operation.
				string xmlString1 = CreateXmlFromRequest(request, "CodeComp").OuterXml;
				string strInnerValues;
				XmlDocument xmlMain;
				ExtractInnerNodes(SendRequest(xmlString1), "CodeCompResponse", out strInnerValues, out xmlMain);
				xmlMain.LoadXml("<CaseDetailAltResponse>" + strInnerValues + "</CaseDetailAltResponse>");				
				XmlSerializer serializer = new XmlSerializer(typeof(CaseDetailAltResponse));
				using (TextReader reader = new StringReader(xmlMain.InnerXml)) {
					resp = (CaseDetailAltResponse)serializer.Deserialize(reader);
				}
				return resp;
			} else {
				return resp;
			}
		}
		[Route("v2/PLUS/CE/CEProfile")]
		[HttpPost]
		public CEProfileResponse PostGetCEProfile(CEProfileRequest request) {
			FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());
			CEProfileResponse resp = new CEProfileResponse();
			// getCCEProfile is sent only when the request's dummy field is not null; its value
			// reaches the service like any other serialized member.
			if (request.dummy != null) {
				string xmlString1 = CreateXmlFromRequest(request, "getCCEProfile").OuterXml;
				string strInnerValues;
				XmlDocument xmlMain;
				ExtractInnerNodes(SendRequest(xmlString1), "getCCEProfileResponse", out strInnerValues, out xmlMain);
				xmlMain.LoadXml("<CEProfileResponse>" + strInnerValues + "</CEProfileResponse>");
				XmlSerializer serializer = new XmlSerializer(typeof(CEProfileResponse));
				using (TextReader reader = new StringReader(xmlMain.InnerXml)) {
					resp = (CEProfileResponse)serializer.Deserialize(reader);
				}
				return resp;
			} else {
				return resp;
			}
		}

		[Route("v2/PLUS/CE/Description")]
		[HttpPost]
		public DescriptionResponse PostDescription(DescriptionRequest request) {
			FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());
			DescriptionResponse resp = new DescriptionResponse();
			if (request.case_no != null) {
				// Descriptions come from the CodeText operation.
				string xmlString1 = CreateXmlFromRequest(request, "CodeText").OuterXml;
				string strInnerValues;
				XmlDocument xmlMain;
				ExtractInnerNodes(SendRequest(xmlString1), "CodeTextResponse", out strInnerValues, out xmlMain);
				xmlMain.LoadXml("<DescriptionResponse>" + strInnerValues + "</DescriptionResponse>");
				XmlSerializer serializer = new XmlSerializer(typeof(DescriptionResponse));
				using (TextReader reader = new StringReader(xmlMain.InnerXml)) {
					resp = (DescriptionResponse)serializer.Deserialize(reader);
				}
				return resp;
			} else {
				return resp;
			}
		}

		[Route("v2/PLUS/CE/ComplaintCode")]
		[HttpPost]
		public ComplaintCodeResponse PostComplaintCode(ComplaintCodeRequest request) {
			FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());
			ComplaintCodeResponse resp = new ComplaintCodeResponse();
			if (request.case_no != null) {
				// ComplaintCode uses CodeRsc while ViolationCode below uses CodeRsv; the two names
				// differ by one letter, so check the pairing when editing.
				string xmlString1 = CreateXmlFromRequest(request, "CodeRsc").OuterXml;
				string strInnerValues;
				XmlDocument xmlMain;
				ExtractInnerNodes(SendRequest(xmlString1), "CodeRscResponse", out strInnerValues, out xmlMain);
				xmlMain.LoadXml("<ComplaintCodeResponse>" + strInnerValues + "</ComplaintCodeResponse>");
				XmlSerializer serializer = new XmlSerializer(typeof(ComplaintCodeResponse));
				using (TextReader reader = new StringReader(xmlMain.InnerXml)) {
					resp = (ComplaintCodeResponse)serializer.Deserialize(reader);
				}
				return resp;
			} else {
				return resp;
			}
		}

		[Route("v2/PLUS/CE/ViolationCode")]
		[HttpPost]
		public ViolationCodeResponse PostViolationCode(ViolationCodeRequest request) {
			FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());
			ViolationCodeResponse resp = new ViolationCodeResponse();
			if (request.case_no != null) {
				string xmlString1 = CreateXmlFromRequest(request, "CodeRsv").OuterXml;
				string strInnerValues;
				XmlDocument xmlMain;
				ExtractInnerNodes(SendRequest(xmlString1), "CodeRsvResponse", out strInnerValues, out xmlMain);
				xmlMain.LoadXml("<ViolationCodeResponse>" + strInnerValues + "</ViolationCodeResponse>");
				XmlSerializer serializer = new XmlSerializer(typeof(ViolationCodeResponse));
				using (TextReader reader = new StringReader(xmlMain.InnerXml)) {
					resp = (ViolationCodeResponse)serializer.Deserialize(reader);
				}
				return resp;
			} else {
				return resp;
			}
		}

		[Route("v2/PLUS/CE/CaseNotes")]
		[HttpPost]
		public CaseNotesResponse PostCaseNotes(CaseNotesRequest request) {
			FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());
			CaseNotesResponse resp = new CaseNotesResponse();
			if (request.case_no != null) {
				// Case notes come from the CodeXnote operation.
				string xmlString1 = CreateXmlFromRequest(request, "CodeXnote").OuterXml;
				string strInnerValues;
				XmlDocument xmlMain;
				ExtractInnerNodes(SendRequest(xmlString1), "CodeXnoteResponse", out strInnerValues, out xmlMain);
				xmlMain.LoadXml("<CaseNotesResponse>" + strInnerValues + "</CaseNotesResponse>");
				XmlSerializer serializer = new XmlSerializer(typeof(CaseNotesResponse));
				using (TextReader reader = new StringReader(xmlMain.InnerXml)) {
					resp = (CaseNotesResponse)serializer.Deserialize(reader);
				}
				return resp;
			} else {
				return resp;
			}
		}

		[Route("v2/PLUS/CE/Inspection")]
		[HttpPost]
		public InspectionResponse PostInspection(InspectionRequest request) {
			FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());
			InspectionResponse resp = new InspectionResponse();
			if (request.case_no != null) {
				// CodeInsp here, and CodeInspTypes and CodeInspDet in the two actions below,
				// follow the same flow.
				string xmlString1 = CreateXmlFromRequest(request, "CodeInsp").OuterXml;
				string strInnerValues;
				XmlDocument xmlMain;
				ExtractInnerNodes(SendRequest(xmlString1), "CodeInspResponse", out strInnerValues, out xmlMain);
				xmlMain.LoadXml("<InspectionResponse>" + strInnerValues + "</InspectionResponse>");
				XmlSerializer serializer = new XmlSerializer(typeof(InspectionResponse));
				using (TextReader reader = new StringReader(xmlMain.InnerXml)) {
					resp = (InspectionResponse)serializer.Deserialize(reader);
				}
				return resp;
			} else {
				return resp;
			}
		}

		[Route("v2/PLUS/CE/InspectionType")]
		[HttpPost]
		public InspectionTypeResponse PostInspectionType(InspectionTypeRequest request) {
			FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());
			InspectionTypeResponse resp = new InspectionTypeResponse();
			// Inspection types are gated on sched_yn, not case_no; a null sched_yn returns the
			// empty response.
			if (request.sched_yn != null) {
				string xmlString1 = CreateXmlFromRequest(request, "CodeInspTypes").OuterXml;
				string strInnerValues;
				XmlDocument xmlMain;
				ExtractInnerNodes(SendRequest(xmlString1), "CodeInspTypesResponse", out strInnerValues, out xmlMain);
				xmlMain.LoadXml("<InspectionTypeResponse>" + strInnerValues + "</InspectionTypeResponse>");
				XmlSerializer serializer = new XmlSerializer(typeof(InspectionTypeResponse));
				using (TextReader reader = new StringReader(xmlMain.InnerXml)) {
					resp = (InspectionTypeResponse)serializer.Deserialize(reader);
				}
				return resp;
			} else {
				return resp;
			}
		}

		[Route("v2/PLUS/CE/InspectionDetail")]
		[HttpPost]
		public InspectionDetailResponse PostInspectionDetail(InspectionDetailRequest request) {
			FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());
			InspectionDetailResponse resp = new InspectionDetailResponse();
			if (request.case_no != null) {
				string xmlString1 = CreateXmlFromRequest(request, "CodeInspDet").OuterXml;
				string strInnerValues;
				XmlDocument xmlMain;
				ExtractInnerNodes(SendRequest(xmlString1), "CodeInspDetResponse", out strInnerValues, out xmlMain);
				xmlMain.LoadXml("<InspectionDetailResponse>" + strInnerValues + "</InspectionDetailResponse>");
				XmlSerializer serializer = new XmlSerializer(typeof(InspectionDetailResponse));
				using (TextReader reader = new StringReader(xmlMain.InnerXml)) {
					resp = (InspectionDetailResponse)serializer.Deserialize(reader);
				}
				return resp;
			} else {
				return resp;
			}
		}

        [Route("v2/PLUS/CE/OrdinanceSearch")]
        [HttpPost]
        public OrdinanceSearchResponse PostOrdinanceSearch(OrdinanceSearchRequest request) {
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());
            OrdinanceSearchResponse resp = new OrdinanceSearchResponse();
            // search_str gates the OrdinanceSearch call.
            if (request.search_str != null) {
                string xmlString1 = CreateXmlFromRequest(request, "OrdinanceSearch").OuterXml;
                string strInnerValues;
                XmlDocument xmlMain;
                ExtractInnerNodes(SendRequest(xmlString1), "OrdinanceSearchResponse", out strInnerValues, out xmlMain);
                xmlMain.LoadXml("<OrdinanceSearchResponse>" + strInnerValues + "</OrdinanceSearchResponse>");
                XmlSerializer serializer = new XmlSerializer(typeof(OrdinanceSearchResponse));
                using (TextReader reader = new StringReader(xmlMain.InnerXml)) {
                    resp = (OrdinanceSearchResponse)serializer.Deserialize(reader);
                }
                return resp;
            } else {
                return resp;
            }
        }

        [Route("v2/PLUS/CE/CreateCase")]
        [HttpPost]
        public CreateCaseResponse PostCreateCase(CreateCaseRequest request) {
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());
            CreateCaseResponse resp = new CreateCaseResponse();
            // Case creation requires case_desc and goes out as AddCodeCase.
            if (request.case_desc != null) {
                string xmlString1 = CreateXmlFromRequest(request, "AddCodeCase").OuterXml;
                string strInnerValues;
                XmlDocument xmlMain;
                ExtractInnerNodes(SendRequest(xmlString1), "AddCodeCaseResponse", out strInnerValues, out xmlMain);
                xmlMain.LoadXml("<CreateCaseResponse>" + strInnerValues + "</CreateCaseResponse>");
                XmlSerializer serializer = new XmlSerializer(typeof(CreateCaseResponse));
                using (TextReader reader = new StringReader(xmlMain.InnerXml)) {
                    resp = (CreateCaseResponse)serializer.Deserialize(reader);
                }
                return resp;
            } else {
                return resp;
            }
        }

        /// <summary>
        /// Collects the inner XML of every element named functionName in the remote namespace,
        /// anywhere in the reply. With no match, the reply goes back to the caller as a 502 error.
        /// With several matches, their children are concatenated in
        /// document order. The XmlDocument handed back is new and empty, for the caller to load.
        /// </summary>
        private static void ExtractInnerNodes(XmlDocument xmlResponse, string functionName, out string strInnerNodes, out XmlDocument resp) {
            XmlNamespaceManager ns = new XmlNamespaceManager(xmlResponse.NameTable);
            // Matching is by namespace URI, so the reply may use any prefix for the remote
            // namespace; ns is only the prefix this query uses.
            ns.AddNamespace("ns", "http://spi/webservices/Community");
            // functionName is spliced into the XPath, so it must be a plain element name; every
            // caller passes a constant.
            XmlNodeList xmlNodeList = xmlResponse.SelectNodes("//ns:" + functionName, ns);
            strInnerNodes = "";
            foreach (XmlNode node in xmlNodeList) {
                strInnerNodes += node.InnerXml;
            }
            if (xmlNodeList.Count == 0) {
                // Web API sends an HttpResponseException's response unchanged, so the client gets
                // this 502 with the reply as text/xml, or the error template when Response2XML
                // substituted one.
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.BadGateway) { Content = new StringContent(xmlResponse.OuterXml, Encoding.UTF8, "text/xml") });
            }
            resp = new XmlDocument();
        }

        //	parse XML string response from POST to create an XML object
        private XmlDocument Response2XML(byte[] response) {
			debugMsg = "Response2XML - new XmlWriterSettings";
			classLogger.Log(debugLevel, debugMsg);

			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
            settings.IndentChars = "\t";
            // Starts empty; if decoding fails before any text is available, this empty document is
            // what returns.
            XmlDocument XmlReplyTable = new XmlDocument();
            string resultString = "";

			try {
				debugMsg = "Response2XML - resultString = Encoding.UTF8.GetString(response)";
				classLogger.Log(debugLevel, debugMsg);

				// The bytes are read as UTF-8 whatever charset the service declared. A null array
				// makes GetString throw ArgumentNullException, which the general catch handles
				// without a template, so an empty document returns and ExtractInnerNodes answers
				// 502.
				resultString = System.Text.Encoding.UTF8.GetString(response);

				classLogger.Log(debugLevel, "response = " + resultString);

				// Text that is not well-formed XML, such as an HTML error page, throws
				// XmlException here and lands in the first catch.
				XmlReplyTable.LoadXml(resultString);

				XmlNamespaceManager nsMgr = new XmlNamespaceManager(XmlReplyTable.NameTable);
				nsMgr.AddNamespace("soapenv", "http://schemas.xmlsoap.org/soap/envelope/");
				nsMgr.AddNamespace("fjs1", "http://spi/webservices/Community");

				// Any reply without a SOAP body is replaced by the error template carrying the raw
				// reply text. Callers
				// that then look for their own response element in that template find nothing and
				// return it as an error.
				XmlNode bodyNode = XmlReplyTable.SelectSingleNode("//soapenv:Envelope/soapenv:Body", nsMgr);
				if (bodyNode == null) {
					XmlReplyTable = ConvertErrorToXml(resultString);
				}
				debugMsg = "Response2XML -  " + XmlReplyTable.InnerXml;

				classLogger.Log(debugLevel, debugMsg);
			}
			catch (System.Xml.XmlException exName) {
				// resultString already holds the decoded text, so the raw reply goes into the
				// error template.
				debugMsg = "Response2XML -  caught LoadXML error decoding response " + exName.Message;
				classLogger.Log(debugLevel, debugMsg);
				if (response != null && resultString != null) {
					XmlReplyTable = ConvertErrorToXml(resultString);
				}
			}
			catch (Exception ex) {
				debugMsg = "Response2XML -  caught error decoding response " + ex.Message;
				classLogger.Log(debugLevel, debugMsg);
				if (response != null && resultString != null) {
					XmlReplyTable = ConvertErrorToXml(resultString);
				}
			}
			// When this returns, the result is never null: the parsed reply, a filled template, or
			// an empty document.
			return XmlReplyTable;
		}
		private XmlDocument ConvertErrorToXml(string errMessage) {
			XmlDocument respErr = new XmlDocument();
			// The template is read from disk on each call, from ProcedureMetadata under
			// FusionService.GetBasePath(); Load throws if the file is missing or malformed.
			string errResponseFilePath = System.IO.Path.Combine(FusionService.GetBasePath(), @"ProcedureMetadata", @"PostPaymentError.xml");
			respErr.Load(errResponseFilePath);

			XmlNamespaceManager errNsMgr = new XmlNamespaceManager(respErr.NameTable);
			errNsMgr.AddNamespace("soapenv", "http://schemas.xmlsoap.org/soap/envelope/");
			errNsMgr.AddNamespace("crw", "http://www.example.org/crWebPymt/");

			// Only the message element in the template's own namespace receives the text; if the
			// template lacks it, the template returns unchanged.
			XmlNode node = respErr.SelectSingleNode("//soapenv:Envelope/soapenv:Body/crw:crWebPymtResponse/crw:message", errNsMgr);
			if (node != null) {
				// Setting InnerXml parses the text as an XML fragment, so markup in the reply
				// becomes child nodes of message rather than escaped text.
				node.InnerXml = errMessage;
			}
			return respErr;
		}
		//	build a SOAP envelope around the serialized request
		private XmlDocument CreateXmlFromRequest(object request, string funcName) {
			debugMsg = "CreateXmlFromRequest -  new XmlDocument()";
			classLogger.Log(debugLevel, debugMsg);

			XmlDocument xmlMain = new XmlDocument();
			// The envelope is built as a string and funcName goes in unescaped as an element name,
			// so it must be a valid XML name, as the actions' constant operation names are.
			string xmlString1 = "<SOAP-ENV:Envelope";
			xmlString1 += "  xmlns:SOAP-ENV='http://schemas.xmlsoap.org/soap/envelope/'";
			xmlString1 += " xmlns:egov='http://spi/webservices/Community'>";
			xmlString1 += "<SOAP-ENV:Body>";
			xmlString1 += "<egov:" + funcName + ">";

			// Only the children of the serialized root are inserted: for a request whose only
			// serialized member is case_no with value A1, the body holds egov:CodeSearch
			// containing case_no A1.
			string xmlString2 = SerializeToXmlElement(request);
			xmlString1 += xmlString2;
			xmlString1 += "</egov:" + funcName + ">";
			xmlString1 += "</SOAP-ENV:Body></SOAP-ENV:Envelope>";

			// LoadXml checks that the assembled text is well-formed, throwing XmlException before
			// anything is sent.
			xmlMain.LoadXml(xmlString1);

			string XmlForPrintout = xmlMain.OuterXml;

			debugMsg = "CreatePaymentXml - XmlNamespaceManager";
			classLogger.Log(debugLevel, debugMsg);

			XmlNamespaceManager nsMgr = new XmlNamespaceManager(xmlMain.NameTable);
			return xmlMain;
		}

		/// <summary>
		/// Returns the whole serialized document, declaration and root included; StringWriter
		/// reports UTF-16, so the declaration names utf-16.
		/// </summary>
		private static string SerializeToString(object obj) {
			XmlSerializer xsSubmit = new XmlSerializer(obj.GetType());
			using (var sww = new StringWriter()) {
				xsSubmit.Serialize(sww, obj);
				return sww.ToString();
			}
		}


		/// <summary>
		/// Serializes o straight into an XmlDocument and returns its root's inner XML, the members
		/// without the element named after the type; a null o throws NullReferenceException at
		/// GetType.
		/// </summary>
		public static string SerializeToXmlElement(object o) {
			XmlDocument doc = new XmlDocument();

			// The writer adds its nodes to doc only when closed, so DocumentElement is read after
			// the using block ends.
			using (XmlWriter writer = doc.CreateNavigator().AppendChild()) {
				new XmlSerializer(o.GetType()).Serialize(writer, o);
			}

			return doc.DocumentElement.InnerXml;
		}

		/// <summary>
		/// HttpContent that buffers an XmlDocument in memory and reports its size up front.
		/// </summary>
		class XmlContent : HttpContent {
			private readonly MemoryStream _Stream = new MemoryStream();

			public XmlContent(XmlDocument document) {

				document.Save(_Stream);
				// Rewinding after Save lets SerializeToStreamAsync copy from the first byte.
				_Stream.Position = 0;

				Headers.ContentType = new MediaTypeHeaderValue("application/xml");
				}

			/// <summary>
			/// The copy runs synchronously; the returned task is already completed.
			/// </summary>
			protected override Task SerializeToStreamAsync(Stream stream, TransportContext context) {
				_Stream.CopyTo(stream);
				TaskCompletionSource<object> tcs = new TaskCompletionSource<object>();
				tcs.SetResult(null);
				return tcs.Task;
			}

			protected override bool TryComputeLength(out long length) {

				// Returning true with the buffer length lets the HTTP stack send a Content-Length
				// header instead of chunking.
				length = _Stream.Length;
				return true;
			}
		}

		/// <summary>
		/// Posts one SOAP envelope synchronously to the configured service and returns the reply
		/// decoded by Response2XML; the calling action waits for the reply.
		/// </summary>
		private XmlDocument SendRequest(string xmlText) {
			debugMsg = "SendRequest - in";
			classLogger.Log(debugLevel, debugMsg);

			string plusService = Global.GetAppSetting("SPS:PLUSService", Global.PLUSService);
			debugMsg = "SendRequest - PLUSService = " + plusService;
			classLogger.Log(debugLevel, debugMsg);

			// new Uri throws UriFormatException unless the configured value is an absolute URI.
			Uri serviceUri = new Uri(plusService);

			System.Net.WebClient webCli = new WebClient();

			webCli.Headers.Add("content-type", "text/xml;charset=utf-8");
			webCli.Headers.Add("Accept-Charset", "utf-8");
			webCli.Encoding = System.Text.Encoding.UTF8;
			webCli.Headers.Add("Accept", "text/xml");
			// SOAP 1.1 requires a SOAPAction header; the empty value sends it without naming an
			// action.
			webCli.Headers.Add("SOAPAction", "");

			byte[] response;
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(xmlText);
			// UploadData posts the bytes, and WebClient throws WebException on a non-success
			// status. A reply sent with an error status, such as a SOAP fault with 500, leaves as
			// an exception and never reaches Response2XML.
			response = webCli.UploadData(serviceUri, bytes);
			// decode the response
			XmlDocument respXML = Response2XML(response);

			XmlNamespaceManager nsMgr = new XmlNamespaceManager(respXML.NameTable);
			nsMgr.AddNamespace("soapenv", "http://schemas.xmlsoap.org/soap/envelope/");
			nsMgr.AddNamespace("fjs1", "http://spi/webservices/Community");

			return respXML;
		}

	}																//  end class PLUSCEController : ApiController
} 																  //  end namespace FusionServices.Controllers.CE
