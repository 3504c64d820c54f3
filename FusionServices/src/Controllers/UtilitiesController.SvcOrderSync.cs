using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Reflection;
using System.Web;
using System.Web.Http;
using System.Xml;

using NLog;

namespace FusionServices.Controllers
{
  public partial class UtilitiesController : ApiController
  {
    private LogLevel debugLevel = LogLevel.Trace;


    // ========================================================================
    // Note: the two routes below (PostSvcOrderSync and PostSvcOrderUpdate) use the same
    // routes as the Naviline API - i.e. /v3/Naviline/Utilities/SvcOrderSync
    // =========================================================================
    //
    // Sync - validates the sync type, records it for this run and executes the service.

    [HttpPost]
    [Route("v3/Naviline/Utilities/SvcOrderSync")]
    public Result PostSvcOrderSync(FormDataCollection formData)
    {
      dynamic data = new FusionService("UTAPISYNSO", Request);

      // Authorize runs before any parameter is read, so unauthorized callers get no validation
      // feedback.
      FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

      List<string> parmErrs = new List<string>();

      // ------------------------------------------------------
      // Section 2 - Get Required Parameter Values
      // ------------------------------------------------------

      // Retrieve parameters from standard URI locations
      string syncType = formData.Get("syncType").Trim();

      syncType = HttpUtility.UrlDecode(syncType);

      if (string.IsNullOrWhiteSpace(syncType)) // required field check
      {
        parmErrs.Add("syncTypeVal is required.");
      }
      else if (syncType.Length > 1) // length check
      {
        parmErrs.Add("syncTypeVal is invalid.  Max length is 1 digit.");
      }

      // All errors are collected first and returned together as one "8888" result, joined with ",
      // ", so the service never runs on bad input.
      if (parmErrs.Count > 0)
      {
        return FusionService.ErrorResult("8888", string.Join(", ", parmErrs.ToArray()));
      }

      // ------------------------------------------------------
      // Section 3 -  Set Fields For This Run
      // ------------------------------------------------------
      data.AT_AT_AORI = syncType;

      // ------------------------------------------------------
      // Section 4 - Take Required Action (API business logic)
      // ------------------------------------------------------
      dynamic result = data.Execute();

      // ------------------------------------------------------
      // Section 6 - Return the result of the service
      // ------------------------------------------------------
      Global.LogInfo(classLogger, ControllerContext, result);

      return result;
    }
    //========================================================================
    //-- Update - validates the issue date, work order number and status and the
    //-- completion action and date, records them for this run and executes the service.
    //-- ------------------------------------------------------------------------
    [HttpPost]
    [Route("v3/Naviline/Utilities/SvcOrderUpdate")]
    public Result PostSvcOrderUpdate(FormDataCollection formData)
    {
      dynamic data = new FusionService("UTAPIUPDSO", Request);

      FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

      List<string> parmErrs = new List<string>();

      // ------------------------------------------------------
      // Section 2 - Get Required Parameter Values
      // ------------------------------------------------------

      // Retrieve parameters from standard URI locations
      string svcOrderDate = formData.Get("issueDate");

      // Decoding happens after reading but before validation, so length and date checks apply to
      // the decoded text.
      svcOrderDate = HttpUtility.UrlDecode(svcOrderDate);

      if (string.IsNullOrWhiteSpace(svcOrderDate)) // required field check
      {
        parmErrs.Add("issueDate is required");
      }
      else if (!Global.IsValidCyyMMdd(svcOrderDate)) // data check
      {
        parmErrs.Add("issueDate is invalid.  Must be a date in format: CYYMMDD ");
      }

      string svcOrderNumber = formData.Get("workOrderNumber");

      svcOrderNumber = HttpUtility.UrlDecode(svcOrderNumber);

      if (string.IsNullOrWhiteSpace(svcOrderNumber)) // required field check
      {
        parmErrs.Add("workOrderNumber is required.");

        // Clears a whitespace-only number so nothing but an empty string could be recorded. The
        // required error already added stops the run before that.
        svcOrderNumber = "";
      }
      else
      {
        if (svcOrderNumber.Length > 6) // length check
        {
          parmErrs.Add("workOrderNumberVal is invalid.  Max length is 6 digits.");
        }

        // Zero-fills on the left to six characters, so "42" is stored as "000042". A value already
        // longer than six is left as it is, but the length error above stops the run before it is
        // recorded.
        svcOrderNumber = svcOrderNumber.PadLeft(6, '0');
      }

      // Missing workOrderStatus becomes "" here so UrlDecode and the length check run on a string.
      string svcOrderStatus = formData.Get("workOrderStatus") ?? "";

      svcOrderStatus = HttpUtility.UrlDecode(svcOrderStatus);

      // workOrderStatus is optional. A missing or empty value is recorded as an empty string
      // rather than rejected.
      if (string.IsNullOrEmpty(svcOrderStatus)) // empty string only allowed is null (empty)
      {
        svcOrderStatus = "";
      }
      else if (svcOrderStatus.Length > 2) // length check
      {
        parmErrs.Add("workOrderStatus is invalid.  Max length is 2 characters.");
      }

      // Missing completionAction becomes "" before trimming, so an absent action counts as "no
      // action" and skips the date check.
      string completionAction = (formData.Get("completionAction") ?? "").Trim();

      completionAction = HttpUtility.UrlDecode(completionAction);

      // Missing completionDate becomes "" before trimming, so it may be absent when no completion
      // action is sent.
      string completionDate = (formData.Get("completionDate") ?? "").Trim();
      completionDate = HttpUtility.UrlDecode(completionDate);

      // if completionAction present, check its length and the completion date
      if (!string.IsNullOrWhiteSpace(completionAction))
      {
        if (completionAction.Length > 4)
        {
          parmErrs.Add("completionActionsVal is invalid.  Max length is 4 characters."); 
        }

        // Only checked when completionAction is present. Without an action, completionDate is
        // recorded unvalidated and may be blank.
        if (!Global.IsValidCyyMMdd(completionDate) || string.IsNullOrEmpty(completionDate)) // data check
        {
          parmErrs.Add("completionDate is invalid.  Must be a date in format: CYYMMDD ");
        }
      }

      // Any single failed check blocks the whole update. No fields are recorded and Execute is not
      // called.
      if (parmErrs.Count > 0)
      {
        return FusionService.ErrorResult("8888", string.Join(", ", parmErrs.ToArray()));
      }

      // ------------------------------------------------------
      // Section 3 -  Set Fields For This Run
      // ------------------------------------------------------

      data.AT_AT_ISDATE = svcOrderDate;
      data.AT_AT_WO_HASH = svcOrderNumber;
      data.AT_AT_UTWOST = svcOrderStatus;
      data.AT_AT_UTACTN = completionAction;
      data.AT_AT_CPDATE = completionDate;

      // ------------------------------------------------------
      // Section 4 - Take Required Action (API business logic)
      // ------------------------------------------------------
      dynamic result = data.Execute();

      // ------------------------------------------------------
      // Section 6 - Return the result of the service
      // ------------------------------------------------------
      Global.LogInfo(classLogger, ControllerContext, result);

      return result;
    }

    /// <summary>
    /// Buffers the whole XML document in memory so its length is known up front and can be sent as
    /// the content length.
    /// </summary>
    private class XmlContent : HttpContent
    {
      private readonly MemoryStream _Stream = new MemoryStream();

      public XmlContent(XmlDocument document)
      {
        document.Save(_Stream);
        // Rewinds after Save so SerializeToStreamAsync copies from the start of the document.
        _Stream.Position = 0;
        Headers.ContentType = new MediaTypeHeaderValue("application/xml");
      }

      protected override System.Threading.Tasks.Task SerializeToStreamAsync(Stream stream, TransportContext context)
      {
        // Copies synchronously and returns an already-completed task. The buffer is not rewound,
        // so a second serialization would copy nothing.
        _Stream.CopyTo(stream);
        var tcs = new System.Threading.Tasks.TaskCompletionSource<object>();
        tcs.SetResult(null);
        return tcs.Task;
      }

      protected override bool TryComputeLength(out long length)
      {
        length = _Stream.Length;
        return true;
      }
    }
  }
}
