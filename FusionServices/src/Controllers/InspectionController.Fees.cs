/*
 * Exposes two GET endpoints that look up inspection fees through a FusionService bound to the
 * backend program "BPAPII65". Each action builds the service and calls FusionService.Authorize. It
 * then URL-decodes and checks every route segment, collecting all problems before deciding whether
 * to stop. Valid segments are padded to fixed widths and joined into one positional key, which is
 * sent as INSDTA with MODE "F"; the service result is logged and returned. The two actions differ
 * only in that the type-specific lookup appends an inspection type to the key.
 */
using FusionServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using NLog;

namespace FusionServices.Controllers
{

    public partial class InspectionController : ApiController
    {

        /// <summary>
        /// Returns fees for one inspection type on a permit. The key is year, application number,
        /// start number, start sequence, permit type, permit sequence and inspection type, with the
        /// widths 2, 8, 3, 3, 4 and 2 passed to the helpers for the first six.
        /// </summary>
        [HttpGet]
        [Route("InspectionTypeFees/{applicationYear}/{applicationNumber}/{startNumber}/{startSequence}/{permitType}/{permitSequence}/{inspectionType}")]
        public Result GetInspectionTypeFees(string applicationYear, string applicationNumber, string startNumber, string startSequence, string permitType, string permitSequence, string inspectionType)
        {
            // svc is dynamic, so INSDTA, MODE and Execute are bound only at run time, and a
            // misspelt member fails when a request arrives rather than at compile time.
            dynamic svc = new FusionService("BPAPII65", Request);

            // securing this call with the key
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            // Checks add to this list instead of returning early, so a caller with several bad
            // segments gets every message in one response.
            var errors = new List<string>();

            //  inputs
            applicationYear = applicationYear.Trim();
            // Only the year is trimmed, and trimming comes before decoding, so whitespace produced
            // by decoding is not removed; other segments are not trimmed at all.
            applicationYear = System.Web.HttpUtility.UrlDecode(applicationYear);
            if (string.IsNullOrWhiteSpace(applicationYear)) { errors.Add("applicationYear is required."); }
            else
            {
                // A longer year keeps only its last two characters, e.g. "2024" becomes "24". The
                // numeric check runs on that cut value, so only those two characters are tested.
                if (applicationYear.Length > 2) { applicationYear = applicationYear.Substring(applicationYear.Length - 2, 2); }
                if (!Global.IsNumeric(applicationYear)) { errors.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits."); }
                // Padding runs even after a validation error because the key is built only once
                // the error check has passed.
                applicationYear = Helpers.FillZero(applicationYear, 2);
            }

            applicationNumber = System.Web.HttpUtility.UrlDecode(applicationNumber);
            if (string.IsNullOrWhiteSpace(applicationNumber)) { errors.Add("applicationNumber is required."); }
            else
            {
                // Unlike the year, an over-long application number is rejected rather than cut,
                // since the length test runs before any padding.
                if (!Global.IsNumeric(applicationNumber) || applicationNumber.Length > 8) { errors.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits."); }
                applicationNumber = Helpers.FillZero(applicationNumber, 8);
            }

            startNumber = System.Web.HttpUtility.UrlDecode(startNumber);
            if (string.IsNullOrWhiteSpace(startNumber)) { errors.Add("startNumber is required."); }
            else
            {
                if (!Global.IsNumeric(startNumber) || startNumber.Length > 3) { errors.Add("startNumber is invalid.  Must be numeric.  Max length is 3 digits."); }
                startNumber = Helpers.FillZero(startNumber, 3);
            }

            startSequence = System.Web.HttpUtility.UrlDecode(startSequence);
            if (string.IsNullOrWhiteSpace(startSequence)) { errors.Add("startSequence is required."); }
            else
            {
                if (!Global.IsNumeric(startSequence) || startSequence.Length > 3) { errors.Add("startSequence is invalid.  Must be numeric.  Max length is 3 digits."); }
                startSequence = Helpers.FillZero(startSequence, 3);
            }

            permitType = System.Web.HttpUtility.UrlDecode(permitType);
            if (string.IsNullOrWhiteSpace(permitType)) { errors.Add("permitType is required."); }
            else if (permitType.Length > 4) { errors.Add("permitType is invalid.  Must be numeric.  Max length is 4 char."); }
            // Only presence and length are checked here, so any characters are accepted. Padding
            // with spaces to the right and uppercasing run even when the value was empty or too
            // long; an invalid value never reaches the key because of the error check.
            permitType = Helpers.FillRight(permitType, ' ', 4);
            permitType = permitType.ToUpper();

            permitSequence = System.Web.HttpUtility.UrlDecode(permitSequence);
            if (string.IsNullOrWhiteSpace(permitSequence)) { errors.Add("permitSequence is required."); }
            else
            {
                if (!Global.IsNumeric(permitSequence) || permitSequence.Length > 2) { errors.Add("permitSequence is invalid.  Must be numeric.  Max length is 2 digits."); }
                permitSequence = Helpers.FillZero(permitSequence, 2);
            }

            inspectionType = System.Web.HttpUtility.UrlDecode(inspectionType);
            if (string.IsNullOrWhiteSpace(inspectionType)) { errors.Add("inspectionType is required."); }
            else
            {
                // The inspection type is uppercased but not padded, so it adds between one and
                // four characters to the end of the key.
                inspectionType = inspectionType.ToUpper();
                if (inspectionType.Length > 4) { errors.Add("inspectionType is invalid.  Must be numeric.  Max length is 4 char."); }
            }

            // All messages are joined with ", " into one error result under code "8888", and the
            // backend is never called.
            if (errors.Count > 0) { return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray())); }

            // Field order and widths make this a positional key, so reordering or resizing any
            // part changes what the backend receives.
            string key = applicationYear + applicationNumber + startNumber + startSequence + permitType + permitSequence + inspectionType;

            svc.INSDTA = key;
            // Both actions set the same mode; what sets the two requests apart is whether the
            // inspection type ends the key.
            svc.MODE = "F";

            //  execute the call(s)
            dynamic result = svc.Execute();

            // The raw result is logged with the controller context before it is returned
            // unchanged.
            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }

        /// <summary>
        /// Returns fees for a permit as a whole, using the same validation as the type-specific
        /// action minus the inspection type segment.
        /// </summary>
        [HttpGet]
        [Route("InspectionFees/{applicationYear}/{applicationNumber}/{startNumber}/{startSequence}/{permitType}/{permitSequence}")]
        public Result GetInspectionFees(string applicationYear, string applicationNumber, string startNumber, string startSequence, string permitType, string permitSequence)
        {
            // Created before authorization, as in the other action, so the service object exists
            // even for a request that authorization turns away.
            dynamic svc = new FusionService("BPAPII65", Request);

            // securing this call with the key
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            var errors = new List<string>();

            //  inputs
            applicationYear = applicationYear.Trim();
            applicationYear = System.Web.HttpUtility.UrlDecode(applicationYear);
            if (string.IsNullOrWhiteSpace(applicationYear)) { errors.Add("applicationYear is required."); }
            else
            {
                // Same rule as the other action: a year such as "2024" is cut to "24" before the
                // numeric check.
                if (applicationYear.Length > 2) { applicationYear = applicationYear.Substring(applicationYear.Length - 2, 2); }
                if (!Global.IsNumeric(applicationYear)) { errors.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits."); }
                applicationYear = Helpers.FillZero(applicationYear, 2);
            }

            applicationNumber = System.Web.HttpUtility.UrlDecode(applicationNumber);
            if (string.IsNullOrWhiteSpace(applicationNumber)) { errors.Add("applicationNumber is required."); }
            else
            {
                if (!Global.IsNumeric(applicationNumber) || applicationNumber.Length > 8) { errors.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits."); }
                applicationNumber = Helpers.FillZero(applicationNumber, 8);
            }

            startNumber = System.Web.HttpUtility.UrlDecode(startNumber);
            if (string.IsNullOrWhiteSpace(startNumber)) { errors.Add("startNumber is required."); }
            else
            {
                if (!Global.IsNumeric(startNumber) || startNumber.Length > 3) { errors.Add("startNumber is invalid.  Must be numeric.  Max length is 3 digits."); }
                startNumber = Helpers.FillZero(startNumber, 3);
            }

            startSequence = System.Web.HttpUtility.UrlDecode(startSequence);
            if (string.IsNullOrWhiteSpace(startSequence)) { errors.Add("startSequence is required."); }
            else
            {
                if (!Global.IsNumeric(startSequence) || startSequence.Length > 3) { errors.Add("startSequence is invalid.  Must be numeric.  Max length is 3 digits."); }
                startSequence = Helpers.FillZero(startSequence, 3);
            }

            permitType = System.Web.HttpUtility.UrlDecode(permitType);
            if (string.IsNullOrWhiteSpace(permitType)) { errors.Add("permitType is required."); }
            else if (permitType.Length > 4) { errors.Add("permitType is invalid.  Must be numeric.  Max length is 4 char."); }
            // As above, permit type is right-filled with spaces to four characters and uppercased,
            // so "bld" is sent as "BLD" plus one space.
            permitType = Helpers.FillRight(permitType, ' ', 4);
            permitType = permitType.ToUpper();

            permitSequence = System.Web.HttpUtility.UrlDecode(permitSequence);
            if (string.IsNullOrWhiteSpace(permitSequence)) { errors.Add("permitSequence is required."); }
            else
            {
                if (!Global.IsNumeric(permitSequence) || permitSequence.Length > 2) { errors.Add("permitSequence is invalid.  Must be numeric.  Max length is 2 digits."); }
                permitSequence = Helpers.FillZero(permitSequence, 2);
            }

            // Any error stops the request here with the combined message under code "8888".
            if (errors.Count > 0) { return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray())); }

            // The same six fields in the same order as the other key, without the trailing
            // inspection type.
            string key = applicationYear + applicationNumber + startNumber + startSequence + permitType + permitSequence;

            svc.INSDTA = key;
            svc.MODE = "F";

            //  execute the call(s)
            dynamic result = svc.Execute();

            // Logged the same way as the type-specific lookup before the result is returned.
            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }
    }
}
