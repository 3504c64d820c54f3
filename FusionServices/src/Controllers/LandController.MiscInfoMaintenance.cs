/*
 * Exposes HTTP endpoints that read, update, add and delete miscellaneous information records for a
 * location through a SOAP land service. The four GET endpoints URL-decode and validate their route
 * segments into a PostLandFormBody. They then open a cursor with one STARTNEXT inquiry and repeat
 * an identical READNEXT inquiry, folding each response's rows into the first converted Result. The
 * POST endpoints fill the body from form data through Validate and add defaults, then go through
 * SendMiscInfoUpdate. Update and delete first send READRECORD and send the change only when that
 * returns ErrorCode "0000". PostMiscInfoUpdate instead builds and sends the SOAP call itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using System.Xml;
using FusionServices.Models;
using Newtonsoft.Json;

using FusionServices.LandSvc;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;


namespace FusionServices.Controllers
{
  public partial class LandController : ApiController
  {
    /// <summary>
    /// GetMiscInfoAddressByApplCode
    /// </summary>
    /// <param name="LocationID"></param>
    /// <param name="MiscCode"></param>
    /// <param name="MiscCodeAppl"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("MiscInfoAddressByApplCode/{LocationID}/{MiscCode}/{MiscCodeAppl}")]
    public Result GetMiscInfoAddressByApplCode(string LocationID, string MiscCode, string MiscCodeAppl)
    {
      // Authorize runs before the try block, so anything it throws is not turned into the 9991
      // error result at the end of this method.
      FusionService.Authorize(this.Request, MethodInfo.GetCurrentMethod());
      try
      {
        // body gathers the decoded and normalized search keys that CreateInquiryXml serializes
        // into both the STARTNEXT and READNEXT requests.
        PostLandFormBody body = new PostLandFormBody();



        // Problems are collected rather than returned at once, so a caller with several bad
        // segments gets all the messages in one 8888 result.
        List<string> errors = new List<string>();

        string locationid = LocationID;
        // Decoding happens before validation, so the length limits below apply to the decoded
        // text, not to its percent-encoded form.
        locationid = HttpUtility.UrlDecode(locationid);
        if (string.IsNullOrWhiteSpace(locationid))
        {
          errors.Add("LocationID required to search by Application Code.");
        }
        else
        {
          // validate location id
          if (Global.IsNumeric(locationid) == false
            || locationid.Length > 9)
          {
            // The error is recorded but the value is still padded and stored; that is harmless
            // because any recorded error makes the method return before body is sent.
            errors.Add("LocationID is invalid.  Must be numeric.  Max of 9 digits");
          }
          // pad
          locationid = Helpers.FillZero(locationid, 9);
        }
        // An invalid LocationID still reaches body here, but the errors check further down stops
        // it from being used.
        body.LocationID = locationid;

        string misccode = MiscCode;
        misccode = HttpUtility.UrlDecode(misccode);
        if (string.IsNullOrWhiteSpace(misccode))
        {
          errors.Add("MiscCode required to search by Application Code.");
        }
        else
        {
          // Trimming and upper-casing happen before the 4-character limit is checked, so " abcd "
          // is accepted and sent as "ABCD".
          misccode = misccode.Trim().ToUpper();
          if (misccode.Length > 4)
          {
            errors.Add("MiscCode is invalid.  Max of 4 chars");
          }
        }
        // A blank MiscCode leaves its untrimmed value in body, but the recorded error prevents any
        // request from being sent.
        body.MiscCode = misccode;

        string misccodeappl = MiscCodeAppl;
        misccodeappl = HttpUtility.UrlDecode(misccodeappl);
        if (string.IsNullOrWhiteSpace(misccodeappl))
        {
          errors.Add("MiscCodeAppl required to search by Application Code.");
        }
        else
        {
          // The same normalization applies here with a 2-character limit, so " ab" becomes "AB"
          // and passes, while "ABC" fails.
          misccodeappl = misccodeappl.Trim().ToUpper();
          if (misccodeappl.Length > 2)
          {
            errors.Add("MiscCodeAppl is invalid.  Max of 2 chars");
          }
        }
        body.MiscCodeAppl = misccodeappl;

        // The row count starts from a fixed literal rather than from the request, so this endpoint
        // makes at most 10 READNEXT requests.
        string sRows = "10";
        sRows = HttpUtility.UrlDecode(sRows);
        if (string.IsNullOrWhiteSpace(sRows))
        {
          sRows = "10";
        }
        else
        {
          if (Global.IsNumeric(sRows) == false
            || sRows.Length > 7)
          {
            errors.Add("Rows is invalid.  Must be numeric. ");
          }
        }
        // iloopForRows bounds the number of READNEXT requests, not the number of rows, because
        // each response may add any number of rows.
        int iloopForRows = Convert.ToInt32(sRows);

        // Every validation message is joined with ", " into one ErrorMessage, for example
        // "MiscCode required to search by Application Code., MiscCodeAppl is invalid.  Max of 2
        // chars", with ErrorCode "8888".
        if (errors.Count > 0)
        {
          return FusionService.BuildResultList(
            new string[] { "ErrorCode", "ErrorMessage" },
            new string[] { "8888", string.Join(", ", errors.ToArray()) }
          );
        }

        // "ApplCode" is the ordering the cursor is opened with; the ApplSeq endpoints send
        // "ApplSeq" instead.
        body.Order = "ApplCode";

        // The same RequestType is passed to CreateInquiryXml, SendInquiryRequest and
        // ConvertXmltoResult, so the request build, transport and parsing all use the MiscInfo
        // inquiry shape.
        RequestType reqtype = RequestType.MiscInfo;

        // start timer to measure response and Convert durations
        Stopwatch stopWatch = new Stopwatch();
        stopWatch.Start();

        /*************************************************/
        // Send request Read Next
        /*************************************************/
        Result res = null;

        //strt read cursor
        body.Function = "STARTNEXT";
        // STARTNEXT must be sent before any READNEXT to open the cursor; only the READNEXT
        // responses below are converted into rows.
        string strxml = CreateInquiryXml(body, reqtype).OuterXml;
        XmlDocument resultStartNext = SendInquiryRequest(strxml, reqtype);

        //read cursor
        body.Function = "READNEXT";
        // The READNEXT XML is built once and resent unchanged on every iteration, so any movement
        // through the records comes from the service's cursor state between calls.
        strxml = CreateInquiryXml(body, reqtype).OuterXml;

        for (int i = 0; i < iloopForRows; i++)
        {
          // Each iteration is a separate round trip to the service, so elapsed time grows with the
          // number of reads.
          XmlDocument result = SendInquiryRequest(strxml, reqtype);

          // The manager binds the soap and tns prefixes used in the XPath queries below to their
          // namespace URIs; the queries find nothing without them.
          XmlNamespaceManager nsMgr = new XmlNamespaceManager(result.NameTable);
          nsMgr.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
          nsMgr.AddNamespace("tns", "http://www.example.org/NavilineLX/");

          // Both lookups expect the LXApi086Response/LmApi086Rsp path; if it is missing,
          // SelectSingleNode returns null and reading InnerText throws, which the catch turns into
          // a 9991 result.
          var nodeMiscSeqNo = result.SelectSingleNode("//soap:Envelope/soap:Body/tns:LXApi086Response/tns:LmApi086Rsp/tns:MiscSeqNo", nsMgr);
          var nodeErr = result.SelectSingleNode("//soap:Envelope/soap:Body/tns:LXApi086Response/tns:LmApi086Rsp/tns:Error", nsMgr);
          string miscSeqNo = nodeMiscSeqNo.InnerText;

          // the last one is an empty result
          string eof = ".00";
          // Any record whose MiscSeqNo is not ".00" has its Error element forced to "0" before
          // conversion; only a ".00" record keeps the Error value the service sent.
          if (eof != miscSeqNo)
          {
            nodeErr.InnerText = "0";
          }


          // Conversion happens after the Error rewrite, so the ErrorCode read below reflects the
          // forced value for ordinary records.
          Result resFromWebService = ConvertXmltoResult(result, reqtype);

          // The first READNEXT response becomes the accumulator, output parameters included, and
          // its ErrorCode is not checked, so an error on the first read is returned as the result.
          if (res == null)
          {
            res = resFromWebService;
          }
          else
          {
            // From the second response on, any ErrorCode other than "0000" ends the loop early;
            // with three good reads followed by an error, res holds the rows of those three reads.
            string errorCode = resFromWebService.OutputParms["ErrorCode"].ToString();
            if ("0000" != errorCode) { break; }
            if (resFromWebService.Rows.Count > 0)
            {
              foreach (FusionResultRow row in resFromWebService.Rows)
              {
                // Rows are moved into the first result's collection, so the returned Result keeps
                // the first response's OutputParms alongside the combined rows.
                res.Rows.Add(row);
              }
            }
          }
        }

        // Timing started only after validation, so the elapsed time covers the SOAP round trips
        // and conversions, not input checking.
        stopWatch.Stop();
        TimeSpan ts = stopWatch.Elapsed;
        // set server elasped time
        res.ServerElapsedTime = ts;

        // A read that fails with a non-"0000" code partway through still returns the rows gathered
        // so far, with the first response's output parameters.
        return res;
      }
      catch (Exception exc)
      {
        // use NLOG
        string msg = exc.Message;
        // Only the exception message is logged, and the same text is returned to the caller under
        // ErrorCode "9991".
        classLogger.Log(NLog.LogLevel.Error, msg);
        return FusionService.ErrorResult("9991", msg);
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="LocationID"></param>
    /// <param name="MiscCode"></param>
    /// <param name="MiscCodeAppl"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("MiscInfoParcelByApplCode/{LocationID}/{MiscCode}/{MiscCodeAppl}")]
    public Result GetMiscInfoParcelByApplCode(string LocationID, string MiscCode, string MiscCodeAppl)
    {
      // Authorize is outside the try block, so its failures are not converted into a 9991 result.
      FusionService.Authorize(this.Request, MethodInfo.GetCurrentMethod());
      try
      {
        PostLandFormBody body = new PostLandFormBody();



        List<string> errors = new List<string>();

        string locationid = LocationID;
        locationid = HttpUtility.UrlDecode(locationid);
        if (string.IsNullOrWhiteSpace(locationid))
        {
          errors.Add("LocationID required to search by Application Code.");
        }
        else
        {
          // validate location id
          if (Global.IsNumeric(locationid) == false
            || locationid.Length > 9)
          {
            errors.Add("LocationID is invalid.  Must be numeric.  Max of 9 digits");
          }
          // pad
          locationid = Helpers.FillZero(locationid, 9);
        }
        // Validation and normalization of LocationID, MiscCode and MiscCodeAppl follow the same
        // rules as the address search by application code.
        body.LocationID = locationid;

        string misccode = MiscCode;
        misccode = HttpUtility.UrlDecode(misccode);
        if (string.IsNullOrWhiteSpace(misccode))
        {
          errors.Add("MiscCode required to search by Application Code.");
        }
        else
        {
          misccode = misccode.Trim().ToUpper();
          if (misccode.Length > 4)
          {
            errors.Add("MiscCode is invalid.  Max of 4 chars");
          }
        }
        body.MiscCode = misccode;

        string misccodeappl = MiscCodeAppl;
        misccodeappl = HttpUtility.UrlDecode(misccodeappl);
        if (string.IsNullOrWhiteSpace(misccodeappl))
        {
          errors.Add("MiscCodeAppl required to search by Application Code.");
        }
        else
        {
          misccodeappl = misccodeappl.Trim().ToUpper();
          if (misccodeappl.Length > 2)
          {
            errors.Add("MiscCodeAppl is invalid.  Max of 2 chars");
          }
        }
        body.MiscCodeAppl = misccodeappl;

        // The row count is a fixed literal here too, giving at most 10 READNEXT requests.
        string sRows = "10";
        sRows = HttpUtility.UrlDecode(sRows);
        if (string.IsNullOrWhiteSpace(sRows))
        {
          sRows = "10";
        }
        else
        {
          if (Global.IsNumeric(sRows) == false
            || sRows.Length > 7)
          {
            errors.Add("Rows is invalid.  Must be numeric. ");
          }
        }
        int iloopForRows = Convert.ToInt32(sRows);

        if (errors.Count > 0)
        {
          return FusionService.BuildResultList(
            new string[] { "ErrorCode", "ErrorMessage" },
            new string[] { "8888", string.Join(", ", errors.ToArray()) }
          );
        }

        body.Order = "ApplCode";
        // "PARCELXREF" as DocumentSearch is the only request field that differs from
        // GetMiscInfoAddressByApplCode, so the cursor reads parcel cross-reference records.
        body.DocumentSearch = "PARCELXREF";

        RequestType reqtype = RequestType.MiscInfo;

        // start timer to measure response and Convert durations
        Stopwatch stopWatch = new Stopwatch();
        stopWatch.Start();

        /*************************************************/
        // Send request Read Next
        /*************************************************/
        Result res = null;

        //strt read cursor
        body.Function = "STARTNEXT";
        string strxml = CreateInquiryXml(body, reqtype).OuterXml;
        // The cursor must be opened before the READNEXT loop; its own response is not merged into
        // the result.
        XmlDocument resultStartNext = SendInquiryRequest(strxml, reqtype);

        //read cursor
        body.Function = "READNEXT";
        strxml = CreateInquiryXml(body, reqtype).OuterXml;

        for (int i = 0; i < iloopForRows; i++)
        {
          XmlDocument result = SendInquiryRequest(strxml, reqtype);

          XmlNamespaceManager nsMgr = new XmlNamespaceManager(result.NameTable);
          nsMgr.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
          nsMgr.AddNamespace("tns", "http://www.example.org/NavilineLX/");

          var nodeMiscSeqNo = result.SelectSingleNode("//soap:Envelope/soap:Body/tns:LXApi086Response/tns:LmApi086Rsp/tns:MiscSeqNo", nsMgr);
          var nodeErr = result.SelectSingleNode("//soap:Envelope/soap:Body/tns:LXApi086Response/tns:LmApi086Rsp/tns:Error", nsMgr);
          string miscSeqNo = nodeMiscSeqNo.InnerText;

          // the last one is an empty result
          string eof = ".00";
          // As in the address search, records other than MiscSeqNo ".00" have Error forced to "0"
          // so their rows are accepted.
          if (eof != miscSeqNo)
          {
            nodeErr.InnerText = "0";
          }


          Result resFromWebService = ConvertXmltoResult(result, reqtype);

          if (res == null)
          {
            res = resFromWebService;
          }
          else
          {
            string errorCode = resFromWebService.OutputParms["ErrorCode"].ToString();
            // A later non-"0000" ErrorCode stops reading and returns the rows accumulated so far.
            if ("0000" != errorCode) { break; }
            if (resFromWebService.Rows.Count > 0)
            {
              foreach (FusionResultRow row in resFromWebService.Rows)
              {
                res.Rows.Add(row);
              }
            }
          }
        }

        stopWatch.Stop();
        TimeSpan ts = stopWatch.Elapsed;
        // set server elasped time
        res.ServerElapsedTime = ts;

        return res;
      }
      catch (Exception exc)
      {
        // use NLOG
        string msg = exc.Message;
        classLogger.Log(NLog.LogLevel.Error, msg);
        // The exception message is logged and returned as a 9991 error result.
        return FusionService.ErrorResult("9991", msg);
      }
    }
    /// <summary>
    /// GetMiscInfoAddressByApplSeq
    /// </summary>
    /// <param name="LocationID"></param>
    /// <param name="MiscCodeAppl"></param>
    /// <param name="MiscSeqNo"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("MiscInfoAddressByApplSeq/{LocationID}/{MiscCodeAppl}/{MiscSeqNo}")]
    public Result GetMiscInfoAddressByApplSeq(string LocationID, string MiscCodeAppl, string MiscSeqNo)
    {
      // Authorize runs outside the try block, so its exceptions propagate instead of becoming a
      // 9991 result.
      FusionService.Authorize(this.Request, MethodInfo.GetCurrentMethod());
      try
      {
        PostLandFormBody body = new PostLandFormBody();



        List<string> errors = new List<string>();

        string locationid = LocationID;
        locationid = HttpUtility.UrlDecode(locationid);
        if (string.IsNullOrWhiteSpace(locationid))
        {
          errors.Add("LocationID required to search by Application Code.");
        }
        else
        {
          // validate location id
          if (Global.IsNumeric(locationid) == false
            || locationid.Length > 9)
          {
            errors.Add("LocationID is invalid.  Must be numeric.  Max of 9 digits");
          }
          // pad
          locationid = Helpers.FillZero(locationid, 9);
        }
        // LocationID is checked as numeric with at most 9 digits and padded to width 9, as in the
        // application-code searches.
        body.LocationID = locationid;

        string miscSeqNo = MiscSeqNo;
        miscSeqNo = HttpUtility.UrlDecode(miscSeqNo);
        if (string.IsNullOrWhiteSpace(miscSeqNo))
        {
          // A blank MiscSeqNo is rejected; otherwise it must pass IsDecimal2, which is applied to
          // the MiscSeqNo parameter.
          errors.Add("MiscSeqNo required to search by Application Sequence.");
        }
        else if (Global.IsDecimal2(MiscSeqNo) == false)
        {
          errors.Add("MiscSeqNo is invalid.  Must be decimal with 2 decimal places.");
        }
        // MiscSeqNo is stored as decoded, without trimming or upper-casing, unlike the code
        // fields.
        body.MiscSeqNo = miscSeqNo;

        string misccodeappl = MiscCodeAppl;
        misccodeappl = HttpUtility.UrlDecode(misccodeappl);
        if (string.IsNullOrWhiteSpace(misccodeappl))
        {
          errors.Add("MiscCodeAppl required to search by Application Code.");
        }
        else
        {
          // MiscCodeAppl is trimmed and upper-cased and may be at most 2 characters; MiscCode is
          // never set on body in this search.
          misccodeappl = misccodeappl.Trim().ToUpper();
          if (misccodeappl.Length > 2)
          {
            errors.Add("MiscCodeAppl is invalid.  Max of 2 chars");
          }
        }
        body.MiscCodeAppl = misccodeappl;

        // This search allows up to 100 READNEXT requests, ten times as many as the
        // application-code searches.
        string sRows = "100";
        sRows = HttpUtility.UrlDecode(sRows);
        if (string.IsNullOrWhiteSpace(sRows))
        {
          sRows = "10";
        }
        else
        {
          if (Global.IsNumeric(sRows) == false
            || sRows.Length > 7)
          {
            errors.Add("Rows is invalid.  Must be numeric. ");
          }
        }
        int iloopForRows = Convert.ToInt32(sRows);

        if (errors.Count > 0)
        {
          return FusionService.BuildResultList(
            new string[] { "ErrorCode", "ErrorMessage" },
            new string[] { "8888", string.Join(", ", errors.ToArray()) }
          );
        }

        // Ordering by "ApplSeq" lets the cursor start from the supplied MiscSeqNo rather than from
        // a MiscCode.
        body.Order = "ApplSeq";

        RequestType reqtype = RequestType.MiscInfo;

        // start timer to measure response and Convert durations
        Stopwatch stopWatch = new Stopwatch();
        stopWatch.Start();

        /*************************************************/
        // Send request Read Next
        /*************************************************/
        Result res = null;

        //strt read cursor
        body.Function = "STARTNEXT";
        string strxml = CreateInquiryXml(body, reqtype).OuterXml;
        XmlDocument resultStartNext = SendInquiryRequest(strxml, reqtype);

        //read cursor
        body.Function = "READNEXT";
        strxml = CreateInquiryXml(body, reqtype).OuterXml;

        for (int i = 0; i < iloopForRows; i++)
        {
          XmlDocument result = SendInquiryRequest(strxml, reqtype);
          // Unlike the application-code searches, the Error element is not rewritten here, so the
          // ErrorCode the service reports decides when reading stops.
          Result resFromWebService = ConvertXmltoResult(result, reqtype);

          if (res == null)
          {
            res = resFromWebService;
          }
          else
          {
            string errorCode = resFromWebService.OutputParms["ErrorCode"].ToString();
            // Any response after the first with a code other than "0000" ends the loop, and the
            // rows already gathered are returned.
            if ("0000" != errorCode) { break; }
            if (resFromWebService.Rows.Count > 0)
            {
              foreach (FusionResultRow row in resFromWebService.Rows)
              {
                res.Rows.Add(row);
              }
            }
          }
        }

        stopWatch.Stop();
        TimeSpan ts = stopWatch.Elapsed;
        // set server elasped time
        res.ServerElapsedTime = ts;

        return res;
      }
      catch (Exception exc)
      {
        // use NLOG
        string msg = exc.Message;
        classLogger.Log(NLog.LogLevel.Error, msg);
        // Failures anywhere in the try, including XML conversion, are reported as a 9991 result
        // carrying the exception message.
        return FusionService.ErrorResult("9991", msg);
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="LocationID"></param>
    /// <param name="MiscCodeAppl"></param>
    /// <param name="MiscSeqNo"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("MiscInfoParcelByApplSeq/{LocationID}/{MiscCodeAppl}/{MiscSeqNo}")]
    public Result GetMiscInfoParcelByApplSeq(string LocationID, string MiscCodeAppl, string MiscSeqNo)
    {
      FusionService.Authorize(this.Request, MethodInfo.GetCurrentMethod());
      try
      {
        PostLandFormBody body = new PostLandFormBody();



        List<string> errors = new List<string>();

        string locationid = LocationID;
        locationid = HttpUtility.UrlDecode(locationid);
        if (string.IsNullOrWhiteSpace(locationid))
        {
          errors.Add("LocationID required to search by Application Code.");
        }
        else
        {
          // validate location id
          if (Global.IsNumeric(locationid) == false
            || locationid.Length > 9)
          {
            errors.Add("LocationID is invalid.  Must be numeric.  Max of 9 digits");
          }
          // pad
          locationid = Helpers.FillZero(locationid, 9);
        }
        // Validation of LocationID, MiscSeqNo and MiscCodeAppl follows the same rules as
        // GetMiscInfoAddressByApplSeq.
        body.LocationID = locationid;

        string miscSeqNo = MiscSeqNo;
        miscSeqNo = HttpUtility.UrlDecode(miscSeqNo);
        if (string.IsNullOrWhiteSpace(miscSeqNo))
        {
          errors.Add("MiscSeqNo required to search by Application Sequence.");
        }
        else if (Global.IsDecimal2(MiscSeqNo) == false)
        {
          errors.Add("MiscSeqNo is invalid.  Must be decimal with 2 decimal places.");
        }
        body.MiscSeqNo = miscSeqNo;

        string misccodeappl = MiscCodeAppl;
        misccodeappl = HttpUtility.UrlDecode(misccodeappl);
        if (string.IsNullOrWhiteSpace(misccodeappl))
        {
          errors.Add("MiscCodeAppl required to search by Application Code.");
        }
        else
        {
          misccodeappl = misccodeappl.Trim().ToUpper();
          if (misccodeappl.Length > 2)
          {
            errors.Add("MiscCodeAppl is invalid.  Max of 2 chars");
          }
        }
        body.MiscCodeAppl = misccodeappl;

        // Up to 100 READNEXT requests are made, as in the address search by sequence.
        string sRows = "100";
        sRows = HttpUtility.UrlDecode(sRows);
        if (string.IsNullOrWhiteSpace(sRows))
        {
          sRows = "10";
        }
        else
        {
          if (Global.IsNumeric(sRows) == false
            || sRows.Length > 7)
          {
            errors.Add("Rows is invalid.  Must be numeric. ");
          }
        }
        int iloopForRows = Convert.ToInt32(sRows);

        if (errors.Count > 0)
        {
          return FusionService.BuildResultList(
            new string[] { "ErrorCode", "ErrorMessage" },
            new string[] { "8888", string.Join(", ", errors.ToArray()) }
          );
        }

        body.Order = "ApplSeq";
        // "PARCELXREF" makes this the parcel counterpart of GetMiscInfoAddressByApplSeq; the rest
        // of the request is the same.
        body.DocumentSearch = "PARCELXREF";
        

        RequestType reqtype = RequestType.MiscInfo;

        // start timer to measure response and Convert durations
        Stopwatch stopWatch = new Stopwatch();
        stopWatch.Start();

        /*************************************************/
        // Send request Read Next
        /*************************************************/
        Result res = null;

        //strt read cursor
        body.Function = "STARTNEXT";
        string strxml = CreateInquiryXml(body, reqtype).OuterXml;
        XmlDocument resultStartNext = SendInquiryRequest(strxml, reqtype);

        //read cursor
        body.Function = "READNEXT";
        strxml = CreateInquiryXml(body, reqtype).OuterXml;

        for (int i = 0; i < iloopForRows; i++)
        {
          XmlDocument result = SendInquiryRequest(strxml, reqtype);
          // The service's Error value is used as sent, so the first non-"0000" response after the
          // first one ends the reads.
          Result resFromWebService = ConvertXmltoResult(result, reqtype);

          if (res == null)
          {
            res = resFromWebService;
          }
          else
          {
            string errorCode = resFromWebService.OutputParms["ErrorCode"].ToString();
            if ("0000" != errorCode) { break; }
            if (resFromWebService.Rows.Count > 0)
            {
              foreach (FusionResultRow row in resFromWebService.Rows)
              {
                res.Rows.Add(row);
              }
            }
          }
        }

        stopWatch.Stop();
        TimeSpan ts = stopWatch.Elapsed;
        // set server elasped time
        res.ServerElapsedTime = ts;

        return res;
      }
      catch (Exception exc)
      {
        // use NLOG
        string msg = exc.Message;
        classLogger.Log(NLog.LogLevel.Error, msg);
        // The exception message is logged and returned with ErrorCode "9991".
        return FusionService.ErrorResult("9991", msg);
      }
    }
    /// <summary>
    /// PostMiscInfoUpdate
    /// </summary>
    /// <param name="formData"></param>
    /// <returns></returns>

    [HttpPost]
    [Route("MiscInfoUpdate")]
    public Result PostMiscInfoUpdate([FromBody] FormDataCollection formData)
    {


      // Authorize is called before any form parsing or SOAP work.
      FusionService.Authorize(this.Request, MethodInfo.GetCurrentMethod());


      // cred supplies the user and password that are placed into SecAttributes as PsRid and
      // UserSid.
      Credentials cred = new Credentials();

      PostLandFormBody body = new PostLandFormBody();
      // Validate fills body from the posted form and returns the initial error list, to which the
      // required-field checks below add.
      List<string> errors = Validate(formData, body);



      // Only Function, Order and LocationID are required here; every other field goes to the
      // service as posted, which lets the caller choose any operation directly.
      if (string.IsNullOrWhiteSpace(body.Function))
      {
        errors.Add("Function required for Misc Info Update.");
      }


      if (string.IsNullOrWhiteSpace(body.Order))
      {
        errors.Add("Order required for Misc Info Update.");
      }


      if (string.IsNullOrWhiteSpace(body.LocationID))
      {
        errors.Add("LocationID required for Misc Info Update.");
      }



      if (errors.Count > 0)
      {
        // Error results from the POST endpoints also carry Status "Error", which the GET
        // endpoints' 8888 results do not.
        return FusionService.BuildResultList(
            new string[] { "ErrorCode", "ErrorMessage", "Status" },
            new string[] { "8888", string.Join(", ", errors.ToArray()), "Error" }
        );
      }






      //------------- Build request for LandSvc

      SecAttributes _secAttributes = new SecAttributes
      {
        PsRid = cred.User,
        UserSid = cred.Password
      };

      // The environment block takes the program library from the controller and the data library,
      // application code and environment from Global.
      EnvAttributes _envAttributes = new EnvAttributes
      {
        ProgramLib = ProgramLibrary,
        DataLib = Global.DataLibrary,
        Application = Global.AppCode,
        Environment = Global.Env,
        AdditionalLib = "",
        Suffix = ""
      };


      // Each form value is URL-decoded once more as it is copied into the service input, so text
      // still percent-encoded at this point is sent decoded.
      LmApi085In _LmApi085In = new LmApi085In
      {
        Function = HttpUtility.UrlDecode(body.Function),
        Order = HttpUtility.UrlDecode(body.Order),
        LocationId = HttpUtility.UrlDecode(body.LocationID),
        MiscCode = HttpUtility.UrlDecode(body.MiscCode),
        MiscCodeAppl = HttpUtility.UrlDecode(body.MiscCodeAppl),
        MiscInfoText = HttpUtility.UrlDecode(body.MiscInfoText),
        MiscInfoDateDD = HttpUtility.UrlDecode(body.MiscInfoDateDD),
        MiscInfoDateMM = HttpUtility.UrlDecode(body.MiscInfoDateMM),
        MiscInfoDateYY = HttpUtility.UrlDecode(body.MiscInfoDateYY),
        MiscSeqNo = HttpUtility.UrlDecode(body.MiscSeqNo),
        SpecialNote = HttpUtility.UrlDecode(body.SpecialNote),

        DocumentSearch = HttpUtility.UrlDecode(body.DocumentSearch),
        RecordNo = HttpUtility.UrlDecode(body.RecordNo),
        Subdivision1 = HttpUtility.UrlDecode(body.Subdivision1),
        Subdivision2 = HttpUtility.UrlDecode(body.Subdivision2)
      };


      // 
      MessageInfo _Message = new MessageInfo();
      // _fromService starts as an empty response, so if the SOAP call throws, the converted result
      // is still built from this empty object plus the exception message.
      LmApi085Rsp _fromService = new LmApi085Rsp();

      RequestType reqtype = RequestType.MiscInfoUpd;

      // start timer to measure response and encounter durations
      Stopwatch stopWatch = new Stopwatch();
      // Timing starts after validation and covers the SOAP call, serialization and conversion.
      stopWatch.Start();

      try
      {
        // The binding sends SOAP 1.1 as text/xml encoded in ISO-8859-1 over plain HTTP transport,
        // with a 30-second receive timeout.
        CustomBinding customBinding = new CustomBinding(
            new CustomTextMessageBindingElement("iso-8859-1", "text/xml", MessageVersion.Soap11),
            new HttpTransportBindingElement()
          );
        customBinding.ReceiveTimeout = new TimeSpan(0, 0, 30);

        // The update service lives at ServiceURL plus "/LXAPI085WC".
        EndpointAddress endpointAddress = new EndpointAddress(ServiceURL + "/LXAPI085WC");

        MiscInfoUpd_PortTypeClient client = new MiscInfoUpd_PortTypeClient(customBinding, endpointAddress);
        MiscInfoUpdRequestBody _request = new MiscInfoUpdRequestBody();
        _request.EnvAttributes = _envAttributes;
        _request.SecAttributes = _secAttributes;
        _request.LmApi085In = _LmApi085In;

        XmlDocument xmlDoc = new XmlDocument();
        string strRequestXml = Helpers.SerializeToString(_request);
        xmlDoc.LoadXml(strRequestXml);

        // call SOAP client
        _fromService = client.MiscInfoUpd(_secAttributes, _envAttributes, _LmApi085In, out _Message);
      }
      catch (Exception exc)
      {
        classLogger.ErrorException("Location Add", exc);
        // A failed call is turned into a MessageInfo with Status "Exception" and the exception
        // text, so the caller gets a normal Result instead of an exception.
        _Message = new MessageInfo
        {
          Message = exc.Message,
          Status = "Exception"
        };

      }

      // The response and message are wrapped in a response body so that one serialized document
      // can feed the converter.
      MiscInfoUpdResponseBody responseBody = new MiscInfoUpdResponseBody();
      responseBody.LmApi085Rsp = _fromService;
      responseBody.MessageInfo = _Message;

      XmlDocument xmlResponseDoc = new XmlDocument();
      // Serialization and parsing happen outside the try block, so any failure here propagates out
      // of the action.
      xmlResponseDoc.LoadXml(Helpers.SerializeToString(responseBody));


      // The serialized body has no SOAP envelope, which is why the NoSoap converter is used with
      // the MiscInfoUpd request type.
      Result resFromWebService = ConvertXmltoResultNoSoap(xmlResponseDoc, reqtype);


      stopWatch.Stop();
      TimeSpan ts = stopWatch.Elapsed;
      // set server elasped time
      resFromWebService.ServerElapsedTime = ts;

      return resFromWebService;


    }//PostMiscInfoUpdate

    /// <summary>
    /// 
    /// </summary>
    /// <param name="formData"></param>
    /// <returns></returns>
    [HttpPost]
    [Route("MiscInfoAddressUpdate")]
    public Result PostMiscInfoAddressUpdate([FromBody] FormDataCollection formData)
    {
      // Authorize runs before the form is read.
      FusionService.Authorize(this.Request, MethodInfo.GetCurrentMethod());

      PostLandFormBody body = new PostLandFormBody();
      List<string> errors = Validate(formData, body);

      // LocationID, MiscCode, MiscCodeAppl and MiscInfoText identify the record and give its new
      // text; all four must be present.
      if (string.IsNullOrWhiteSpace(body.LocationID))
      {
        errors.Add("LocationID required.");
      }
      if (string.IsNullOrWhiteSpace(body.MiscCode))
      {
        errors.Add("MiscCode required.");
      }
      if (string.IsNullOrWhiteSpace(body.MiscCodeAppl))
      {
        errors.Add("MiscCodeAppl required.");
      }
      if (string.IsNullOrWhiteSpace(body.MiscInfoText))
      {
        errors.Add("MiscInfoText required.");
      }
      // Missing date parts default to the server's local date: month and day go through FillZero
      // with width 2, and the year keeps characters 2 and 3 of the four-digit year, its last two
      // digits.
      DateTime dt = DateTime.Now;
      if (string.IsNullOrWhiteSpace(body.MiscInfoDateMM))
      {
        body.MiscInfoDateMM = Helpers.FillZero(dt.Month.ToString(), 2);
      }
      if (string.IsNullOrWhiteSpace(body.MiscInfoDateDD))
      {
        body.MiscInfoDateDD = Helpers.FillZero(dt.Day.ToString(), 2);
      }
      if (string.IsNullOrWhiteSpace(body.MiscInfoDateYY))
      {
        body.MiscInfoDateYY = dt.Year.ToString().Substring(2, 2);
      }

      if (errors.Count > 0)
      {
        return FusionService.BuildResultList(
            new string[] { "ErrorCode", "ErrorMessage", "Status" },
            new string[] { "8888", string.Join(", ", errors.ToArray()), "Error" }
        );
      }

      // READRECORD with order "APPLCODE" first checks that the address record exists; the same
      // body is then reused for the change.
      body.Order = "APPLCODE";
      body.DocumentSearch = "";
      body.Function = "READRECORD";

      Result resFromWebService = this.SendMiscInfoUpdate(body);

      string errorCode = resFromWebService.OutputParms["ErrorCode"].ToString();
      // If the read fails, its result, including the service's ErrorCode and message, is returned
      // and no UPDATE is sent.
      if ("0000" != errorCode) { return resFromWebService; }

      // else implies successful search
      body.Function = "UPDATE";
      // UPDATE carries the same keys, text and date fields as the successful read, so only
      // Function differs between the two requests.
      resFromWebService = this.SendMiscInfoUpdate(body);
      return resFromWebService;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="formData"></param>
    /// <returns></returns>
    [HttpPost]
    [Route("MiscInfoParcelUpdate")]
    public Result PostMiscInfoParcelUpdate([FromBody] FormDataCollection formData)
    {
      // Authorize runs before form parsing, as in the other POST endpoints.
      FusionService.Authorize(this.Request, MethodInfo.GetCurrentMethod());
      PostLandFormBody body = new PostLandFormBody();
      List<string> errors = Validate(formData, body);

      // The required fields and date defaults match the address update.
      if (string.IsNullOrWhiteSpace(body.LocationID))
      {
        errors.Add("LocationID required.");
      }
      if (string.IsNullOrWhiteSpace(body.MiscCode))
      {
        errors.Add("MiscCode required.");
      }
      if (string.IsNullOrWhiteSpace(body.MiscCodeAppl))
      {
        errors.Add("MiscCodeAppl required.");
      }
      if (string.IsNullOrWhiteSpace(body.MiscInfoText))
      {
        errors.Add("MiscInfoText required.");
      }
      DateTime dt = DateTime.Now;
      if (string.IsNullOrWhiteSpace(body.MiscInfoDateMM))
      {
        body.MiscInfoDateMM = Helpers.FillZero(dt.Month.ToString(), 2);
      }
      if (string.IsNullOrWhiteSpace(body.MiscInfoDateDD))
      {
        body.MiscInfoDateDD = Helpers.FillZero(dt.Day.ToString(), 2);
      }
      if (string.IsNullOrWhiteSpace(body.MiscInfoDateYY))
      {
        body.MiscInfoDateYY = dt.Year.ToString().Substring(2, 2);
      }

      if (errors.Count > 0)
      {
        return FusionService.BuildResultList(
            new string[] { "ErrorCode", "ErrorMessage", "Status" },
            new string[] { "8888", string.Join(", ", errors.ToArray()), "Error" }
        );
      }

      body.Order = "APPLCODE";
      // "PARCELXREF" directs both the READRECORD and the UPDATE to the parcel cross-reference
      // record, which is the only difference from the address update.
      body.DocumentSearch = "PARCELXREF";
      body.Function = "READRECORD";

      Result resFromWebService = this.SendMiscInfoUpdate(body);

      string errorCode = resFromWebService.OutputParms["ErrorCode"].ToString();
      // A failed parcel read is returned unchanged, and no update is attempted.
      if ("0000" != errorCode) { return resFromWebService; }

      // else implies successful search
      body.Function = "UPDATE";
      // UPDATE is sent only after READRECORD has returned "0000".
      resFromWebService = this.SendMiscInfoUpdate(body);
      return resFromWebService;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="formData"></param>
    /// <returns></returns>
    [HttpPost]
    [Route("MiscInfoAddressAdd")]
    public Result PostMiscInfoAddressAdd([FromBody] FormDataCollection formData)
    {
      // Authorize runs before the form is read.
      FusionService.Authorize(this.Request, MethodInfo.GetCurrentMethod());

      PostLandFormBody body = new PostLandFormBody();
      List<string> errors = Validate(formData, body);

      if (string.IsNullOrWhiteSpace(body.LocationID))
      {
        errors.Add("LocationID required.");
      }
      if (string.IsNullOrWhiteSpace(body.MiscCode))
      {
        errors.Add("MiscCode required.");
      }
      if (string.IsNullOrWhiteSpace(body.MiscCodeAppl))
      {
        errors.Add("MiscCodeAppl required.");
      }
      // The code lookup runs only when all three keys are present, since GetMiscCodeByCode needs
      // both MiscCode and MiscCodeAppl.
      if (errors.Count == 0)
      {
        if (string.IsNullOrWhiteSpace(body.MiscInfoText)
          || string.IsNullOrWhiteSpace(body.SpecialNote))
        {
          // default a value if certain values are missing
          Result resFromWebService = this.GetMiscCodeByCode(body.MiscCode, body.MiscCodeAppl);
          string errorCode = resFromWebService.OutputParms["ErrorCode"].ToString();
          if ("0000" == errorCode)
          {
            // default a value if certain values are missing
            if (string.IsNullOrWhiteSpace(body.MiscInfoText))
            {
              // A missing MiscInfoText defaults to the description of the code from the first row
              // of the lookup.
              string misccodedesc = resFromWebService.Rows[0]["MiscCodeDesc"].ToString();
              body.MiscInfoText = misccodedesc;
            }
            // default a value if certain values are missing
            if (string.IsNullOrWhiteSpace(body.SpecialNote))
            {
              // A missing SpecialNote defaults independently to the code's own special note from
              // the same row.
              string specialnote = resFromWebService.Rows[0]["SpecialNote"].ToString();
              body.SpecialNote = specialnote;
            }
          }
        }
      }
      // MiscInfoText is checked only after defaulting, so a post without text succeeds when the
      // code lookup supplied a description.
      if (string.IsNullOrWhiteSpace(body.MiscInfoText))
      {
        errors.Add("MiscInfoText required.");
      }
      // Missing date parts default to today's server date, as in the update endpoints.
      DateTime dt = DateTime.Now;
      if (string.IsNullOrWhiteSpace(body.MiscInfoDateMM))
      {
        body.MiscInfoDateMM = Helpers.FillZero(dt.Month.ToString(), 2);
      }
      if (string.IsNullOrWhiteSpace(body.MiscInfoDateDD))
      {
        body.MiscInfoDateDD = Helpers.FillZero(dt.Day.ToString(), 2);
      }
      if (string.IsNullOrWhiteSpace(body.MiscInfoDateYY))
      {
        body.MiscInfoDateYY = dt.Year.ToString().Substring(2, 2);
      }

      if (errors.Count > 0)
      {
        return FusionService.BuildResultList(
            new string[] { "ErrorCode", "ErrorMessage", "Status" },
            new string[] { "8888", string.Join(", ", errors.ToArray()), "Error" }
        );
      }

      // WRITE is sent with order "LOC" in a single call, with no READRECORD existence check first.
      body.Order = "LOC";
      body.DocumentSearch = "";
      body.Function = "WRITE";

      return this.SendMiscInfoUpdate(body);
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="formData"></param>
    /// <returns></returns>
    [HttpPost]
    [Route("MiscInfoAddressDelete")]
    public Result PostMiscInfoAddressDelete([FromBody] FormDataCollection formData)
    {
      // Authorize runs before the form is read.
      FusionService.Authorize(this.Request, MethodInfo.GetCurrentMethod());

      PostLandFormBody body = new PostLandFormBody();
      List<string> errors = Validate(formData, body);

      // Deletion needs only the three key fields; no text or date is required or defaulted.
      if (string.IsNullOrWhiteSpace(body.LocationID))
      {
        errors.Add("LocationID required.");
      }
      if (string.IsNullOrWhiteSpace(body.MiscCode))
      {
        errors.Add("MiscCode required.");
      }
      if (string.IsNullOrWhiteSpace(body.MiscCodeAppl))
      {
        errors.Add("MiscCodeAppl required.");
      }

      if (errors.Count > 0)
      {
        return FusionService.BuildResultList(
            new string[] { "ErrorCode", "ErrorMessage", "Status" },
            new string[] { "8888", string.Join(", ", errors.ToArray()), "Error" }
        );
      }

      // READRECORD first confirms the address record exists before anything is removed.
      body.Order = "APPLCODE";
      body.DocumentSearch = "";
      body.Function = "READRECORD";

      Result resFromWebService = this.SendMiscInfoUpdate(body);

      string errorCode = resFromWebService.OutputParms["ErrorCode"].ToString();
      // A failed read returns its result, and no DELETE is sent.
      if ("0000" != errorCode) { return resFromWebService; }

      // else implies successful search
      body.Function = "DELETE";
      // DELETE reuses the body that was just read, with only Function changed.
      resFromWebService = this.SendMiscInfoUpdate(body);
      return resFromWebService;
    }


  }//LandController

}//namespace
