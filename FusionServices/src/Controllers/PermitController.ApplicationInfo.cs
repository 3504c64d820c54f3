/*
 * Three HTTP GET endpoints read permit application data through a FusionService query for a named
 * program: the application information, the application detail and the application fees. Each
 * endpoint builds its query and authorizes the request before it reads any route values. It then
 * URL-decodes and checks each value, adding every failure to one error list. If any check failed,
 * the endpoint returns an error result and never runs the query. Otherwise it assigns the cleaned
 * values to the query's dynamic members, executes the query, logs the result and returns it.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    /// <summary>
    /// The permit endpoint for permit building.
    /// </summary>
    public partial class PermitController : ApiController
    {
        /// <summary>
        /// Gets the application info from naviline.
        /// </summary>
        /// <param name="applicationYear">Application Year.</param>
        /// <param name="applicationNumber">Application Number.</param>
        /// <returns>Result with nameValuePairs.</returns>
        [HttpGet]
        [Route("Application/ApplicationInformation/{applicationYear}/{applicationNumber}")]
        public Result GetApplicationInfo(string applicationYear, string applicationNumber)
        {
            // The query is dynamic, so the APPYER and APPNBR members assigned later are bound at
            // run time, not checked at compile time; it is created before authorization and before
            // any validation.
            dynamic query = new FusionService("BPAPII39", Request);

            // Authorization receives the current method's reflection info so it can be matched
            // against this endpoint, and it runs before any route value is read.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Failures are appended here instead of returned at once, so a caller with several bad
            // values gets all the messages in one response.
            List<String> errors = new List<string>();
            string appYear = applicationYear.Trim();

            // Trimming happens on the raw segment and decoding after it, so whitespace that
            // arrives percent-encoded survives into the checks below.
            appYear = HttpUtility.UrlDecode(appYear);

            if (String.IsNullOrWhiteSpace(appYear))
            {
                errors.Add("applicationYear is required.");
            }
            else
            {
                // Longer values keep only their last two characters, so "2024" becomes "24"; the
                // numeric test then sees only those two, so "ab24" also passes as "24".
                if (appYear.Length > 2)
                {
                    int len = appYear.Length;
                    appYear = appYear.Substring(len - 2, 2); // Only take the last 2 chars.
                }

                if (!Global.IsNumeric(appYear))
                {
                    errors.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                // The zero-fill to width 2 runs even when the year was marked invalid, but that
                // value is never sent because the error check below returns first.
                appYear = Helpers.FillZero(appYear, 2);
            }

            string appNumber = applicationNumber.Trim();

            appNumber = HttpUtility.UrlDecode(appNumber);

            if (String.IsNullOrWhiteSpace(appNumber))
            {
                errors.Add("applicationNumber is required.");
            }
            else
            {
                // Unlike the year, the number is not shortened: nine or more characters is an
                // error rather than being cut down.
                if (!Global.IsNumeric(appNumber) || appNumber.Length > 8)
                {
                    errors.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }

                // The width of 8 passed to FillZero matches the eight-digit limit just checked.
                appNumber = Helpers.FillZero(appNumber, 8);
            }

            if (errors.Count > 0)
            {
                // The messages are joined with ", " into one string under the code "8888", and the
                // query is not executed on this path.
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            query.APPYER = appYear;
            query.APPNBR = appNumber;

            // Execute runs the query with the members assigned above, and its result is logged
            // with the controller context and returned unchanged.
            dynamic res = query.Execute();

            Global.LogInfo(classLogger, ControllerContext, res);

            return res;
        }


        /// <summary>
        /// Gets the application detail info from naviline.
        /// </summary>
        /// <param name="applicationYear">Application Year.</param>
        /// <param name="applicationNumber">Application Number.</param>
        /// <param name="startNumber">startNumber.</param>
        /// <param name="startSequence">startSequence.</param>
        /// <param name="permitType">permit type.</param>
        /// <returns>Result with nameValuePairs.</returns>
        [HttpGet]
        [Route("Application/DetailInfo/{applicationYear}/{applicationNumber}/{startNumber}/{startSequence}/{permitType}")]
        public Result GetApplicationDetailInfo(string applicationYear, string applicationNumber, string startNumber, string startSequence, string permitType)
        {
            // This follows the same steps as GetApplicationInfo but uses a different program, and
            // it sends three more route values as STNO, STSEQ and PMTYP.
            dynamic query = new FusionService("BPAPII41", Request);

            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            List<String> errors = new List<string>();
            string appYear = applicationYear.Trim();

            appYear = HttpUtility.UrlDecode(appYear);

            if (String.IsNullOrWhiteSpace(appYear))
            {
                errors.Add("applicationYear is required.");
            }
            else
            {
                if (appYear.Length > 2)
                {
                    // Only take the last 2 chars.
                    int len = appYear.Length;
                    appYear = appYear.Substring(len - 2, 2);
                }

                if (!Global.IsNumeric(appYear))
                {
                    errors.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                appYear = Helpers.FillZero(appYear, 2);
            }

            // Here the number is decoded without a Trim first, so any surrounding spaces reach
            // IsNumeric as they are.
            string appNumber = applicationNumber;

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

            string stNumber = startNumber;

            stNumber = HttpUtility.UrlDecode(stNumber);

            // startNumber is checked but not zero-filled, so a value of "7" is sent as "7".
            if (String.IsNullOrWhiteSpace(stNumber))
            {
                errors.Add("startNumber is required.");
            }
            else if (!Global.IsNumeric(stNumber) || stNumber.Length > 3)
            {
                errors.Add("startNumber is invalid.  Must be numeric.  Max length is 3 digits.");
            }

            string stSequence = startSequence;

            stSequence = HttpUtility.UrlDecode(stSequence);

            // startSequence follows the same rule: it must be present and numeric, with at most
            // three characters, and it is passed through as given.
            if (String.IsNullOrWhiteSpace(stSequence))
            {
                errors.Add("startSequence is required.");
            }
            else if (!Global.IsNumeric(stSequence) || stSequence.Length > 3)
            {
                errors.Add("startSequence is invalid.  Must be numeric.  Max length is 3 digits.");
            }

            string pType = permitType;

            pType = HttpUtility.UrlDecode(pType);

            // permitType must only be non-blank and at most four characters long; no numeric test
            // is applied to it.
            if (String.IsNullOrWhiteSpace(pType))
            {
                errors.Add("permitType is required.");
            }
            else if (pType.Length > 4)
            {
                errors.Add("permitType is invalid.  Must be numeric.  Max length is 4 digits.");
            }

            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            // All five members are set only after every check has passed, so the query never
            // carries a partly validated set of values.
            query.APPYER = appYear;
            query.APPNBR = appNumber;
            query.STNO = stNumber;
            query.STSEQ = stSequence;
            query.PMTYP = pType;

            dynamic res = query.Execute();

            Global.LogInfo(classLogger, ControllerContext, res);

            return res;
        }

        /// <summary>
        /// Gets the appliction fees from naviline
        /// </summary>
        /// <applicationYear>Applicationyear as input</applicationYear>
        /// <applicationNumber> Applicationnumber as input</applicationNumber>>
        /// return result of the call
        [HttpGet]
        [Route("Application/Fees/{applicationYear}/{applicationNumber}")]
        public Result GetApplicationFees(string applicationYear, string applicationNumber)
        {
            // The fees endpoint uses a third program with different member names, AT_AT_APPYEAR
            // and AT_AT_APPNBR, for the same normalized year and number.
            dynamic query = new FusionService("BPAPII42", Request);

            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Validate Parameters use call.
            List<String> errors = new List<string>();
            string appYear = applicationYear.Trim();

            appYear = HttpUtility.UrlDecode(appYear);

            if (String.IsNullOrWhiteSpace(appYear))
            {
                errors.Add("applicationYear is required.");
            }
            else
            {
                if (appYear.Length > 2)
                {
                    // Only take the last 2 chars.
                    int len = appYear.Length;
                    appYear = appYear.Substring(len - 2, 2);
                }

                if (!Global.IsNumeric(appYear))
                {
                    errors.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                appYear = Helpers.FillZero(appYear, 2);
            }

            string appNumber = applicationNumber.Trim();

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

            // If errors fail.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            query.AT_AT_APPYEAR = appYear;
            query.AT_AT_APPNBR = appNumber;

            // The dynamic result is assigned to Result directly, so the run-time conversion
            // happens at this line instead of at the return.
            Result res = query.Execute();

            Global.LogInfo(classLogger, ControllerContext, res);

            return res;
        }
    }
}
