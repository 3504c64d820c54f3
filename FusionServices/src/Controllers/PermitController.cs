/*
 * Exposes two GET endpoints that look up a permit application by year and number. Each builds a
 * dynamic FusionService for its program name and authorizes the call against the action's own
 * method. It then checks and normalizes both route values and returns an error result if any check
 * fails. Otherwise it copies the values onto the service, executes it, logs the result and returns
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Web;
using System.Web.Http;
using NLog;

namespace FusionServices.Controllers
{
  [RoutePrefix("v{id:int}/Naviline/Permit")]
  public partial class PermitController : ApiController
  {
    public PermitController()
    {
    }

    [HttpGet]
    [Route("Application/Workflow/{applicationYear}/{applicationNumber}")]
    public Result GetWorkflow(string applicationYear, string applicationNumber)
    {
      // Because fs is dynamic, the field names assigned below are resolved only at run time.
      dynamic fs = new FusionService("K3APII45", Request);
      FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

      var errorMessages = new List<string>();

      // Trim runs before UrlDecode, so whitespace that arrives percent-encoded is still present
      // after decoding.
      var appYear = applicationYear.Trim();
      appYear = HttpUtility.UrlDecode(appYear);
      if (string.IsNullOrWhiteSpace(appYear))
        errorMessages.Add("applicationYear is required.");
      else
      {
        // Only the last two characters are kept, so "2023" becomes "23".
        if (appYear.Length > 2)
        {
          var i = appYear.Length;
          appYear = appYear.Substring(i - 2, 2);
        }

        // The numeric check runs after truncation, so "ab23" is cut to "23" and passes.
        if (!appYear.IsNumeric())
          errorMessages.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");

        appYear = appYear.FillZero(2);
      }

      var appNbr = applicationNumber.Trim();
      appNbr = HttpUtility.UrlDecode(appNbr);
      if (string.IsNullOrWhiteSpace(appNbr))
        errorMessages.Add("applicationNumber is required.");
      else
      {
        // The number is rejected rather than truncated when it is too long, so "123456789" fails.
        if (!appNbr.IsNumeric() || appNbr.Length > 8)
          errorMessages.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");

        appNbr = appNbr.FillZero(8);
      }

      // Messages for both parameters are collected first, so one "8888" result lists every
      // problem, joined with ", ".
      if (errorMessages.Count > 0) return FusionService.ErrorResult("8888", string.Join(", ", errorMessages.ToArray()));

      fs.APPYER = appYear;
      fs.APPNBR = appNbr;
      // Fixed ROWS and PAGEN values are sent along with the two keys.
      fs.ROWS = "0010";
      fs.PAGEN = "00001";
      var locResult = fs.Execute();
      Global.LogInfo(typeof(Global), classLogger, ControllerContext, locResult);
      return locResult;
    }

    [HttpGet]
    [Route("Application/Details/{applicationYear}/{applicationNumber}")]
    public Result GetApplicationDetails(string applicationYear, string applicationNumber)
    {
      // Follows the same flow as GetWorkflow with a different program name and no ROWS or PAGEN
      // values.
      dynamic fs = new FusionService("BPAPII40", Request);
      FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

      var errorMessages = new List<string>();

      var appYear = applicationYear.Trim();
      appYear = HttpUtility.UrlDecode(appYear);
      if (string.IsNullOrWhiteSpace(appYear))
        errorMessages.Add("applicationYear is required.");
      else
      {
        if (appYear.Length > 2)
        {
          var i = appYear.Length;
          appYear = appYear.Substring(i - 2, 2);
        }

        if (!appYear.IsNumeric())
          errorMessages.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");

        appYear = appYear.FillZero(2);
      }

      // applicationNumber is not trimmed here, so any surrounding whitespace reaches the numeric
      // and length checks.
      var appNbr = applicationNumber;
      appNbr = HttpUtility.UrlDecode(appNbr);
      if (string.IsNullOrWhiteSpace(appNbr))
        errorMessages.Add("applicationNumber is required.");
      else
      {
        if (!appNbr.IsNumeric() || appNbr.Length > 8)
          errorMessages.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");

        appNbr = appNbr.FillZero(8);
      }

      if (errorMessages.Count > 0) return FusionService.ErrorResult("8888", string.Join(", ", errorMessages.ToArray()));

      fs.APPYER = appYear;
      fs.APPNBR = appNbr;
      var locResult = fs.Execute();
      Global.LogInfo(typeof(Global), classLogger, ControllerContext, locResult);
      return locResult;
    }
  }
}
