/*
 * Serves a GET endpoint that looks up a permit's inspections from six route segments. It
 * URL-decodes and checks each segment, pads the numeric ones with Helpers.FillZero, and uppercases
 * the permit type. Every problem found goes into one message list, so the caller sees all faults
 * at once. Only when all six pass are they set on a FusionService built for "BPAPII50", which is
 * then executed, logged and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;

using System.Reflection;
using IBM.Data.DB2.iSeries;

using CS_threescale;

using System.ServiceModel;
using NLog;
using FusionServices.Controllers;

namespace FusionServices.Controllers
{
    public partial class InspectionController : ApiController
    {
        /// <summary>
        /// The route holds six segments in a fixed order, and each one maps to a method parameter
        /// with the same name.
        /// </summary>
        [HttpGet]
        [Route("PermitTypeInspections/{applicationYear}/{applicationNumber}/{startNumber}/{startSequence}/{permitType}/{permitSequence}")]
        public Result GetPermitTypeInspections(string applicationYear, string applicationNumber, string startNumber, string startSequence, string permitType, string permitSequence)
        {
            dynamic fs = new FusionService("BPAPII50", Request);
            // The service object is created before authorization runs. It is only given values and
            // executed after both validation and authorization are done.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            // Validation failures are added here instead of ending the method early, so a request
            // with several bad segments gets them all back together.
            var msgs = new List<string>();

            var appYear = applicationYear.Trim();
            appYear = HttpUtility.UrlDecode(appYear);
            if (string.IsNullOrWhiteSpace(appYear))
            {
                msgs.Add("applicationYear is required.");
            }
            else
            {
                // Only the last two characters of a longer year are kept, so "2024" becomes "24"
                // before the numeric check runs.
                if (appYear.Length > 2) appYear = appYear.Substring(appYear.Length - 2, 2);
                if (!Global.IsNumeric(appYear)) msgs.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                appYear = Helpers.FillZero(appYear, 2);
            }

            var appNbr = applicationNumber;
            appNbr = HttpUtility.UrlDecode(appNbr);
            if (string.IsNullOrWhiteSpace(appNbr))
            {
                msgs.Add("applicationNumber is required.");
            }
            else
            {
                // The raw length is checked before padding, so nine digits are rejected while
                // "123" is accepted and padded to width 8.
                if (!Global.IsNumeric(appNbr) || appNbr.Length > 8) msgs.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                appNbr = Helpers.FillZero(appNbr, 8);
            }
            
            var startNbr = startNumber;
            startNbr = HttpUtility.UrlDecode(startNbr);
            if (string.IsNullOrWhiteSpace(startNbr))
            {
                msgs.Add("startNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(startNbr) || startNbr.Length > 3) msgs.Add("startNumber is invalid.  Must be numeric.  Max length is 3 digits.");
                startNbr = Helpers.FillZero(startNbr, 3);
            }
            
            var startSeq = startSequence;
            startSeq = HttpUtility.UrlDecode(startSeq);
            if (string.IsNullOrWhiteSpace(startSeq))
            {
                msgs.Add("startSequence is required.");
            }
            else
            {
                if (!Global.IsNumeric(startSeq) || startSeq.Length > 3) msgs.Add("startSequence is invalid.  Must be numeric.  Max length is 3 digits.");
                startSeq = Helpers.FillZero(startSeq, 3);
            }
            
            var type = permitType;
            type = HttpUtility.UrlDecode(type);
            if (string.IsNullOrWhiteSpace(type))
            {
                msgs.Add("permitType is required.");
            }
            else
            {
                // The permit type gets no numeric check, and its length is tested before it is
                // uppercased.
                if (type.Length > 4) msgs.Add("permitType is invalid.  Max length is 4 chars.");
                type = type.ToUpper();
            }

            var permitSeq = permitSequence;
            permitSeq = HttpUtility.UrlDecode(permitSeq);
            if (string.IsNullOrWhiteSpace(permitSeq))
            {
                msgs.Add("permitSequence is required.");
            }
            else
            {
                if (!Global.IsNumeric(permitSeq) || permitSeq.Length > 2) msgs.Add("permitSequence is invalid.  Must be numeric.  Max length is 2 digits.");
                permitSeq = Helpers.FillZero(permitSeq, 2);
            }

            // One failure response with code "8888" carries every message, joined with ", ".
            if (msgs.Count > 0) return FusionService.ErrorResult("8888", string.Join(", ", msgs.ToArray()));

            // fs is dynamic, so these property names are resolved only at runtime.
            fs.APPYER = appYear;
            fs.APPNBR = appNbr;
            fs.STNO = startNbr;
            fs.STSEQ = startSeq;
            fs.PMTYP = type;
            fs.PMSEQ = permitSeq;
            // The result of Execute is logged with the controller context and then returned
            // unchanged.
            var ret = fs.Execute();
            Global.LogInfo(classLogger, ControllerContext, ret);
            return ret;
        }
    }
}
