/*
 * Two form-posted endpoints each validate text fields and forward them to a FusionService backend
 * program: one searches addresses, the other submits a code-enforcement case for a location. Both
 * follow the same order: create the service from the request, call FusionService.Authorize, read
 * and check every field, and collect all problems before any value reaches the service. If any
 * check fails, a single "8888" error result carrying every message is returned; otherwise the
 * result of svc.Execute() is logged and returned unchanged.
 */
using System;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web.Http;
using System.Reflection;
using System.Collections.Generic;

namespace FusionServices.Controllers {
  public partial class CodeEnforcementController : ApiController {

    /// <summary>
    /// Address Search request
    /// </summary>
    [HttpPost]
    [Route("Address/Search")]
    public Result PostAddressSearch([FromBody] FormDataCollection formData) {
      // svc is dynamic, so the member names assigned below are bound only at run time and the
      // compiler does not check them.
      dynamic svc = new FusionService("LMAPII05", Request);
      FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

      // Validate input
      var msgs = new List<string>();

      string streetName = formData.Get("streetName") ?? "";
      // Each field is URL-decoded before checks run, so limits apply to the decoded text.
      streetName = System.Web.HttpUtility.UrlDecode(streetName);
      if (string.IsNullOrWhiteSpace(streetName)) {
        msgs.Add("streetName is required");
      }
      else {
        // Over-long names are passed through Helpers.Truncate with a limit of 25 and not rejected,
        // unlike the other address fields, which fail when too long.
        streetName = Helpers.Truncate(streetName, 25).ToUpper();
      }

      string streetNumber = formData.Get("streetNumber") ?? "";
      streetNumber = System.Web.HttpUtility.UrlDecode(streetNumber);
      // Optional: blank passes as "", and digits are not required here, so "12A" is accepted.
      if (!string.IsNullOrWhiteSpace(streetNumber)) {
        if (streetNumber.Length > 7) {
          msgs.Add("streetNumber is invalid.  Max 7 chars.");
        }
      }

      string streetDir = formData.Get("streetDir") ?? "";
      streetDir = System.Web.HttpUtility.UrlDecode(streetDir);
      if (!string.IsNullOrWhiteSpace(streetDir)) {
        if (streetDir.Length > 2) {
          msgs.Add("streetDir is invalid.  Max 2 chars.");
        }
        streetDir = streetDir.ToUpper();
      }

      string streetSuffix = formData.Get("streetSuffix") ?? "";
      streetSuffix = System.Web.HttpUtility.UrlDecode(streetSuffix);
      if (!string.IsNullOrWhiteSpace(streetSuffix)) {
        if (streetSuffix.Length > 4) {
          msgs.Add("streetSuffix is invalid.  Max 4 chars.");
        }
        streetSuffix = streetSuffix.ToUpper();
      }

      string mode = formData.Get("mode") ?? "";
      mode = System.Web.HttpUtility.UrlDecode(mode);
      if (string.IsNullOrWhiteSpace(mode)) {
        // A blank mode becomes "F"; any non-blank value of one character is passed on as given,
        // without upper-casing.
        mode = "F";
      }
      else {
        if (mode.Length > 1) {
          msgs.Add("mode is invalid.  Max 1 char.");
        }
      }

      string rows = formData.Get("rows") ?? "";
      rows = System.Web.HttpUtility.UrlDecode(rows);
      if (!string.IsNullOrWhiteSpace(rows)) {
        // A value is rejected if Global.IsNumeric fails or it is longer than 4 characters, so
        // "12345" fails while "0100" passes.
        if (!Global.IsNumeric(rows) || rows.Length > 4) {
          msgs.Add("rows is invalid.  Must be numeric. Max 4 digits.");
        }
      }

      string firstRec = formData.Get("firstRec") ?? "";
      firstRec = System.Web.HttpUtility.UrlDecode(firstRec);
      if (!string.IsNullOrWhiteSpace(firstRec)) {
        if (!Global.IsNumeric(firstRec) || firstRec.Length > 9) {
          msgs.Add("firstRec is invalid.  Must be numeric. Max 9 digits.");
        }
      }

      string lastRec = formData.Get("lastRec") ?? "";
      lastRec = System.Web.HttpUtility.UrlDecode(lastRec);
      if (!string.IsNullOrWhiteSpace(lastRec)) {
        if (!Global.IsNumeric(lastRec) || lastRec.Length > 9) {
          msgs.Add("lastRec is invalid.  Must be numeric. Max 9 digits.");
        }
      }

      // Joined with ", ", so a missing streetName and an 8-character streetNumber give "streetName
      // is required, streetNumber is invalid.  Max 7 chars.".
      if ((msgs.Count) > 0) {
        return FusionService.ErrorResult("8888", string.Join(", ", msgs.ToArray()));
      }

      // Blank optional fields reach the service as empty strings, not null, because each read
      // above falls back to "".
      svc.STRDIR = streetDir;
      svc.STRNAM = streetName;
      svc.STRNBR = streetNumber;
      svc.STRSFX = streetSuffix;
      svc.MODE = mode;
      svc.ROWS = rows;
      svc.FSTLCD = firstRec;
      svc.LSTLCD = lastRec;
      var result = svc.Execute();
      // The result is logged before it is returned, whether or not it reports success.
      Global.LogInfo(classLogger, ControllerContext, result);

      return result;
    }

    /// <summary>
    /// Case request
    /// </summary>
    [HttpPost]
    [Route("Case")]
    public Result PostCase([FromBody] FormDataCollection formData) {
      // Same flow as the address search, but six of the seven case fields are required; only
      // tenantName and tenantNumber may be blank.
      dynamic svc = new FusionService("CEAPI200", Request);
      FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

      // Validate input
      var msgs = new List<string>();

      string locationID = formData.Get("locationID") ?? "";
      locationID = System.Web.HttpUtility.UrlDecode(locationID);
      if (string.IsNullOrWhiteSpace(locationID)) {
        msgs.Add("locationID is required");
      }
      else {
        // Both conditions are checked together, so a non-numeric value longer than 9 characters
        // yields just one message.
        if (!Global.IsNumeric(locationID) || locationID.Length > 9) {
          msgs.Add("locationID is invalid.  Must be numeric.  Max 9 digits.");
        }
        // Helpers.FillZero runs even when the value was just rejected; in that case the error
        // return below stops the request, so the value is never sent.
        locationID = Helpers.FillZero(locationID, 9);
      }

      string caseTypeCode = formData.Get("caseTypeCode") ?? "";
      caseTypeCode = System.Web.HttpUtility.UrlDecode(caseTypeCode);
      if (string.IsNullOrWhiteSpace(caseTypeCode)) {
        msgs.Add("caseTypeCode is required");
      }
      else {
        if (caseTypeCode.Length > 4) {
          msgs.Add("caseTypeCode is invalid.  Max 4 chars.");
        }
        // The codes and the inspector ID are upper-cased after their length check; upper-casing
        // does not change their length, so the check still holds.
        caseTypeCode = caseTypeCode.ToUpper();
      }

      string caseStatusCode = formData.Get("caseStatusCode") ?? "";
      caseStatusCode = System.Web.HttpUtility.UrlDecode(caseStatusCode);
      if (string.IsNullOrWhiteSpace(caseStatusCode)) {
        msgs.Add("caseStatusCode is required");
      }
      else {
        if (caseStatusCode.Length > 2) {
          msgs.Add("caseStatusCode is invalid.  Max 2 chars.");
        }
        caseStatusCode = caseStatusCode.ToUpper();
      }

      string caseOrigCode = formData.Get("caseOrigCode") ?? "";
      caseOrigCode = System.Web.HttpUtility.UrlDecode(caseOrigCode);
      if (string.IsNullOrWhiteSpace(caseOrigCode)) {
        msgs.Add("caseOrigCode is required");
      }
      else {
        if (caseOrigCode.Length > 2) {
          msgs.Add("caseOrigCode is invalid.  Max 2 chars.");
        }
        caseOrigCode = caseOrigCode.ToUpper();
      }

      string defaultInspectorID = formData.Get("defaultInspectorID") ?? "";
      defaultInspectorID = System.Web.HttpUtility.UrlDecode(defaultInspectorID);
      if (string.IsNullOrWhiteSpace(defaultInspectorID)) {
        msgs.Add("defaultInspectorID is required");
      }
      else {
        if (defaultInspectorID.Length > 6) {
          msgs.Add("defaultInspectorID is invalid.  Max 6 chars.");
        }
        defaultInspectorID = defaultInspectorID.ToUpper();
      }

      string tenantName = formData.Get("tenantName") ?? "";
      tenantName = System.Web.HttpUtility.UrlDecode(tenantName);
      if (!string.IsNullOrWhiteSpace(tenantName)) {
        // Not validated and never rejected: only passed through Helpers.Truncate with a limit of
        // 30, and its case is kept as entered.
        tenantName = Helpers.Truncate(tenantName, 30);
      }

      string tenantNumber = formData.Get("tenantNumber") ?? "";
      tenantNumber = System.Web.HttpUtility.UrlDecode(tenantNumber);
      if (!string.IsNullOrWhiteSpace(tenantNumber)) {
        // Optional, but when present it must pass Global.IsNumeric and be at most 6 characters.
        if (!Global.IsNumeric(tenantNumber) || tenantNumber.Length > 6) {
          msgs.Add("tenantNumber is invalid.  Must be numeric. Max 6 digits.");
        }
      }

      if ((msgs.Count) > 0) {
        return FusionService.ErrorResult("8888", string.Join(", ", msgs.ToArray()));
      }

      // locationID is sent in its FillZero form and tenantNumber as entered, with no padding.
      svc.LOCID = locationID;
      svc.CECTCD = caseTypeCode;
      svc.CECSTS = caseStatusCode;
      svc.CECSOC = caseOrigCode;
      svc.CEDFID = defaultInspectorID;
      svc.CECTNM = tenantName;
      svc.CECTNR = tenantNumber;
      var result = svc.Execute();
      Global.LogInfo(classLogger, ControllerContext, result);

      return result;
    }
  }
}
