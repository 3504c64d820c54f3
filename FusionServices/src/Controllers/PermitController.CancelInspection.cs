/*
 * A Web API GET endpoint that takes eight route segments naming an inspection, URL-decodes and
 * checks each one, and then either returns one combined error or hands the values to a dynamic
 * service object to run. Authorization happens before any input is read. Each failure goes into a
 * shared list rather than stopping the checks early, so a single response reports every bad field.
 * Only the application year and application number are reshaped, by trimming, truncating or
 * FillZero, before they are sent. Whatever the execute call returns is logged and passed back
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Reflection;
using IBM.Data.DB2.iSeries;
using NLog;

namespace FusionServices.Controllers
{
    public partial class PermitController : ApiController
    {
        /// <summary>
        /// Cancels an inspection in NAVILINE.
        /// </summary>
        /// <param name="applicationYear">Application year.  Max length 2 digits.</param>
        /// <param name="applicationNumber">Application number.  Max length 8 digits.</param>
        /// <param name="startNumber">Start number.  Max length 3 digits.</param>
        /// <param name="startSequence">Start sequence.  Max length 3 digits.</param>
        /// <param name="permitType">Required: Permit type.  Max length 4 digits.</param> 
        /// <param name="permitSequence">Permit sequence.  Max length 2 digits.</param> 
        /// <param name="inspectionType">Required: Inspection type: Example==BLDG.  Max length 4 digits.</param> 
        /// <param name="inspectionSequence">Inspection sequence.  Max length 4 digits.</param> 
        /// <returns>JSON message with result of the request.</returns>
        [HttpGet]
        [Route("Application/Cancel/{applicationYear}/{applicationNumber}/{startNumber}/{startSequence}/{permitType}/{permitSequence}/{inspectionType}/{inspectionSequence}")]
        public Result GetCancelInspection(string applicationYear, string applicationNumber, string startNumber, string startSequence, string permitType, string permitSequence, string inspectionType, string inspectionSequence)
        {
            // The object is dynamic, so the fields assigned to it further down are resolved only
            // at run time, not by the compiler.
            dynamic fusionService = new FusionService("BPAPII48", Request);
            // This method's own metadata is passed in, so the authorization check runs against
            // this endpoint before any parameter is examined.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            // Failures are appended here instead of causing an early return, so all of them can be
            // reported together.
            List<string> errors = new List<string>();

            //validate values
            var applicationYearValue = applicationYear.Trim();
            applicationYearValue = HttpUtility.UrlDecode(applicationYearValue);
            if (string.IsNullOrWhiteSpace(applicationYearValue))
            {
                errors.Add("applicationYear is required.");
            }
            else
            {
                // An over-long year keeps only its last two characters. For example, "2024" gives
                // startPos 2, and Substring(2, 2) yields "24". Because this runs before the
                // numeric check, only the kept characters are tested.
                if (applicationYearValue.Length > 2)
                {
                    var startPos = applicationYearValue.Length - 2;
                    applicationYearValue = applicationYearValue.Substring(startPos, 2);
                }
                if (!Global.IsNumeric(applicationYearValue))
                {
                    errors.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // FillZero runs even when the numeric check has failed. The padded value is used
                // only when the error list ends up empty.
                applicationYearValue = Helpers.FillZero(applicationYearValue, 2);
            }

            var applicationNumberValue = applicationNumber;
            applicationNumberValue = HttpUtility.UrlDecode(applicationNumberValue);
            if (string.IsNullOrWhiteSpace(applicationNumberValue))
            {
                errors.Add("applicationNumber is required.");
            }
            else
            {
                // Unlike the year, an application number longer than 8 characters is rejected
                // rather than cut down. Padding to width 8 happens only after the checks.
                if (!Global.IsNumeric(applicationNumberValue) || applicationNumberValue.Length > 8)
                {
                    errors.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                applicationNumberValue = Helpers.FillZero(applicationNumberValue, 8);
            }

            // The start number and start sequence are checked for digits and length but not
            // padded, so they are sent exactly as decoded.
            var startNumberValue = startNumber;
            startNumberValue = HttpUtility.UrlDecode(startNumberValue);
            if (string.IsNullOrWhiteSpace(startNumberValue))
            {
                errors.Add("startNumber is required.");
            }
            else if (!Global.IsNumeric(startNumberValue) || startNumberValue.Length > 3)
            {
                errors.Add("startNumber is invalid.  Must be numeric.  Max length is 3 digits.");
            }

            var startSequenceValue = startSequence;
            startSequenceValue = HttpUtility.UrlDecode(startSequenceValue);
            if (string.IsNullOrWhiteSpace(startSequenceValue))
            {
                errors.Add("startSequence is required.");
            }
            else if (!Global.IsNumeric(startSequenceValue) || startSequenceValue.Length > 3)
            {
                errors.Add("startSequence is invalid.  Must be numeric.  Max length is 3 digits.");
            }

            var permitTypeValue = permitType;
            permitTypeValue = HttpUtility.UrlDecode(permitTypeValue);
            if (string.IsNullOrWhiteSpace(permitTypeValue))
            {
                errors.Add("permitType is required.");
            }
            else if (permitTypeValue.Length > 4)
            {
                errors.Add("permitType is invalid.  Max length is 4 digits.");
            }

            var permitSequenceValue = permitSequence;
            permitSequenceValue = HttpUtility.UrlDecode(permitSequenceValue);
            if (string.IsNullOrWhiteSpace(permitSequenceValue))
            {
                errors.Add("permitSequence is required.");
            }
            else if (!Global.IsNumeric(permitSequenceValue) || permitSequenceValue.Length > 2)
            {
                errors.Add("permitSequence is invalid.  Must be numeric.  Max length is 2 digits.");
            }

            //required.
            var inspectionTypeValue = inspectionType;
            inspectionTypeValue = HttpUtility.UrlDecode(inspectionTypeValue);
            if (string.IsNullOrWhiteSpace(inspectionTypeValue))
            {
                errors.Add("inspectionType is required.");
            }
            else if (inspectionTypeValue.Length > 4)
            {
                errors.Add("inspectionType is invalid.  Max length is 4 digits.");
            }

            var inspectionSequenceValue = inspectionSequence;
            inspectionSequenceValue = HttpUtility.UrlDecode(inspectionSequenceValue);
            if (string.IsNullOrWhiteSpace(inspectionSequenceValue))
            {
                errors.Add("inspectionSequence is required.");
            }
            else if (!Global.IsNumeric(inspectionSequenceValue) || inspectionSequenceValue.Length > 4)
            {
                errors.Add("inspectionSequence is invalid.  Must be numeric.  Max length is 4 digits.");
            }

            // All messages are joined with ", ". For example, a blank permit type plus a 3-digit
            // permit sequence yields "permitType is required., permitSequence is invalid.  Must be
            // numeric.  Max length is 2 digits.".
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // These assignments are reached only when every field has passed. Year and application
            // number carry their reshaped values; the other fields carry the decoded input.
            fusionService.AT_AT_APPC = "K3";
            fusionService.APPYER = applicationYearValue;
            fusionService.APPNBR = applicationNumberValue;
            fusionService.STNO = startNumberValue;
            fusionService.STSEQ = startSequenceValue;
            fusionService.PMTYP = permitTypeValue;
            fusionService.PMSEQ = permitSequenceValue;
            // Inspection type and sequence are decoded again from the raw parameters. This is the
            // same decoding that was validated above, so the values match the ones checked.
            fusionService.ITYP = HttpUtility.UrlDecode(inspectionType);
            fusionService.ISEQ = HttpUtility.UrlDecode(inspectionSequence);
            // The execute result is the same object that is logged and then returned to the
            // caller.
            var result = fusionService.ExecuteReturnParms();
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }
    }
}
