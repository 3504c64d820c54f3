/*
 * Exposes POST endpoints under v2/PLUS/CRM that pass JSON requests on as SOAP calls to the PLUS
 * service and return typed results. Each action follows the same path. CreateXmlFromRequest and
 * SerializeToXmlElement wrap the request's fields in a SOAP envelope under an operation element.
 * SendRequest posts the envelope and Response2XML parses the reply, putting an error template in
 * its place when the body is not usable. ExtractInnerNodes then lifts the content of the
 * operation's response element, and the action deserializes it into its response type. Several
 * actions return an empty response without calling the service when one key field of the request
 * is null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Http; 
using System.Net; 
using System.Net.Http.Headers;
using System.Xml;
using System.Xml.Serialization;
using System.IO; 
using NLog;

using Newtonsoft.Json;
using System.Web.Http;

namespace FusionServices.Controllers
{
    /// <summary>
    /// Each action route carries the whole "v2/PLUS/CRM" path, so the class has no route prefix.
    /// </summary>
    public class PLUSCRMController : ApiController
    { 
        /// <summary>
        /// Instance field that each helper overwrites before logging, so it only ever holds the
        /// most recent step's message.
        /// </summary>
        string debugMsg;     // use to build the log debug message
        /// <summary>
        /// Every trace message in this controller uses this one level, so the messages appear only
        /// when NLog is set to record Trace output for this class.
        /// </summary>
        LogLevel debugLevel = LogLevel.Trace;  // use in classLogger.log(debugLevel, debugMsg);

        
        /// <summary>
        /// Static logger, shared by all controller instances.
        /// </summary>
        private static readonly NLog.Logger classLogger = NLog.LogManager.GetCurrentClassLogger();
        
        [Route("v2/PLUS/CRM/Profile")]
        [HttpPost]
        public ProfileResponse PostProfile(ProfileRequest request)
        {
            // Authorization runs first, so nothing is built or sent for a call that it rejects.
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
            ProfileResponse objResult = new ProfileResponse();

            // When dummy is null the service is not called, and the caller gets a ProfileResponse
            // with all members left at their defaults.
            if (request.dummy != null)
            {             
                // The request's serialized members become the children of an egov:AXGetProf
                // element inside the SOAP body.
                string strRequest = CreateXmlFromRequest(request, "AXGetProf").OuterXml;
                string strInnerNodes = "";
                XmlDocument resp = new XmlDocument();
                // The reply must contain at least one Community-namespace AXGetProfResponse
                // element, or ExtractInnerNodes ends the request with a 502. The resp it hands
                // back is a new empty document.
                ExtractInnerNodes(SendRequest(strRequest), "AXGetProfResponse", out strInnerNodes, out resp);
                // The extracted children go under a root named after the response type, which is
                // the root name XmlSerializer expects for this type by default. If the reply held
                // several matching elements, all of their children end up under this one root.
                resp.LoadXml("<ProfileResponse>" + strInnerNodes + "</ProfileResponse>");

                XmlSerializer ser = new XmlSerializer(typeof(ProfileResponse));
 
                // InnerXml of the whole document is the complete markup, starting with the root
                // element.
                using (TextReader reader = new StringReader(resp.InnerXml))
                {
                    objResult = (ProfileResponse)ser.Deserialize(reader);
                }

                return objResult;
            }
            else
            {
                return objResult;
            }
        }

        /// <summary>
        /// This concatenates the inner XML of every element named functionName in the Community
        /// namespace, at any depth. If nothing matches, for example when an error document is
        /// returned, the reply goes back to the caller as a 502 error.
        /// </summary>
        private static void ExtractInnerNodes(XmlDocument xmlResponse, string functionName, out string strInnerNodes, out XmlDocument resp)
        {            
            // The prefix "ns" exists only for this XPath query. Matching depends on the reply's
            // namespace URI, not on the prefix the reply itself uses.
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlResponse.NameTable);
            nsmgr.AddNamespace("ns", "http://spi/webservices/Community");
            XmlNodeList root = xmlResponse.SelectNodes("//ns:" + functionName, nsmgr);
            strInnerNodes = "";
            foreach(XmlNode n in root)
            {
                // For example, two matches with inner XML "<a>1</a>" and "<b>2</b>" produce
                // "<a>1</a><b>2</b>".
                strInnerNodes = strInnerNodes + n.InnerXml;
            }
            if (root.Count == 0)
            {
                // The response body is the entire reply document as text/xml, so the caller sees
                // whatever fault or error template came back.
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.BadGateway) { Content = new StringContent(xmlResponse.OuterXml, Encoding.UTF8, "text/xml") });
            }
            // The out parameter is only a new empty document, and every caller reloads it with the
            // wrapped markup.
            resp = new XmlDocument();
        }
        
        [Route("v2/PLUS/CRM/ActionInfo")]
        [HttpPost]
        public ActionInfoResponse PostActionInfo(ActionInfoRequest request)
        {
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
            ActionInfoResponse objResult = new ActionInfoResponse();
            
            // Unlike Profile and Incident, this action has no null-field guard, so it always calls
            // the service.
            string strRequest = CreateXmlFromRequest(request, "AXGetActionInfo").OuterXml;
            string strInnerNodes = "";
            XmlDocument resp = new XmlDocument();
            ExtractInnerNodes(SendRequest(strRequest), "AXGetActionInfoResponse", out strInnerNodes, out resp);
            resp.LoadXml("<ActionInfoResponse>" + strInnerNodes + "</ActionInfoResponse>");
            
            XmlSerializer ser = new XmlSerializer(typeof(ActionInfoResponse));
            using (TextReader reader = new StringReader(resp.InnerXml))
            {
                objResult = (ActionInfoResponse)ser.Deserialize(reader);
            }
            
            return objResult;
        }        

        [Route("v2/PLUS/CRM/Incident")]
        [HttpPost]
        public IncidentResponse PostIncident(IncidentRequest request)
        {
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
            IncidentResponse objResult = new IncidentResponse();

            // With a null act_id the call returns an empty IncidentResponse and no request is
            // sent.
            if (request.act_id != null)
            {
                string strRequest = CreateXmlFromRequest(request, "AXGetIncident").OuterXml;
                string strInnerNodes = "";
                XmlDocument resp = new XmlDocument();
                ExtractInnerNodes(SendRequest(strRequest), "AXGetIncidentResponse", out strInnerNodes, out resp);
                resp.LoadXml("<IncidentResponse>" + strInnerNodes + "</IncidentResponse>");

                XmlSerializer ser = new XmlSerializer(typeof(IncidentResponse));
                using (TextReader reader = new StringReader(resp.InnerXml))
                {
                    objResult = (IncidentResponse)ser.Deserialize(reader);
                }

                return objResult;
            }
            else
            {
                return objResult;
            }
        }

        [Route("v2/PLUS/CRM/Mastchk")]
        [HttpPost]
        public MastchkResponse PostMastchk(MastchkRequest request)
        {
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
            MastchkResponse objResult = new MastchkResponse();

            // This action is guarded on key_code rather than act_id.
            if (request.key_code != null)
            {
                string strRequest = CreateXmlFromRequest(request, "AXGetMastchk").OuterXml;
                string strInnerNodes = "";
                XmlDocument resp = new XmlDocument();
                ExtractInnerNodes(SendRequest(strRequest), "AXGetMastchkResponse", out strInnerNodes, out resp);
                resp.LoadXml("<MastchkResponse>" + strInnerNodes + "</MastchkResponse>");

                XmlSerializer ser = new XmlSerializer(typeof(MastchkResponse));
                using (TextReader reader = new StringReader(resp.InnerXml))
                {
                    objResult = (MastchkResponse)ser.Deserialize(reader);
                }

                return objResult;
            }
            else
            {
                return objResult;
            }
        }

        [Route("v2/PLUS/CRM/Notes")]
        [HttpPost]
        public NotesResponse PostNotes(NotesRequest request)
        {
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
            NotesResponse objResult = new NotesResponse();

            // With a null act_id the call returns an empty NotesResponse and no request is sent.
            if (request.act_id != null)
            {
                string strRequest = CreateXmlFromRequest(request, "AXGetNotes").OuterXml;
                string strInnerNodes = "";
                XmlDocument resp = new XmlDocument();
                ExtractInnerNodes(SendRequest(strRequest), "AXGetNotesResponse", out strInnerNodes, out resp);
                resp.LoadXml("<NotesResponse>" + strInnerNodes + "</NotesResponse>");

                XmlSerializer ser = new XmlSerializer(typeof(NotesResponse));
                using (TextReader reader = new StringReader(resp.InnerXml))
                {
                    objResult = (NotesResponse)ser.Deserialize(reader);
                }

                return objResult;
            }
            else
            {
                return objResult;
            }
        }

        [Route("v2/PLUS/CRM/InsertNotes")]
        [HttpPost]
        public InsertNotesResponse PostInsertNotes(InsertNotesRequest request)
        {
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
            InsertNotesResponse objResult = new InsertNotesResponse();            

            if (request.act_id != null)
            {
                // The operation is AXInsNotes, while the wrapper root below is
                // InsertNotesResponse. The two names differ, and each must match its own side.
                string strRequest = CreateXmlFromRequest(request, "AXInsNotes").OuterXml;
                string strInnerNodes = "";
                XmlDocument resp = new XmlDocument();
                ExtractInnerNodes(SendRequest(strRequest), "AXInsNotesResponse", out strInnerNodes, out resp);
                resp.LoadXml("<InsertNotesResponse>" + strInnerNodes + "</InsertNotesResponse>");

                XmlSerializer ser = new XmlSerializer(typeof(InsertNotesResponse));
                using (TextReader reader = new StringReader(resp.InnerXml))
                {
                    objResult = (InsertNotesResponse)ser.Deserialize(reader);
                }

                return objResult;
            }
            else
            {
                return objResult;
            }
        }

        [Route("v2/PLUS/CRM/ActCodes")]
        [HttpPost]
        public ActCodesResponse PostActCodes(ActCodesRequest request)
        {
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
            ActCodesResponse objResult = new ActCodesResponse();
            
            // This action has no guard and always reaches the service.
            string strRequest = CreateXmlFromRequest(request, "AXActCodes").OuterXml;
            string strInnerNodes = "";
            XmlDocument resp = new XmlDocument();
            ExtractInnerNodes(SendRequest(strRequest), "AXActCodesResponse", out strInnerNodes, out resp);
            resp.LoadXml("<ActCodesResponse>" + strInnerNodes + "</ActCodesResponse>");

            XmlSerializer ser = new XmlSerializer(typeof(ActCodesResponse));
            using (TextReader reader = new StringReader(resp.InnerXml))
            {
                objResult = (ActCodesResponse)ser.Deserialize(reader);
            }

            return objResult;
        }

        [Route("v2/PLUS/CRM/InsertAct")]
        [HttpPost]
        public InsertActResponse PostInsertAct(InsertActRequest request)
        {
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
            InsertActResponse objResult = new InsertActResponse();

            // This action is guarded on actcode, and a null actcode gives back an empty
            // InsertActResponse.
            if (request.actcode != null)
            {
                string strRequest = CreateXmlFromRequest(request, "AXInsAct").OuterXml;
                string strInnerNodes = "";
                XmlDocument resp = new XmlDocument();
                ExtractInnerNodes(SendRequest(strRequest), "AXInsActResponse", out strInnerNodes, out resp);
                resp.LoadXml("<InsertActResponse>" + strInnerNodes + "</InsertActResponse>");

                XmlSerializer ser = new XmlSerializer(typeof(InsertActResponse));
                using (TextReader reader = new StringReader(resp.InnerXml))
                {
                    objResult = (InsertActResponse)ser.Deserialize(reader);
                }

                return objResult;
            }
            else
            {
                return objResult;
            }
        }

        [Route("v2/PLUS/CRM/WorkOrder")]
        [HttpPost]
        public WorkOrderResponse PostWorkOrder(WorkOrderRequest request)
        {
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
            WorkOrderResponse objResult = new WorkOrderResponse();

            // This action has no guard and always reaches the service.
            string strRequest = CreateXmlFromRequest(request, "AXGetWorkOrder").OuterXml;
            string strInnerNodes = "";
            XmlDocument resp = new XmlDocument();
            ExtractInnerNodes(SendRequest(strRequest), "AXGetWorkOrderResponse", out strInnerNodes, out resp);
            resp.LoadXml("<WorkOrderResponse>" + strInnerNodes + "</WorkOrderResponse>");

            XmlSerializer ser = new XmlSerializer(typeof(WorkOrderResponse));
            using (TextReader reader = new StringReader(resp.InnerXml))
            {
                objResult = (WorkOrderResponse)ser.Deserialize(reader);
            }

            return objResult;
        }
        
        [Route("v2/PLUS/CRM/WorkOrderDetail")]
        [HttpPost]
        public WorkOrderDetailResponse PostWorkOrderDetail(WorkOrderDetailRequest request)
        {
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
            WorkOrderDetailResponse objResult = new WorkOrderDetailResponse();

            // The route is WorkOrderDetail, but the service operation is AXShowWorkOrder and the
            // reply element is AXShowWorkOrderResponse.
            string strRequest = CreateXmlFromRequest(request, "AXShowWorkOrder").OuterXml;
            string strInnerNodes = "";
            XmlDocument resp = new XmlDocument();
            ExtractInnerNodes(SendRequest(strRequest), "AXShowWorkOrderResponse", out strInnerNodes, out resp);
            resp.LoadXml("<WorkOrderDetailResponse>" + strInnerNodes + "</WorkOrderDetailResponse>");
            
            XmlSerializer ser = new XmlSerializer(typeof(WorkOrderDetailResponse));
            using (TextReader reader = new StringReader(resp.InnerXml))
            {
                objResult = (WorkOrderDetailResponse)ser.Deserialize(reader);
            }

            return objResult;
        }

        /// <summary>
        /// HttpContent that holds an XML document's bytes in memory, fixed at construction, and
        /// sends them as application/xml.
        /// </summary>
        class XmlContent : HttpContent
        {
            private readonly MemoryStream _Stream = new MemoryStream();

            public XmlContent(XmlDocument document)
            {
                // Save writes the document to the stream in its declared or default encoding,
                // together with any XML declaration it has.
                document.Save(_Stream);
                // The position is rewound so that the copy in SerializeToStreamAsync starts from
                // the first byte.
                _Stream.Position = 0;
                Headers.ContentType = new MediaTypeHeaderValue("application/xml");
            }

            protected override System.Threading.Tasks.Task SerializeToStreamAsync(Stream stream, TransportContext context)
            {
                // The copy runs synchronously, and a task that has already completed is returned
                // to meet the async signature.
                _Stream.CopyTo(stream);
                var tcs = new System.Threading.Tasks.TaskCompletionSource<object>();
                tcs.SetResult(null);
                return tcs.Task;
            }

            protected override bool TryComputeLength(out long length)
            {
                // The length is always known because the document is already in memory, so the
                // size can be sent up front.
                length = _Stream.Length;
                return true;
            }
        }

        /// <summary>
        /// Turns the raw reply bytes into a document. A SOAP body whose first-level child is in the
        /// Community namespace is kept as it is. Anything else becomes the error template, with the
        /// reply text as its message.
        /// </summary>
        private XmlDocument Response2XML(byte[] response)
        {
            debugMsg = "Response2XML - new XmlWriterSettings";
            classLogger.Log(debugLevel, debugMsg);
            XmlDocument resp = new XmlDocument();
            string resultString = "";

            try
            {
                debugMsg = "Response2XML - resultString = Encoding.UTF8.GetString(response)";
                classLogger.Log(debugLevel, debugMsg);

                // The bytes are decoded as UTF-8 whatever the reply's headers say.
                resultString = System.Text.Encoding.UTF8.GetString(response);
                classLogger.Log(debugLevel, "response = " + resultString);
                resp.LoadXml(resultString);
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(resp.NameTable);
                nsmgr.AddNamespace("soapenv", "http://schemas.xmlsoap.org/soap/envelope/");
                nsmgr.AddNamespace("fjs1", "http://spi/webservices/Community");
                // The wildcard accepts any element name in the Community namespace, provided it
                // sits directly under Envelope/Body.
                XmlNode result = resp.SelectSingleNode("//soapenv:Envelope/soapenv:Body/fjs1:*", nsmgr);

                if(result == null)
                {
                    // A well-formed reply without that element, such as a SOAP fault in another
                    // namespace, is replaced by the template.
                    resp = ConvertErrorToXml(resultString);
                }
                
                debugMsg = "Response2XML -  " + resp.InnerXml;
                classLogger.Log(debugLevel, debugMsg);
            }

            catch (XmlException e)
            {
                // This path is reached when the body is not XML at all, for example an HTML error
                // page, and the raw text is then kept in the template.
                debugMsg = "Response2XML -  caught LoadXML error decoding response " + e.Message;
                classLogger.Log(debugLevel, debugMsg);

                // resultString starts as "" and is never set to null. If response is null,
                // GetString throws first and this guard leaves resp as the empty document.
                if (response != null && resultString != null)
                {                    
                    resp =  ConvertErrorToXml(resultString);
                }                
            }
            catch (Exception e)
            {
                debugMsg = "Response2XML -  caught error decoding response " + e.Message;
                classLogger.Log(debugLevel, debugMsg);

                if (response != null && resultString != null)
                {
                    resp = ConvertErrorToXml(resultString);
                }                
            }

            // The result is the parsed reply, the filled error template, or an empty document when
            // response was null.
            return resp;
        }

        private XmlDocument ConvertErrorToXml(string errMessage)
        {

            /* if response was in error, workout message and set it in the error template xml response */
            XmlDocument xmlErrResp = new XmlDocument();
            // The template is read from disk on every call, from ProcedureMetadata under the
            // service's base path.
            string path = System.IO.Path.Combine(FusionService.GetBasePath(), "ProcedureMetadata", "PostPaymentError.xml");
            xmlErrResp.Load(path);
            XmlNamespaceManager nsmgrResp = new XmlNamespaceManager(xmlErrResp.NameTable);
            nsmgrResp.AddNamespace("soapenv", "http://schemas.xmlsoap.org/soap/envelope/");
            nsmgrResp.AddNamespace("crw", "http://www.example.org/crWebPymt/");
            // The message node is looked up in the template's crWebPymt namespace, which is
            // unrelated to the Community namespace used for requests.
            XmlNode xmlErrMessage = xmlErrResp.SelectSingleNode("//soapenv:Envelope/soapenv:Body/crw:crWebPymtResponse/crw:message", nsmgrResp);

            // If the template has no such node, it is returned unchanged and the error text is
            // lost.
            if (xmlErrMessage != null)
            {
                // Setting InnerXml parses the text as markup. An XML reply becomes child nodes,
                // and text that is not a well-formed fragment makes this line throw.
                xmlErrMessage.InnerXml = errMessage;
            }

            return xmlErrResp;
        }

        private XmlDocument CreateXmlFromRequest(object request, string funcName)
        {
            debugMsg = "CreateXmlFromRequest -  new XmlDocument()";
            classLogger.Log(debugLevel, debugMsg);
            XmlDocument xmlRequest = new XmlDocument(); 

            // The envelope is built as text, with the SOAP prefix and the egov prefix for the
            // Community namespace both declared on the root.
            string strXML = "<SOAP-ENV:Envelope";  
            strXML = strXML + "  xmlns:SOAP-ENV='http://schemas.xmlsoap.org/soap/envelope/'";
            strXML = strXML + " xmlns:egov='http://spi/webservices/Community'>"; 
            strXML = strXML + "<SOAP-ENV:Body>";
            // funcName goes in raw as the operation element's local name.
            strXML = strXML + "<egov:" + funcName + ">";

            // Only the request's member elements are inserted, not its own root, so they become
            // the direct children of the operation element.
            string strSerializedRequest = SerializeToXmlElement(request);                       
            strXML = strXML + strSerializedRequest;
           
            strXML = strXML + "</egov:" + funcName + ">";
            strXML = strXML + "</SOAP-ENV:Body></SOAP-ENV:Envelope>";

            // Parsing the assembled text checks that it is well formed, and it throws XmlException
            // if funcName or the serialized fields break the markup.
            xmlRequest.LoadXml(strXML);

            debugMsg = "CreatePaymentXml - XmlNamespaceManager";
            classLogger.Log(debugLevel, debugMsg);
            return xmlRequest;                              
        }

        /// <summary>
        /// Returns the full serialized text, root element and XML declaration included. Because it
        /// writes to a StringWriter, the declaration names utf-16.
        /// </summary>
        static string SerializeToString(object obj)
        {
           XmlSerializer xsSubmit = new XmlSerializer(obj.GetType());
           using (StringWriter sww = new StringWriter())
            {
                xsSubmit.Serialize(sww, obj);
                return sww.ToString();
            }
        }

        /// <summary>
        /// Serializes o into a document and returns only the markup inside its root. For example,
        /// an object whose single member act_id is "5" gives "&lt;act_id&gt;5&lt;/act_id&gt;". The
        /// xsi/xsd declarations on the root are dropped along with it.
        /// </summary>
        public static string SerializeToXmlElement(object o)
        {
            XmlDocument doc = new XmlDocument();

            // The writer has to be disposed before DocumentElement is read, since the serialized
            // nodes are only complete in the document after the writer closes. The using block
            // ensures that.
            using (XmlWriter writer = doc.CreateNavigator().AppendChild())
            {
                new XmlSerializer(o.GetType()).Serialize(writer, o);
            }

            return doc.DocumentElement.InnerXml;
        }

        private XmlDocument SendRequest(String xmlText)
        {
            debugMsg = "SendRequest - in";
            classLogger.Log(debugLevel, debugMsg);

            // The endpoint comes from the "SPS:PLUSService" app setting, read through
            // Global.GetAppSetting with Global.PLUSService as the second argument.
            string strPLUSService = Global.GetAppSetting("SPS:PLUSService", Global.PLUSService);
            debugMsg = "SendRequest - PLUSService = " + strPLUSService;
            classLogger.Log(debugLevel, debugMsg);
            // A value that is not an absolute URI throws UriFormatException here, before anything
            // is sent.
            Uri uri = new Uri(strPLUSService);

            WebClient client = new WebClient();
            client.Headers.Add("content-type", "text/xml;charset=utf-8");
            
            client.Headers.Add("Accept-Charset", "utf-8");
            client.Encoding = System.Text.Encoding.UTF8;

            client.Headers.Add("Accept", "text/xml");
            // The SOAPAction header is sent empty, so the service has to pick the operation from
            // the body element.
            client.Headers.Add("SOAPAction", "");

            byte[] byteReceiveArray;

            byte[] sendData = System.Text.Encoding.ASCII.GetBytes(xmlText);

            // UploadData sends a POST and blocks until the reply arrives. A non-success HTTP
            // status raises WebException, which is not caught in this class and so fails the
            // action.
            byteReceiveArray = client.UploadData(uri, sendData);           
            
            XmlDocument result = Response2XML(byteReceiveArray);
            
            return result;
        }                  
    }

    #region Form Model Class Definition

    /// <summary>
    /// Holds no members.
    /// </summary>
    public class PostPLUSCRMFormBody
    {
        public PostPLUSCRMFormBody() { }
    }
    #endregion

}
