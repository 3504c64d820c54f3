/*
 * Two POST endpoints read form fields, URL-decode them, and check each against length and numeric
 * rules. Blank optional fields get defaults, and numeric fields pass through Helpers.FillZero.
 * Every problem found is collected, and if there are any, an error result with code "8888" is
 * returned before the service is called. Otherwise the checked values are assigned to the dynamic
 * FusionService fields, Execute runs, and the result is logged and returned.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
  /// <summary>
  /// Purchasing and Inventory operations for NAVILINE system.  This controller is available via '/v1/Naviline/ProductInventory'.
  /// </summary>
  /// <remarks>
  /// Some descriptions and parameters are handled by the server instead of the client.
  /// </remarks>
  public partial class PurchasingInventoryController : ApiController
  {
    /// <summary> Purchasing and Inventory endpoint for AccountPin operation </summary>
    /// <remarks> Specifies which action to take for a customer org account's pin.  The target account is passed as a 10 digit string value (zero fill required).</remarks>
    [HttpPost]
    [Route("ValidateAcctPin")]
    public Result PostValidateAcctPin(FormDataCollection formData)
    {
      dynamic s = new FusionService("GFC2G001", Request);
      FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
      // Messages are gathered rather than returned one at a time, so a single response lists every
      // invalid field.
      var eMsgs = new List<string>();
      var type = formData.Get("type");
      type = HttpUtility.UrlDecode(type);
      if(string.IsNullOrWhiteSpace(type))
      {
        // A blank type becomes "V". That value then changes which of the pin checks below apply.
        type = "V";
      }
      else if(type.Length > 1)
      {
        eMsgs.Add("type is invalid.  Max of 1 char.");
      }
      var acctNbr = formData.Get("accountNumber");
      acctNbr = HttpUtility.UrlDecode(acctNbr);
      if(string.IsNullOrWhiteSpace(acctNbr))
      {
        eMsgs.Add("accountNumber is required.");
      }
      else
      {
        if(!Global.IsNumeric(acctNbr) || acctNbr.Length > 10)
        eMsgs.Add("accountNumber is invalid.  Must be numeric.  Max of 10 digits.");
        // FillZero runs even when the number failed validation, but the error return before the
        // service call keeps such a value from being sent.
        acctNbr = Helpers.FillZero(acctNbr, 10);
      }
      var pin = formData.Get("pin") ?? "";
      pin = HttpUtility.UrlDecode(pin);
      if(string.IsNullOrWhiteSpace(pin))
      {
        // The comparison is case-sensitive, so only an upper-case "P" lets pin be blank; "p" or
        // the default "V" still require it.
        if("P" != type)
        {
          eMsgs.Add("pin is required");
        }
        else
        {
          pin = "";
        }
      }
      else
      {
        if(pin.Length > 10)
          eMsgs.Add("pin is invalid.  Max length is 10 digits.");
      }
      var npin = formData.Get("newPin") ?? "";
      npin = HttpUtility.UrlDecode(npin);
      if(string.IsNullOrWhiteSpace(npin))
      {
        // newPin is required only for type "U"; for any other type a blank value is sent as an
        // empty string.
        if("U" == type)
        {
          eMsgs.Add("newPin is required");
        }
        else
        {
          npin = "";
        }
      }
      else
      {
        if(npin.Length > 10)
          eMsgs.Add("newPin is invalid.  Max length is 10 digits.");
      }
      var iaf = formData.Get("iaf") ?? "";
      iaf = HttpUtility.UrlDecode(iaf);
      if(string.IsNullOrWhiteSpace(iaf))
      {
        iaf = "";
      }
      else
      {
        if(iaf.Length > 1)
          eMsgs.Add("iaf is invalid.  Max of 1 char.");
      }
      var pras = formData.Get("pras") ?? "";
      pras = HttpUtility.UrlDecode(pras);
      if(string.IsNullOrWhiteSpace(pras))
      {
        pras = "";
      }
      else
      {
        // An overlong pras is cut to 50 characters instead of being reported as an error.
        pras = Helpers.Truncate(pras, 50);
      }
      // With two failures the message reads, for example, "accountNumber is required., pin is
      // required".
      if(eMsgs.Count > 0) return FusionService.ErrorResult("8888", string.Join(", ", eMsgs.ToArray()));
      // These fields are only assigned after every check has passed.
      s.AT_AT_TYPE = type;
      s.AT_AT_ACCT = acctNbr;
      s.AT_AT_PIN_HASH = pin;
      s.AT_AT_NPIN = npin;
      s.AT_AT_IAF = iaf;
      s.AT_AT_PRAS = pras;
      var r = s.Execute();
      Global.LogInfo(classLogger, ControllerContext, r);
      return r;
    }

    /// <summary> Purchasing and Inventory endpoint for Invoices operation </summary>
    /// <remarks> Provides the vendor invoice information that has been entered into the company's accounting system.  The target vendor is passed as a 7 digit string value (zero fill required).</remarks>
    [HttpPost]
    [Route("Invoices")]
    public Result PostInvoices(FormDataCollection formData)
    {
      dynamic s = new FusionService("GMC2G001", Request);
      FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
      var eMsgs = new List<string>();
      var vndrNbr = formData.Get("vendorNumber");
      vndrNbr = HttpUtility.UrlDecode(vndrNbr);
      if(string.IsNullOrWhiteSpace(vndrNbr))
      {
        eMsgs.Add("vendorNumber is required.");
      }
      else
      {
        if(!Global.IsNumeric(vndrNbr) || vndrNbr.Length > 7)
          eMsgs.Add("vendorNumber is invalid.  Must be numeric.  Max of 7 digits.");
        vndrNbr = Helpers.FillZero(vndrNbr, 7);
      }
      var order = formData.Get("order") ?? "";
      order = HttpUtility.UrlDecode(order);
      if(string.IsNullOrWhiteSpace(order))
      {
        order = "";
      }
      else
      {
        if(order.Length > 1)
          eMsgs.Add("order is invalid.  Max of 1 char.");
        // Upper-casing happens after the length check, so "a" is accepted and sent as "A".
        order = order.ToUpper();
      }
      var rows = formData.Get("rows") ?? "";
      rows = HttpUtility.UrlDecode(rows);
      if(string.IsNullOrWhiteSpace(rows))
      {
        // When no row count is given, "9999", the largest 4-digit value, is used.
        rows = "9999";
      }
      else
      {
        if(!Global.IsNumeric(rows) || rows.Length > 4)
          eMsgs.Add("rows is invalid.  Must be numeric.  Max of 4 digits.");
        // A value such as "25" passes the checks and then goes through FillZero with width 4.
        rows = Helpers.FillZero(rows, 4);
      }
      var page = formData.Get("pageNumber") ?? "";
      page = HttpUtility.UrlDecode(page);
      if(string.IsNullOrWhiteSpace(page))
      {
        // The default page "00001" already has the 5 characters that FillZero is given for
        // supplied page numbers.
        page = "00001";
      }
      else
      {
        if(!Global.IsNumeric(page) || page.Length > 5)
          eMsgs.Add("pageNumber is invalid.  Must be numeric.  Max of 5 digits.");
        page = Helpers.FillZero(page, 5);
      }
      // Any invalid field stops the request here, so Execute is never reached with unchecked
      // input.
      if(eMsgs.Count > 0) return FusionService.ErrorResult("8888", string.Join(", ", eMsgs.ToArray()));
      s.AT_AT_VNBR = vndrNbr;
      s.ORDER = order;
      s.ROWS = rows;
      s.PAGEN = page;
      var r = s.Execute();
      Global.LogInfo(classLogger, ControllerContext, r);
      return r;
    }
  }
}
