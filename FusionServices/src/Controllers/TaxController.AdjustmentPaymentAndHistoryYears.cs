/*
 * Three POST endpoints that share one pattern: each creates a dynamic FusionService flow for a
 * fixed program name, authorizes the request, then reads form fields, URL-decodes and trims them,
 * and checks each one against length and numeric rules. Every failed check adds a message to a
 * shared list instead of stopping, so one response reports all problems together. If any message
 * exists, an error result with code "8888" is returned and the flow never runs. Otherwise the
 * normalized values are assigned to the flow's properties, the flow is executed, and its result is
 * logged and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using NLog;

namespace FusionServices.Controllers
{
  public partial class TaxController : ApiController
  {
    [HttpPost]
    [Route("AdjustmentDetails")]
    public Result PostAdjustmentDetails(FormDataCollection formBody)
    {
      // Because flow is dynamic, property names such as TAXIDA assigned below are resolved only at
      // runtime, so the compiler will not catch a misspelled name.
      dynamic flow = new FusionService("TXAPII12A", this.Request);
      FusionService.Authorize(this.Request, MethodInfo.GetCurrentMethod());

      List<string> edits = new List<string>();

      string taxId = formBody.Get("taxID") ?? "";
      taxId = HttpUtility.UrlDecode(taxId).Trim();
      if (string.IsNullOrWhiteSpace(taxId))
        edits.Add("taxID is required.");
      else
      {
        // FillZero still runs after a failed check, but its value is never sent because the edits
        // check returns first.
        if (!Global.IsNumeric(taxId) || taxId.Length > 9)
          edits.Add("taxID must be numeric.  Max of 9 digits.");

        // Width 9 matches the 9-digit maximum allowed just above.
        taxId = Helpers.FillZero(taxId, 9);
      }

      string rollCodes = formBody.Get("rollCodes") ?? "";
      rollCodes = HttpUtility.UrlDecode(rollCodes).Trim();
      if (string.IsNullOrWhiteSpace(rollCodes))
        rollCodes = "";
      else
      {
        // rollCodes, adjustedData and entityCode are optional: a blank value becomes "" and only
        // the length limit is enforced.
        if (rollCodes.Length > 2)
          edits.Add("rollCodes is invalid.  Max of 2 chars.");

        rollCodes = rollCodes.ToUpper();
      }

      // period defaults to "1" both when the field is absent and when it is blank after trimming,
      // and it is not padded.
      string period = formBody.Get("period") ?? "1";
      period = HttpUtility.UrlDecode(period).Trim();
      if (string.IsNullOrWhiteSpace(period))
        period = "1";
      else if (!Global.IsNumeric(period) || period.Length > 1)
        edits.Add("period must be numeric.  Max of 1 digit.");

      string taxYear = formBody.Get("taxYear") ?? "";
      taxYear = HttpUtility.UrlDecode(taxYear).Trim();
      if (string.IsNullOrWhiteSpace(taxYear))
        taxYear = "";
      else
      {
        if (!Global.IsNumeric(taxYear) || taxYear.Length > 4)
          edits.Add("taxYear is invalid.  Max lenght is 4 digits.");

        // taxYear is optional here, so only a non-blank year is checked and passed to FillZero
        // with width 4.
        taxYear = Helpers.FillZero(taxYear, 4);
      }

      string adjustedData = formBody.Get("adjustedData") ?? "";
      adjustedData = HttpUtility.UrlDecode(adjustedData).Trim();
      if (string.IsNullOrWhiteSpace(adjustedData))
        adjustedData = "";
      else
      {
        if (adjustedData.Length > 12)
          edits.Add("adjustedData is invalid.  Max of 12 chars.");
      }

      string entityCode = formBody.Get("entityCode") ?? "";
      entityCode = HttpUtility.UrlDecode(entityCode).Trim();
      if (string.IsNullOrWhiteSpace(entityCode))
        entityCode = "";
      else
      {
        if (entityCode.Length > 4)
          edits.Add("entityCode is invalid.  Max of 4 chars.");

        entityCode = entityCode.ToUpper();
      }

      // Messages are joined with ", ", so a missing taxID plus a bad period yields "taxID is
      // required., period must be numeric.  Max of 1 digit.".
      if (edits.Count > 0)
        return FusionService.ErrorResult("8888", string.Join(", ", edits.ToArray()));

      flow.TAXIDA = taxId;
      flow.TAXYEARA = taxYear;
      flow.ROLLCODE = rollCodes;
      flow.PERIODA = period;
      flow.ENTITYCD = entityCode;
      flow.ADJDATA = adjustedData;

      var dynamicResult = flow.Execute();
      // The result is logged together with the controller context before it is returned to the
      // caller.
      Global.LogInfo(classLogger, base.ControllerContext, dynamicResult);
      return dynamicResult;
    }

    [HttpPost]
    [Route("PaymentDetails")]
    public Result PostPaymentDetails(FormDataCollection formBody)
    {
      dynamic flow = new FusionService("TXAPII13", this.Request);
      FusionService.Authorize(this.Request, MethodInfo.GetCurrentMethod());

      List<string> edits = new List<string>();

      string taxId = formBody.Get("taxID") ?? "";
      taxId = HttpUtility.UrlDecode(taxId).Trim();
      // Unlike AdjustmentDetails, taxID is optional here: a blank value is sent as "" and produces
      // no edit.
      if (string.IsNullOrWhiteSpace(taxId))
        taxId = "";
      else
      {
        if (!Global.IsNumeric(taxId) || taxId.Length > 9)
          edits.Add("taxID must be numeric.  Max of 9 digits.");

        taxId = Helpers.FillZero(taxId, 9);
      }

      string paymentKey = formBody.Get("paymentKey") ?? "";
      paymentKey = HttpUtility.UrlDecode(paymentKey).Trim();
      if (string.IsNullOrWhiteSpace(paymentKey))
        paymentKey = "";
      else
      {
        // An over-long paymentKey is passed to Helpers.Truncate with 37 instead of producing an
        // edit.
        paymentKey = Helpers.Truncate(paymentKey, 37);
      }

      string revCode = formBody.Get("revCode") ?? "";
      revCode = HttpUtility.UrlDecode(revCode).Trim();
      // revCode has no numeric check despite the message wording, only a one-character limit.
      if (string.IsNullOrWhiteSpace(revCode))
        revCode = "";
      else if (revCode.Length > 1)
        edits.Add("revCode is invalid.  Max length 1 digit.");

      if (edits.Count > 0)
        return FusionService.ErrorResult("8888", string.Join(", ", edits.ToArray()));

      flow.TAXIDA = taxId;
      flow.PMTKEY = paymentKey;
      flow.REVCD = revCode;

      var dynamicResult = flow.Execute();
      Global.LogInfo(classLogger, base.ControllerContext, dynamicResult);
      return dynamicResult;
    }

    [HttpPost]
    [Route("HistoryYears")]
    public Result PostHistoryYears(FormDataCollection formBody)
    {
      dynamic flow = new FusionService("TXAPII15", this.Request);
      FusionService.Authorize(this.Request, MethodInfo.GetCurrentMethod());

      List<string> edits = new List<string>();


      string taxId = formBody.Get("taxID") ?? "";
      taxId = HttpUtility.UrlDecode(taxId).Trim();
      if (string.IsNullOrWhiteSpace(taxId))
      {
        // This fallback value from accountNumber is only checked for blankness; it skips URL
        // decoding, trimming, the numeric check and FillZero.
        taxId = formBody.Get("accountNumber") ?? "";
        if (string.IsNullOrWhiteSpace(taxId))
          edits.Add("taxID is required.");
      }
      else
      {
        if (!Global.IsNumeric(taxId) || taxId.Length > 9)
          edits.Add("taxID must be numeric.  Max of 9 digits.");
        taxId = Helpers.FillZero(taxId, 9);
      }

      string reqType = formBody.Get("reqType") ?? "";
      reqType = HttpUtility.UrlDecode(reqType).Trim();
      // A blank or absent reqType defaults to "H".
      if (string.IsNullOrWhiteSpace(reqType))
        reqType = "H";
      else
      {
        if (reqType.Length > 1)
          edits.Add("reqType invalid.  Max of 1 char.");

        reqType = reqType.ToUpper();
      }

      // The default "00001" already has the 5-digit width that FillZero receives for supplied
      // values.
      string pageNumber = formBody.Get("pageNumber") ?? "00001";
      pageNumber = HttpUtility.UrlDecode(pageNumber).Trim();
      if (string.IsNullOrWhiteSpace(pageNumber))
        pageNumber = "00001";
      else
      {
        if (!Global.IsNumeric(pageNumber) || pageNumber.Length > 5)
          edits.Add("pageNumber must be numeric.  Max of 5 digits.");

        pageNumber = Helpers.FillZero(pageNumber, 5);
      }

      // rows defaults to "9999", the largest value its 4-digit limit allows.
      string rows = formBody.Get("rows") ?? "9999";
      rows = HttpUtility.UrlDecode(rows).Trim();
      if (string.IsNullOrWhiteSpace(rows))
        rows = "9999";
      else
      {
        if (!Global.IsNumeric(rows) || rows.Length > 4)
          edits.Add("rows must be numeric.  Max of 4 digits.");

        rows = Helpers.FillZero(rows, 4);
      }

      if (edits.Count > 0)
        return FusionService.ErrorResult("8888", string.Join(", ", edits.ToArray()));

      // In this endpoint the tax ID goes to ACCT_HASHA rather than TAXIDA.
      flow.ACCT_HASHA = taxId;
      flow.REQTYPE = reqType;
      flow.PAGEA = pageNumber;
      flow.ROWSA = rows;

      var dynamicResult = flow.Execute();
      Global.LogInfo(classLogger, base.ControllerContext, dynamicResult);
      return dynamicResult;
    }

  }
}
