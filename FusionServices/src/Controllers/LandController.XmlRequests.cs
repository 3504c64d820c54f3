/*
 * Builds XML requests for land and miscellaneous-code lookups and updates, sends them over HTTP,
 * and turns the replies into Result objects. CreateInquiryXml fills a request template from the
 * ProcedureMetadata folder with credentials, environment values and form fields.
 * SendInquiryRequest posts request text to a service endpoint chosen by request type and hands the
 * reply bytes to Response2XML. Response2XML parses the reply and swaps in an error-shaped template
 * via ConvertErrorToXml whenever the reply is unusable. ConvertXmltoResult, or
 * ConvertXmltoResultNoSoap for replies without namespaces, flattens a reply into rows plus an
 * ErrorCode/ErrorMessage/Status row. Every method switches on RequestType, and the tags in these
 * switches must agree for a reply to be read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Text;
using System.Web;
using System.Web.Http;
using System.Xml;

using CS_threescale;
using FusionServices.Controllers;
using FusionServices.Models;
using Newtonsoft.Json;
using NLog;

namespace FusionServices.Controllers {
    public partial class LandController : ApiController {

        #region Private Action methods

        /// <summary>
        /// Loads the request template for requestType and writes credentials, environment settings
        /// and the matching fields of landData into it. It returns the filled document without
        /// sending it. The template must contain every node written below except the two
        /// SecAttributes nodes.
        /// </summary>
        private XmlDocument CreateInquiryXml(PostLandFormBody landData, RequestType requestType)
        {
            debugMsg = "CreateInquiryXml -  new XmlDocument()";
            classLogger.Log(debugLevel, debugMsg);
            XmlDocument returnXml = new XmlDocument();
            string inquiryFile = "";
            string envRequestTag = "";
            string apiCallTag = "";
            // Picks the template file and two tag names used in every XPath below. For
            // RequestType.Land, the PsRid lookup becomes "//LXApi135Request/SecAttributes/PsRid"
            // and each field path becomes "//LXApi135Request/LmApi135In/<field>".
            switch (requestType)
            {
                case RequestType.Land:
                    inquiryFile = "LandInquiry.xml";
                    envRequestTag = "LXApi135Request";
                    apiCallTag = "LmApi135In";
                    break;
                case RequestType.LandUpdate:
                    inquiryFile = "LandUpdate.xml";
                    envRequestTag = "LocationUpdRequestBody";
                    apiCallTag = "LmApi110In";
                    break;
                case RequestType.MiscCode:
                    inquiryFile = "MiscCodeInq.xml";
                    envRequestTag = "LXApi080Request";
                    apiCallTag = "LmApi080In";
                    break;
                case RequestType.MiscInfo:
                    inquiryFile = "MiscInfoInq.xml";
                    envRequestTag = "LXApi086Request";
                    apiCallTag = "LmApi086In";
                    break;
                case RequestType.MiscInfoUpd:
                    inquiryFile = "MiscInfoUpd.xml";
                    envRequestTag = "LmApi085Request";
                    apiCallTag = "LmApi085In";
                    break;
                // Only the template file is chosen in this branch; envRequestTag and apiCallTag
                // keep their empty initial values.
                default:
                    inquiryFile = "LandInquiry.xml";
                    break;
            }

            // The template is read from disk on every call. XmlDocument.Load throws if the file is
            // missing or is not well-formed XML, and this method does not catch that.
            string inquiryXML = Path.Combine(FusionService.GetBasePath(), "ProcedureMetadata", inquiryFile);
            debugMsg = "CreateInquiryXml -  inquiryXML = " + inquiryXML;
            classLogger.Log(debugLevel, debugMsg);

            returnXml.Load(inquiryXML);

            debugMsg = "CreateInquiryXml - SecAttributes";
            classLogger.Log(debugLevel, debugMsg);

            Credentials creds = new Credentials();

            // The two SecAttributes nodes are optional. When a template lacks one, the null check
            // leaves the document unchanged instead of throwing. Note that PsRid receives
            // creds.User and UserSid receives creds.Password.
            XmlNode psRid = returnXml.SelectSingleNode("//" + envRequestTag + "/SecAttributes/PsRid");
            if (psRid != null)
            {
                psRid.InnerText = creds.User;
            }

            XmlNode userSid = returnXml.SelectSingleNode("//" + envRequestTag + "/SecAttributes/UserSid");
            if (userSid != null)
            {
                userSid.InnerText = creds.Password;
            }


            //  EnvAttributes
            debugMsg = "CreateInquiryXml - EnvAttributes";
            classLogger.Log(debugLevel, debugMsg);

            // Unlike the security nodes, these four are dereferenced directly, so SelectSingleNode
            // returning null for a template without them ends in a NullReferenceException.
            returnXml.SelectSingleNode("//" + envRequestTag + "/EnvAttributes/ProgramLib").InnerText = ProgramLibrary;
            returnXml.SelectSingleNode("//" + envRequestTag + "/EnvAttributes/DataLib").InnerText = Global.DataLibrary;
            returnXml.SelectSingleNode("//" + envRequestTag + "/EnvAttributes/Application").InnerText = Global.AppCode;
            returnXml.SelectSingleNode("//" + envRequestTag + "/EnvAttributes/Environment").InnerText = Global.Env;

            //  Package

            debugMsg = "CreateInquiryXml - " + apiCallTag;
            classLogger.Log(debugLevel, debugMsg);
            // LandUpdate requests carry no Function or Order, so their template need not contain
            // those nodes. Every other type must have both under its apiCallTag element.
            if (requestType != RequestType.LandUpdate)
            {
                returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/Function").InnerText = landData.Function;
                returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/Order").InnerText = landData.Order;
            }
            // Each case copies only the landData properties its template defines. A property
            // belonging to another request type is ignored even when the caller sets it.
            switch (requestType)
            {
                // A land inquiry can search by location id, the split street address parts, zip,
                // alternate id, township, owner name or up to ten parcel number segments.
                case RequestType.Land:
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/LocationId").InnerText = landData.LocationID;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/StreetNo").InnerText = landData.StreetNo;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/StreetDir").InnerText = landData.StreetDir;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/StreetName").InnerText = landData.StreetName;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/StreetSuffix").InnerText = landData.StreetSuffix;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/StreetPostDir").InnerText = landData.StreetPostDir;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/StreetPreQual").InnerText = landData.StreetPreQual;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/StreetPostQual").InnerText = landData.StreetPostQual;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/Apartment").InnerText = landData.Apartment;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/ZipCode").InnerText = landData.ZipCode;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/AlternateId").InnerText = landData.AlternateId;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/TownshipCode").InnerText = landData.TownshipCode;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/OwnerName").InnerText = landData.OwnerName;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/ParcelNo1").InnerText = landData.ParcelNo1;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/ParcelNo2").InnerText = landData.ParcelNo2;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/ParcelNo3").InnerText = landData.ParcelNo3;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/ParcelNo4").InnerText = landData.ParcelNo4;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/ParcelNo5").InnerText = landData.ParcelNo5;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/ParcelNo6").InnerText = landData.ParcelNo6;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/ParcelNo7").InnerText = landData.ParcelNo7;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/ParcelNo8").InnerText = landData.ParcelNo8;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/ParcelNo9").InnerText = landData.ParcelNo9;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/ParcelNo10").InnerText = landData.ParcelNo10;
                    break;
                // An update writes only the location key and the owner area code.
                case RequestType.LandUpdate:
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/LocationId").InnerText = landData.LocationID;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/OwnerAreaCode").InnerText = landData.OwnerAreaCode;
                    break;
                case RequestType.MiscCode:
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/MiscCode").InnerText = landData.MiscCode;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/MiscCodeAppl").InnerText = landData.MiscCodeAppl;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/MiscCodeDesc").InnerText = landData.MiscCodeDesc;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/UserDefSubCode").InnerText = landData.UserDefSubCode;
                    break;
                case RequestType.MiscInfo:
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/LocationId").InnerText = landData.LocationID;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/MiscSeqNo").InnerText = landData.MiscSeqNo;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/MiscCode").InnerText = landData.MiscCode;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/MiscCodeAppl").InnerText = landData.MiscCodeAppl;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/SpecialNote").InnerText = landData.SpecialNote;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/DocumentSearch").InnerText = landData.DocumentSearch;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/Subdivision1").InnerText = landData.Subdivision1;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/Subdivision2").InnerText = landData.Subdivision2;
                    break;
                // The information date travels as three separate strings (month, day, year) taken
                // from landData exactly as given. Nothing here checks their format or range.
                case RequestType.MiscInfoUpd:
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/LocationId").InnerText = landData.LocationID;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/MiscSeqNo").InnerText = landData.MiscSeqNo;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/MiscCode").InnerText = landData.MiscCode;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/MiscCodeAppl").InnerText = landData.MiscCodeAppl;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/MiscInfoText").InnerText = landData.MiscInfoText;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/MiscInfoDateMM").InnerText = landData.MiscInfoDateMM;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/MiscInfoDateDD").InnerText = landData.MiscInfoDateDD;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/MiscInfoDateYY").InnerText = landData.MiscInfoDateYY;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/SpecialNote").InnerText = landData.SpecialNote;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/DocumentSearch").InnerText = landData.DocumentSearch;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/Subdivision1").InnerText = landData.Subdivision1;
                    returnXml.SelectSingleNode("//" + envRequestTag + "/" + apiCallTag + "/Subdivision2").InnerText = landData.Subdivision2;
                    break;
            }

            debugMsg = "CreateInquiryXml - exit";
            classLogger.Log(debugLevel, debugMsg);
            // The document still holds the template's other nodes with whatever default text the
            // file supplied.
            return returnXml;
        }

        /// <summary>
        /// Loads a reply-shaped template and marks it as an error carrying errMessage. Because the
        /// result has the same SOAP layout as a real reply, ConvertXmltoResult can read it without
        /// a special case. It maps Status "Error" to code "0003" and the message to ErrorMessage.
        /// </summary>
        private XmlDocument ConvertErrorToXml(string errMessage, RequestType requestType) {
            XmlDocument returnXml = new XmlDocument();
            string responseFile = "";
            string apiCallTag = "";
            // The reply wrapper tags must match those in ConvertXmltoResult and Response2XML.
            // MiscInfoUpd is the one type whose wrapper is LXApi085Results rather than a
            // ...Response name.
            switch (requestType)
            {
                case RequestType.Land:
                    apiCallTag = "LXApi135Response";
                    responseFile = "LandInquiryRsp";
                    break;
                case RequestType.LandUpdate:
                    apiCallTag = "LXApi110Response";
                    responseFile = "LandUpdateRsp";
                    break;
                case RequestType.MiscCode:
                    apiCallTag = "LXApi080Response";
                    responseFile = "MiscCodeRsp";
                    break;
                case RequestType.MiscInfo:
                    apiCallTag = "LXApi086Response";
                    responseFile = "MiscInfoRsp";
                    break;
                case RequestType.MiscInfoUpd:
                    apiCallTag = "LXApi085Results";
                    responseFile = "MiscInfoUpdRsp";
                    break;
                default:
                    apiCallTag = "LXApi135Response";
                    responseFile = "LandInquiryRsp";
                    break;
            }
            // The extension is appended here once for all branches, so the names in the switch
            // carry no ".xml".
            responseFile = responseFile + ".xml";

            string responseXML = Path.Combine(FusionService.GetBasePath(), "ProcedureMetadata", responseFile);

            returnXml.Load(responseXML);

            // Namespace manager to the rescue     
            XmlNamespaceManager nsmRes = new XmlNamespaceManager(returnXml.NameTable);
            // The prefixes are only labels for the XPath queries below. What must match the
            // document are the namespace URIs, not the prefixes the template itself uses.
            nsmRes.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
            nsmRes.AddNamespace("tns", "http://www.example.org/NavilineLX/");

            // If the template lacks a Status node, it is returned unmarked. ConvertXmltoResult
            // then reports "0004" with an empty Status.
            XmlNode resultNode = returnXml.SelectSingleNode("//soap:Envelope/soap:Body/tns:" + apiCallTag + "/tns:MessageInfo/tns:Status", nsmRes);
            if (resultNode != null)
            {
                resultNode.InnerXml = "Error";
            }

            XmlNode dataNode = returnXml.SelectSingleNode("//soap:Envelope/soap:Body/tns:" + apiCallTag + "/tns:MessageInfo/tns:Message", nsmRes);
            if (dataNode != null)
            {
                // Setting InnerText escapes markup, so raw reply text containing '<' or '&' is
                // stored as plain text rather than parsed into elements.
                dataNode.InnerText = errMessage;
            }
            return returnXml;
        }

        /// <summary>
        /// Flattens a namespaced SOAP reply into a Result. Each response element becomes a
        /// FusionResultRow, and a single FusionResult row holds the derived ErrorCode, ErrorMessage
        /// and raw Status. The codes used are "0000" for success, "0001" for not found, "0002" for
        /// rejected, "0003" for error and "0004" for anything else.
        /// </summary>
        private Result ConvertXmltoResult(XmlDocument xmlResult, RequestType requestType)
        {
            // These defaults are what the caller sees when the reply has no MessageInfo: code
            // "0004", message "Invalid response" and an empty status.
            string status = "";
            string apiMessage = "Invalid response";
            string fusionResult = "0004";
            string fusionError = "0";
            string apiCallTag = "";
            string apiResponseTag = "";

            switch (requestType)
            {
                case RequestType.Land:
                    apiCallTag = "LXApi135Response";
                    apiResponseTag = "LmApi135Rsp";
                    break;
                case RequestType.LandUpdate:
                    apiCallTag = "LXApi110Response";
                    apiResponseTag = "LmApi110Rsp";
                    break;
                case RequestType.MiscCode:
                    apiCallTag = "LXApi080Response";
                    apiResponseTag = "LmApi080Rsp";
                    break;
                case RequestType.MiscInfo:
                    apiCallTag = "LXApi086Response";
                    apiResponseTag = "LmApi086Rsp";
                    break;
                case RequestType.MiscInfoUpd:
                    apiCallTag = "LXApi085Results";
                    apiResponseTag = "LmApi085Rsp";
                    break;
                default:
                    apiCallTag = "LXApi135Response";
                    apiResponseTag = "LmApi135Rsp";
                    break;
            }
            // Namespace manager to the rescue     
            XmlNamespaceManager nsmRes = new XmlNamespaceManager(xmlResult.NameTable);
            nsmRes.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
            nsmRes.AddNamespace("tns", "http://www.example.org/NavilineLX/");

            // Only direct children of the wrapper named apiResponseTag count as rows. A reply with
            // none yields an empty Rows list, and the status row is still built.
            XmlNodeList resultNodes = xmlResult.SelectNodes("//soap:Envelope/soap:Body/tns:" + apiCallTag + "/tns:" + apiResponseTag, nsmRes);

            Result returnResult = new Result();

            List<FusionResultRow> rowList = new List<FusionResultRow>(resultNodes.Count);
            // All rows come from the same table, so every row sees the union of column names met
            // in earlier nodes.
            DataTable tmpTable = new DataTable();
            foreach (XmlNode node in resultNodes)
            {

                DataRow row = tmpTable.NewRow();
                StringBuilder sbResults = new StringBuilder();
                foreach (XmlNode innerNode in node.ChildNodes)
                {
                    // XmlNode.Name includes any prefix. Only the literal "tns:" is stripped, so a
                    // child written with another prefix keeps it in its column name.
                    string columnName = innerNode.Name.Replace("tns:", "");
                    string columnValue = innerNode.InnerText;

                    // DataTable.Columns.Add throws DuplicateNameException if a column of the same
                    // name already exists. All rows share tmpTable, so a column is added only the
                    // first time its name appears; a repeated child in one node keeps the last value.
                    if (!tmpTable.Columns.Contains(columnName))
                    {
                        tmpTable.Columns.Add(columnName);
                    }
                    row[columnName] = columnValue;

                    // fusionError is overwritten on every row that has an Error child. With
                    // several rows, the Error value of the last such row decides the not-found
                    // check below.
                    if ("Error" == columnName)
                    {
                        fusionError = columnValue;
                    }

                    // TrimEnd(null) removes trailing whitespace for the log only; the row keeps
                    // the untrimmed value. A row might log as "LocationId=123;StreetName=MAIN;".
                    sbResults.Append(columnName).Append("=").Append(columnValue.TrimEnd(null)).Append(";");
                }
                // This logs at Info through a freshly fetched class logger, so row contents are
                // written independently of the debugLevel used elsewhere.
                NLog.LogManager.GetCurrentClassLogger().Info("BuildResultList: {0}", sbResults.ToString());

                FusionResultRow fusionResultRow = new FusionResultRow(row);
                rowList.Add(fusionResultRow);
            }

            // Set list of rows in result
            returnResult.Rows = rowList;


            XmlNode statusNode = xmlResult.SelectSingleNode("//soap:Envelope/soap:Body/tns:" + apiCallTag + "/tns:MessageInfo/tns:Status", nsmRes);
            if (statusNode != null)
            {
                status = statusNode.InnerXml;
                // The comparison is exact and case-sensitive, so "successful" or a Status padded
                // with spaces falls to "0004".
                switch (status)
                {
                    case "Successful":
                        fusionResult = "0000";
                        break;
                    case "Rejected":
                        fusionResult = "0002";
                        break;
                    case "Error":
                        fusionResult = "0003";
                        break;
                    default:
                        fusionResult = "0004";
                        break;
                }
            }

            XmlNode messageNode = xmlResult.SelectSingleNode("//soap:Envelope/soap:Body/tns:" + apiCallTag + "/tns:MessageInfo/tns:Message", nsmRes);
            if (messageNode != null)
            {
                apiMessage = messageNode.InnerXml;
            }

            // no document found
            if ("1" == fusionError)
            {
                fusionResult = "0001";
                apiMessage = "Not Found";
            }


            // A one-row, three-column table. NewRow is called before the columns are added, and
            // the values are then assigned by column name.
            DataTable tmpOutputTable = new DataTable();
            DataRow outputRow = tmpOutputTable.NewRow();

            tmpOutputTable.Columns.Add("ErrorCode");
            outputRow["ErrorCode"] = fusionResult;
            tmpOutputTable.Columns.Add("ErrorMessage");
            outputRow["ErrorMessage"] = apiMessage;
            tmpOutputTable.Columns.Add("Status");
            outputRow["Status"] = status;

            FusionResult outputResultRow = new FusionResult(outputRow);
            returnResult.OutputParms = outputResultRow;
            return returnResult;
        }

        /// <summary>
        /// Same flattening as ConvertXmltoResult, but for replies whose elements carry no
        /// namespace. Its XPaths are unprefixed and need no namespace manager. The wrapper tags are
        /// the ...ResponseBody names, and LandAdd is handled here with its own tags and not-found
        /// message.
        /// </summary>
        private Result ConvertXmltoResultNoSoap(XmlDocument xmlResult, RequestType requestType)
        {
            string status = "";
            string apiMessage = "Invalid response";
            string fusionResult = "0004";
            string fusionError = "0";
            string apiCallTag = "";
            string apiResponseTag = "";

            switch (requestType)
            {
                case RequestType.Land:
                    apiCallTag = "LocationInqResponseBody";
                    apiResponseTag = "LmApi135Rsp";
                    break;
                case RequestType.LandAdd:
                    apiCallTag = "LocationAddResponseBody";
                    apiResponseTag = "LmApi050Rsp";
                    break;
                case RequestType.LandUpdate:
                    apiCallTag = "LocationUpdResponseBody";
                    apiResponseTag = "LmApi110Rsp";
                    break;
                case RequestType.MiscCode:
                    apiCallTag = "MiscCodeInqResponseBody";
                    apiResponseTag = "LmApi080Rsp";
                    break;
                case RequestType.MiscInfo:
                    apiCallTag = "MiscInfoInqResponseBody";
                    apiResponseTag = "LmApi086Rsp";
                    break;
                case RequestType.MiscInfoUpd:
                    apiCallTag = "MiscInfoUpdResponseBody";
                    apiResponseTag = "LmApi085Rsp";
                    break;
                // Unlisted request types fall back to the SOAP-style wrapper name
                // LXApi135Response, searched without a namespace.
                default:
                    apiCallTag = "LXApi135Response";
                    apiResponseTag = "LmApi135Rsp";
                    break;
            }


            // An unprefixed XPath step matches only elements in no namespace. A reply that
            // declares a default namespace therefore yields no rows and no status here.
            XmlNodeList resultNodes = xmlResult.SelectNodes("//" + apiCallTag + "/" + apiResponseTag);

            Result returnResult = new Result();

            List<FusionResultRow> rowList = new List<FusionResultRow>(resultNodes.Count);
            DataTable tmpTable = new DataTable();
            foreach (XmlNode node in resultNodes)
            {

                DataRow row = tmpTable.NewRow();
                StringBuilder sbResults = new StringBuilder();
                foreach (XmlNode innerNode in node.ChildNodes)
                {
                    // Names carry no prefix in this reply shape, so the Replace normally changes
                    // nothing.
                    string columnName = innerNode.Name.Replace("tns:", "");
                    string columnValue = innerNode.InnerText;

                    if (!tmpTable.Columns.Contains(columnName))
                    {
                        tmpTable.Columns.Add(columnName);
                    }
                    row[columnName] = columnValue;

                    if ("Error" == columnName)
                    {
                        fusionError = columnValue;
                    }

                    sbResults.Append(columnName).Append("=").Append(columnValue.TrimEnd(null)).Append(";");
                }
                NLog.LogManager.GetCurrentClassLogger().Info("BuildResultList: {0}", sbResults.ToString());

                FusionResultRow fusionResultRow = new FusionResultRow(row);
                rowList.Add(fusionResultRow);
            }

            // Set list of rows in result
            returnResult.Rows = rowList;


            // Status and Message are looked up as unprefixed children of the wrapper; when absent,
            // the "0004" and "Invalid response" defaults stand.
            XmlNode statusNode = xmlResult.SelectSingleNode("//" + apiCallTag + "/MessageInfo/Status");
            if (statusNode != null)
            {
                status = statusNode.InnerXml;
                switch (status)
                {
                    case "Successful":
                        fusionResult = "0000";
                        break;
                    case "Rejected":
                        fusionResult = "0002";
                        break;
                    case "Error":
                        fusionResult = "0003";
                        break;
                    default:
                        fusionResult = "0004";
                        break;
                }
            }

            XmlNode messageNode = xmlResult.SelectSingleNode("//" + apiCallTag + "/MessageInfo/Message");
            if (messageNode != null)
            {
                apiMessage = messageNode.InnerXml;
            }

            // no document found
            if ("1" == fusionError)
            {
                fusionResult = "0001";
                switch(requestType)
                {
                    case RequestType.LandAdd:
                        apiMessage = "Land Record added, parcel does not already exist and was added";
                        break;
                    case RequestType.LandUpdate:
                        apiMessage = "Land Record not updated";
                        break;
                    default:
                        apiMessage = "Not Found";
                        break;
                }
            }


            // The output row is built the same way as in ConvertXmltoResult, so callers read both
            // variants identically.
            DataTable tmpOutputTable = new DataTable();
            DataRow outputRow = tmpOutputTable.NewRow();

            tmpOutputTable.Columns.Add("ErrorCode");
            outputRow["ErrorCode"] = fusionResult;
            tmpOutputTable.Columns.Add("ErrorMessage");
            outputRow["ErrorMessage"] = apiMessage;
            tmpOutputTable.Columns.Add("Status");
            outputRow["Status"] = status;

            FusionResult outputResultRow = new FusionResult(outputRow);
            returnResult.OutputParms = outputResultRow;
            return returnResult;
        }

        /// <summary>
        /// Decodes the reply bytes as UTF-8 and parses them. Any reply that cannot be used becomes
        /// an error document, built by ConvertErrorToXml, that holds the decoded text. A reply
        /// counts as unusable when it is not well-formed or lacks the expected Status node.
        /// </summary>
        private XmlDocument Response2XML(byte[] response, RequestType requestType) {
            debugMsg = "Response2XML - new XmlWriterSettings";
            classLogger.Log(debugLevel, debugMsg);

            string apiCallTag = "";
            // Types not listed, such as LandAdd, are checked against the LXApi135Response wrapper.
            switch (requestType)
            {
                case RequestType.Land:
                    apiCallTag = "LXApi135Response";
                    break;
                case RequestType.LandUpdate:
                    apiCallTag = "LXApi110Response";
                    break;
                case RequestType.MiscCode:
                    apiCallTag = "LXApi080Response";
                    break;
                case RequestType.MiscInfo:
                    apiCallTag = "LXApi086Response";
                    break;
                case RequestType.MiscInfoUpd:
                    apiCallTag = "LXApi085Results";
                    break;
                default:
                    apiCallTag = "LXApi135Response";
                    break;
            }

            XmlDocument returnXml = new XmlDocument();
            string resultString = "";
            try
            {
                debugMsg = "Response2XML - resultString = Encoding.UTF8.GetString(response)";
                classLogger.Log(debugLevel, debugMsg);
                // Decoding uses UTF-8 even though SendInquiryRequest encodes the request as ASCII.
                // Invalid UTF-8 sequences become replacement characters rather than throwing.
                resultString = Encoding.UTF8.GetString(response);
                classLogger.Log(debugLevel, "response = " + resultString);
                returnXml.LoadXml(resultString);

                // Namespace manager to the rescue     
                XmlNamespaceManager nsmRes = new XmlNamespaceManager(returnXml.NameTable);
                nsmRes.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
                nsmRes.AddNamespace("tns", "http://www.example.org/NavilineLX/");

                // The Status node's presence is the only validity test. Well-formed XML without
                // it, such as a SOAP fault or an HTML page, is replaced by the error template,
                // with the raw text as the message.
                XmlNode resultNode = returnXml.SelectSingleNode("//soap:Envelope/soap:Body/tns:" + apiCallTag + "/tns:MessageInfo/tns:Status", nsmRes);
                if (resultNode == null)
                {
                    returnXml = ConvertErrorToXml(resultString, requestType);
                }

                debugMsg = "Response2XML -  " + returnXml.InnerXml;
                classLogger.Log(debugLevel, debugMsg);
            }
            catch (XmlException xmlExc)
            {
                debugMsg = "Response2XML -  caught LoadXML error decoding response " + xmlExc.Message;
                classLogger.Log(debugLevel, debugMsg);
                // When response is null, GetString throws before resultString changes. That lands
                // in the general catch below, where the null check skips the conversion, so an
                // empty XmlDocument is returned.
                if ( (response != null) && (resultString != null) ) {
                    returnXml = ConvertErrorToXml(resultString, requestType);
                }
            }
            catch (Exception exc)
            {
                debugMsg = "Response2XML -  caught error decoding response " + exc.Message;
                classLogger.Log(debugLevel, debugMsg);
                if ((response != null) && (resultString != null))
                {
                    returnXml = ConvertErrorToXml(resultString, requestType);
                }
            }


            return returnXml;
        }

        #region Page Functions

        /// <summary>
        /// Posts xmlText to the endpoint for requestType and returns the parsed reply from
        /// Response2XML. On a successful exchange, the result is either the service's reply or an
        /// error-shaped document, ready for ConvertXmltoResult.
        /// </summary>
        private XmlDocument SendInquiryRequest(string xmlText, RequestType requestType)
        {
            debugMsg = "SendInquiryRequest - in";
            classLogger.Log(debugLevel, debugMsg);
            string serviceFile = "LXAPI135WC";
                switch (requestType)
                {
                    case RequestType.Land:
                        serviceFile = "LXAPI135WC";
                        break;
                    case RequestType.LandUpdate:
                        serviceFile = "LXAPI110WC";
                        break;
                    case RequestType.MiscCode:
                        serviceFile = "LXAPI080WC";
                        break;
                    case RequestType.MiscInfo:
                        serviceFile = "LXAPI086WC";
                        break;
                    case RequestType.MiscInfoUpd:
                        serviceFile = "LXAPI085WC";
                        break;
                    default:
                        serviceFile = "LXAPI135WC";
                        break;
                }

            string service = ServiceURL + "/" + serviceFile;

                debugMsg = "SendInquiryRequest - service = " + service;
                classLogger.Log(debugLevel, debugMsg);

                 // The Uri constructor throws UriFormatException when ServiceURL plus the endpoint
                 // name is not a valid absolute URI. That exception is not caught here.
                 Uri oUri = new Uri(service);

            // A new client is made per call, and no headers or credentials are set on it here.
            // Authentication travels only inside the XML body.
            WebClient serviceCall = new WebClient();

                debugMsg = "SendInquiryRequest - UploadData (before): ";
                classLogger.Log(debugLevel, debugMsg);
                // The request is encoded as ASCII, so any character above 127 in form data or
                // credentials is sent as '?'.
                byte[] xmlData = Encoding.ASCII.GetBytes(xmlText);

                // UploadData sends the bytes with POST, its default method, and blocks until the
                // whole reply body is read. A connection failure or an HTTP error status raises
                // WebException, which is not caught here and reaches the caller.
                byte[] responseArray = serviceCall.UploadData(oUri, xmlData);
                debugMsg = "SendInquiryRequest - UploadData (after): ";
                classLogger.Log(debugLevel, debugMsg);


                // Reply bytes are turned into a document here, so callers of this method never see
                // raw bytes or XML parse exceptions.
                XmlDocument response = Response2XML(responseArray, requestType);

                debugMsg = "SendInquiryRequest - end.  Return result. ";
                classLogger.Log(debugLevel, debugMsg);

            return response;
        }
        #endregion
        #endregion

    }
}
