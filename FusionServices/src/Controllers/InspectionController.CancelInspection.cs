/*
 * Handles a POST to the Cancel route. It reads eight form fields, URL-decodes them, and checks
 * that each is present, within its length limit and, for most fields, numeric. It collects every
 * problem before replying, so one request reports all of its bad fields at once. Only when no
 * errors remain does it copy the normalised values onto a dynamic FusionService object. It then
 * runs ExecuteReturnParms, logs the result with the controller context, and returns it.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;
using NLog;

namespace FusionServices.Controllers
{
    public partial class InspectionController : ApiController
    {
        
        [HttpPost] // Cancel Inspection
        [Route("Cancel")]
        public Result PostCancelInspection([FromBody] FormDataCollection formData)
        {
            // The service object is built before Authorize runs and before any input is read. Its
            // members are dynamic, so the property names assigned below are resolved only at run
            // time.
            dynamic iSeries = new FusionService("BPAPII48", Request); // We need our service class
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            List<string> errors = new List<string>();

            // This value is trimmed before it is URL-decoded, so whitespace that comes from
            // decoding is not trimmed.
            string appYear = (formData.Get("applicationYear") ?? "").Trim();
            appYear = HttpUtility.UrlDecode(appYear);
            if (String.IsNullOrWhiteSpace(appYear))
            {
                errors.Add("applicationYear is required.");
            }
            else
            {
                // A four-digit year is cut to its last two characters, so "2024" becomes "24". Any
                // value longer than two characters is cut the same way, so the length never fails
                // the check below.
                if (appYear.Length > 2)
                {
                    var len = appYear.Length;
                    appYear = appYear.Substring(len - 2, 2);        // Trim left most digits off if input is YYYY
                }
                if (!Global.IsNumeric(appYear))
                {
                    errors.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // FillZero runs even when the numeric check has just failed. The padded value is
                // never used in that case, because the errors list forces an early return.
                appYear = Helpers.FillZero(appYear, 2);
            }
            // Unlike applicationYear, this field is not trimmed, so surrounding spaces reach the
            // numeric and length checks.
            string appNumber = formData.Get("applicationNumber") ?? "";
            appNumber = HttpUtility.UrlDecode(appNumber);
            if (String.IsNullOrWhiteSpace(appNumber))
            {
                errors.Add("applicationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(appNumber) || appNumber.Length > 8)
                {
                    errors.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                appNumber = Helpers.FillZero(appNumber, 8);
            }
            string startNumber = formData.Get("startNumber") ?? "";
            startNumber = HttpUtility.UrlDecode(startNumber);
            if (String.IsNullOrWhiteSpace(startNumber))
            {
                errors.Add("startNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(startNumber) || startNumber.Length > 3)
                {
                    errors.Add("startNumber is invalid.  Must be numeric.  Max length is 3 digits.");
                }
                startNumber = Helpers.FillZero(startNumber, 3);
            }
            string startSequence = formData.Get("startSequence") ?? "";
            startSequence = HttpUtility.UrlDecode(startSequence);
            if (String.IsNullOrWhiteSpace(startSequence))
            {
                errors.Add("startSequence is required.");
            }
            else
            {
                if (!Global.IsNumeric(startSequence) || startSequence.Length > 3)
                {
                    errors.Add("startSequence is invalid.  Must be numeric.  Max length is 3 digits.");
                }
                startSequence = Helpers.FillZero(startSequence, 3);
            }
            string permitType = formData.Get("permitType") ?? "";
            permitType = HttpUtility.UrlDecode(permitType);
            if (String.IsNullOrWhiteSpace(permitType))
            {
                errors.Add("permitType is required.");
            }
            else
            {
                // permitType has no numeric check. Any text of up to four characters is accepted
                // and then upper-cased.
                if (permitType.Length > 4)
                {
                    errors.Add("permitType is invalid.  Max length is 4 digits.");
                }
                permitType = permitType.ToUpper();
            }
            string permitSequence = formData.Get("permitSequence") ?? "";
            permitSequence = HttpUtility.UrlDecode(permitSequence);
            if (String.IsNullOrWhiteSpace(permitSequence))
            {
                errors.Add("permitSequence is required.");
            }
            else if (!Global.IsNumeric(permitSequence) || permitSequence.Length > 2)
            {
                errors.Add("permitSequence is invalid.  Must be numeric.  Max length is 2 digits.");
            }
            else
            {
                permitSequence = Helpers.FillZero(permitSequence, 2);
            }
            string inspectionType = (formData.Get("inspectionType") ?? "").Trim();
            inspectionType = HttpUtility.UrlDecode(inspectionType);
            if (String.IsNullOrWhiteSpace(inspectionType))
            {
                errors.Add("inspectionType is required.");
            }
            else
            {
                if (inspectionType.Length > 4)
                {
                    errors.Add("inspectionType is invalid.  Max length is 4 digits.");
                }
                inspectionType = inspectionType.ToUpper();
            }
            string inspectionSequence = (formData.Get("inspectionSequence") ?? "").Trim();
            inspectionSequence = HttpUtility.UrlDecode(inspectionSequence);
            if (String.IsNullOrWhiteSpace(inspectionSequence))
            {
                errors.Add("inspectionSequence is required.");
            }
            else
            {
                // Four characters is the widest limit among the numeric fields, and FillZero is
                // given the same width.
                if (!Global.IsNumeric(inspectionSequence) || inspectionSequence.Length > 4)
                {
                    errors.Add("inspectionSequence is invalid.  Must be numeric.  Max length is 4 digits.");
                }
                inspectionSequence = Helpers.FillZero(inspectionSequence, 4);
            }
            // All problems gathered above are returned together under code "8888", joined by ", ".
            // For example, two missing fields give "applicationYear is required.,
            // applicationNumber is required.".
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            // The fixed "K3" value is set together with the validated fields, before
            // ExecuteReturnParms is called.
            iSeries.AT_AT_APPC = "K3";
            iSeries.APPYER = appYear;
            iSeries.APPNBR = appNumber;
            iSeries.STNO = startNumber;
            iSeries.STSEQ = startSequence;
            iSeries.PMTYP = permitType;
            iSeries.PMSEQ = permitSequence;
            iSeries.ITYP = inspectionType;
            iSeries.ISEQ = inspectionSequence;
            // The return value stays dynamic. It is logged and then converted to Result when the
            // method returns.
            dynamic dynamicReturn = iSeries.ExecuteReturnParms();
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, dynamicReturn); // Log the information that just happened
            return dynamicReturn;
        }
    }
}
