/*
 * Two GET endpoints that look up a permit inspection, one for its scheduled inspection and one for
 * its available inspection dates; each builds a dynamic FusionService request for its own program
 * name. Each endpoint follows the same order: create the request, authorize the call, then
 * URL-decode, check and normalize the seven route segments one by one, copying each onto a request
 * field. Problems are collected rather than stopping at the first, and the request runs only when
 * none were found. The second endpoint uses different field names for the same values and also
 * sets a fixed REQRED flag.
 */
using System;
using System.Collections.Generic;
using System.Web.Http;
using System.Linq;
using NLog;
using System.Reflection;

namespace FusionServices.Controllers
{
    public partial class InspectionController : ApiController
    {
        /// <summary>
        /// Naviline inspection scheduled
        /// </summary>
        [HttpGet, Route("InspectionScheduled/{applicationYear}/{applicationNumber}/{startNumber}/{startSequence}/{permitType}/{permitSequence}/{inspectionType}")]
        public Result GetInspectionScheduled(string applicationYear, string applicationNumber, string startNumber, string startSequence, string permitType, string permitSequence, string inspectionType)
        {
            // The request is created before any validation, and every normalized value is written
            // onto it even when invalid; nothing is sent until the error check below passes.
            dynamic request = new FusionService("BPAPII54", Request);

            // Authorization receives this method's MethodInfo and runs before any argument is
            // read.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            //validate the args
            var argErrors = new List<string>();

            //validate applicationYear
            var paramStr = applicationYear.Trim();
            // Only applicationYear is trimmed, and the trim comes before decoding, so an encoded
            // space such as "%20" survives into the decoded text; the length rule below still cuts
            // it down to the last two characters.
            paramStr = System.Web.HttpUtility.UrlDecode(paramStr);

            if (string.IsNullOrWhiteSpace(paramStr))
            {
                argErrors.Add("applicationYear is required.");
            }
            else
            {
                //if more than 2 digits, take the rightmost 2 digit value
                if (paramStr.Length > 2)
                {
                    // Worked example: "2024" has length 4, so Substring(2, 2) keeps "24"; a value
                    // like "20x4" becomes "x4" and then fails the numeric check.
                    int pos = paramStr.Length;
                    paramStr = paramStr.Substring(pos - 2, 2);
                }
                if (!paramStr.IsNumeric())
                {
                    argErrors.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // FillZero is given the field's maximum width, 2, and runs whether or not the
                // numeric check passed; the error list, not this value, decides whether the
                // request executes.
                paramStr = paramStr.FillZero(2);
            }
            request.APPYER = paramStr;

            //validate applicationNumber
            paramStr = applicationNumber;
            paramStr = System.Web.HttpUtility.UrlDecode(paramStr);

            if (string.IsNullOrWhiteSpace(paramStr))
            {
                argErrors.Add("applicationNumber is required.");
            }
            else
            {
                // IsNumeric is tested first and short-circuits the length test; the length is
                // measured after decoding, so "12345678" passes while "123456789" fails.
                if (!paramStr.IsNumeric() || paramStr.Length > 8)
                {
                    argErrors.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                paramStr = paramStr.FillZero(8);
            }
            request.APPNBR = paramStr;

            //validate startNumber
            paramStr = startNumber;
            paramStr = System.Web.HttpUtility.UrlDecode(paramStr);

            if (string.IsNullOrWhiteSpace(paramStr))
            {
                argErrors.Add("startNumber is required.");
            }
            else
            {
                if (!paramStr.IsNumeric() || paramStr.Length > 3)
                {
                    argErrors.Add("startNumber is invalid.  Must be numeric.  Max length is 3 digits.");
                }
                // As with the other numeric fields, FillZero gets the same width as the length
                // limit, here 3.
                paramStr = paramStr.FillZero(3);
            }
            request.STRNBR = paramStr;

            //validate startSequence
            paramStr = startSequence;
            paramStr = System.Web.HttpUtility.UrlDecode(paramStr);

            if (string.IsNullOrWhiteSpace(paramStr))
            {
                argErrors.Add("startSequence is required.");
            }
            else
            {
                if (!paramStr.IsNumeric() || paramStr.Length > 3)
                {
                    argErrors.Add("startSequence is invalid.  Must be numeric.  Max length is 3 digits.");
                }
                paramStr = paramStr.FillZero(3);
            }
            request.STRSEQ = paramStr;

            //validate permitType
            paramStr = permitType;
            paramStr = System.Web.HttpUtility.UrlDecode(paramStr);

            if (string.IsNullOrWhiteSpace(paramStr))
            {
                argErrors.Add("permitType is required.");
            }
            else if (paramStr.Length > 4)
            {
                // permitType is checked only for presence and length, so any characters up to 4
                // pass.
                argErrors.Add("permitType is invalid.  Must be numeric.  Max length is 4 char.");
            }
            // ToUpper sits outside the else, so it runs for both the valid and the over-long case
            // before the field is set.
            paramStr = paramStr.ToUpper();
            request.PMTTYP = paramStr;

            //validate permitSequence
            paramStr = permitSequence;
            paramStr = System.Web.HttpUtility.UrlDecode(paramStr);

            if (string.IsNullOrWhiteSpace(paramStr))
            {
                argErrors.Add("permitSequence is required.");
            }
            else
            {
                if (!paramStr.IsNumeric() || paramStr.Length > 2)
                {
                    argErrors.Add("permitSequence is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                paramStr = paramStr.FillZero(2);
            }
            request.PMTSEQ = paramStr;

            //validate inspectionType
            paramStr = inspectionType;
            paramStr = System.Web.HttpUtility.UrlDecode(paramStr);

            if (string.IsNullOrWhiteSpace(paramStr))
            {
                argErrors.Add("inspectionType is required.");
            }
            else
            {
                // inspectionType is uppercased before the length test and is not given to
                // FillZero, unlike the numeric fields.
                paramStr = paramStr.ToUpper();
                if (paramStr.Length > 4)
                {
                    argErrors.Add("inspectionType is invalid.  Must be numeric.  Max length is 4 char.");
                }
            }
            request.INSTYP = paramStr;

            // Errors from all seven arguments are reported together; for example a blank year and
            // a three-digit permitSequence give "applicationYear is required., permitSequence is
            // invalid.  Must be numeric.  Max length is 2 digits." under code "8888".
            if (argErrors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", argErrors.ToArray()));
            }

            // Execute is reached only when argErrors is empty, so the backend never sees a request
            // with a known argument error.
            dynamic  result = request.Execute();

            // The dynamic result is logged with the controller context before it is cast, so it is
            // logged even if the cast to Result then fails.
            Global.LogInfo(classLogger, ControllerContext, result);

            return (Result)result;
        }

        /// <summary>
        /// Naviline GetAvailableInspectionDates
        /// </summary>
        [HttpGet, Route("PrefilteredDates/{applicationYear}/{applicationNumber}/{startNumber}/{startSequence}/{permitType}/{permitSequence}/{inspectionType}")]
        public Result GetAvailableInspectionDates(string applicationYear, string applicationNumber, string startNumber, string startSequence, string permitType, string permitSequence, string inspectionType)
        {
            // Same validation rules as the scheduled-inspection endpoint, but the request targets
            // "BPAPII51" and several fields carry different names.
            dynamic request = new FusionService("BPAPII51", Request);

            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            //validate the args
            var argErrors = new List<string>();

            //validate applicationYear
            var paramStr = applicationYear.Trim();
            // As above, only the year is trimmed, and the trim comes before decoding.
            paramStr = System.Web.HttpUtility.UrlDecode(paramStr);

            if (string.IsNullOrWhiteSpace(paramStr))
            {
                argErrors.Add("applicationYear is required.");
            }
            else
            {
                //if more than 2 digits, take the rightmost 2 digit value
                if (paramStr.Length > 2)
                {
                    int pos = paramStr.Length;
                    // Keeps the rightmost two characters, so "1999" becomes "99"; a two-character
                    // year skips this step.
                    paramStr = paramStr.Substring(pos - 2, 2);
                }
                if (!paramStr.IsNumeric())
                {
                    argErrors.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                paramStr = paramStr.FillZero(2);
            }
            request.APPYER = paramStr;

            //validate applicationNumber
            paramStr = applicationNumber;
            paramStr = System.Web.HttpUtility.UrlDecode(paramStr);

            if (string.IsNullOrWhiteSpace(paramStr))
            {
                argErrors.Add("applicationNumber is required.");
            }
            else
            {
                if (!paramStr.IsNumeric() || paramStr.Length > 8)
                {
                    argErrors.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                paramStr = paramStr.FillZero(8);
            }
            request.APPNBR = paramStr;

            //validate startNumber
            paramStr = startNumber;
            paramStr = System.Web.HttpUtility.UrlDecode(paramStr);

            if (string.IsNullOrWhiteSpace(paramStr))
            {
                argErrors.Add("startNumber is required.");
            }
            else
            {
                if (!paramStr.IsNumeric() || paramStr.Length > 3)
                {
                    argErrors.Add("startNumber is invalid.  Must be numeric.  Max length is 3 digits.");
                }
                paramStr = paramStr.FillZero(3);
            }
            // This program names the start fields STNO and STSEQ, not STRNBR and STRSEQ, so
            // validation blocks copied between the two endpoints need their field names changed.
            request.STNO = paramStr;

            //validate startSequence
            paramStr = startSequence;
            paramStr = System.Web.HttpUtility.UrlDecode(paramStr);

            if (string.IsNullOrWhiteSpace(paramStr))
            {
                argErrors.Add("startSequence is required.");
            }
            else
            {
                if (!paramStr.IsNumeric() || paramStr.Length > 3)
                {
                    argErrors.Add("startSequence is invalid.  Must be numeric.  Max length is 3 digits.");
                }
                paramStr = paramStr.FillZero(3);
            }
            request.STSEQ = paramStr;

            //validate permitType
            paramStr = permitType;
            paramStr = System.Web.HttpUtility.UrlDecode(paramStr);

            if (string.IsNullOrWhiteSpace(paramStr))
            {
                argErrors.Add("permitType is required.");
            }
            else if (paramStr.Length > 4)
            {
                argErrors.Add("permitType is invalid.  Must be numeric.  Max length is 4 char.");
            }
            paramStr = paramStr.ToUpper();
            // PMTYP and PMSEQ here correspond to PMTTYP and PMTSEQ in the scheduled-inspection
            // request.
            request.PMTYP = paramStr;

            //validate permitSequence
            paramStr = permitSequence;
            paramStr = System.Web.HttpUtility.UrlDecode(paramStr);

            if (string.IsNullOrWhiteSpace(paramStr))
            {
                argErrors.Add("permitSequence is required.");
            }
            else
            {
                if (!paramStr.IsNumeric() || paramStr.Length > 2)
                {
                    argErrors.Add("permitSequence is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                paramStr = paramStr.FillZero(2);
            }
            request.PMSEQ = paramStr;

            //validate inspectionType
            paramStr = inspectionType;
            paramStr = System.Web.HttpUtility.UrlDecode(paramStr);

            if (string.IsNullOrWhiteSpace(paramStr))
            {
                argErrors.Add("inspectionType is required.");
            }
            else
            {
                paramStr = paramStr.ToUpper();
                if (paramStr.Length > 4)
                {
                    argErrors.Add("inspectionType is invalid.  Must be numeric.  Max length is 4 char.");
                }
            }
            // ITYPE receives the uppercased inspectionType, or the raw decoded text when it was
            // blank.
            request.ITYPE = paramStr;

            // REQRED is always "N" and comes from no route segment; it is set before the error
            // check but is sent only if validation passes.
            request.REQRED = "N";

            if (argErrors.Count > 0)
            {
                // Uses the same "8888" code and comma-joined message format as the
                // scheduled-inspection endpoint.
                return FusionService.ErrorResult("8888", string.Join(", ", argErrors.ToArray()));
            }

            // Runs only after every argument has passed; the result is logged next and then cast
            // to Result for the response.
            dynamic result = request.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return (Result)result;
        }
    }
}
