/*
 * Exposes four HTTP endpoints, each following the same pattern. Each builds a dynamic
 * FusionService for a fixed program code from the current request, authorizes the caller, and then
 * normalizes its inputs. Those inputs are URL-decoded, shortened and zero-padded, and every
 * problem is added to a message list. If any messages exist, the endpoint returns one error result
 * with code "8888". Otherwise the normalized values are assigned to named properties on the
 * service object before Execute is called, and the logged result is returned as is.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class PermitController : ApiController
    {

        [HttpGet]
        [Route("Application/ApplFeesComments/{applicationYear}/{permitNumber}/{permitTypeCode}")]
        public Result GetApplFeesComments(string applicationYear, string permitNumber, string permitTypeCode)
        {
            // The service object is created first, and authorization runs before any input is
            // read.
            dynamic fp = new FusionService("K3APII86", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            // Validation does not stop at the first problem, so a caller sees every invalid field
            // in one response.
            List<string> msgs = new List<string>();

            // APPLICATION YEAR
            string applicationYearVal = applicationYear;
            // An empty route segment would not match this route, so the whitespace check mainly
            // catches encoded blanks such as "%20".
            applicationYearVal = HttpUtility.UrlDecode(applicationYearVal);
            if (string.IsNullOrWhiteSpace(applicationYearVal))
                msgs.Add("applicationYear is required.");
            else
            {
                // incase we got the entire 4 didgit year, truncate the first 2
                if (applicationYearVal.Length > 2)
                {
                    int ll = applicationYearVal.Length;
                    // Keeps only the last two characters: "2024" has length 4, so Substring(2, 2)
                    // gives "24".
                    applicationYearVal = applicationYearVal.Substring(ll - 2, 2);
                }

                // Only the shortened value is checked, so characters before the last two are never
                // validated.
                if (!Global.IsNumeric(applicationYearVal))
                    msgs.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");

                // pad with zero
                applicationYearVal = Helpers.FillZero(applicationYearVal, 2);
            }

            // PERMIT NUMBER
            string permitNumberVal = permitNumber;
            permitNumberVal = HttpUtility.UrlDecode(permitNumberVal);
            if (string.IsNullOrWhiteSpace(permitNumberVal))
                msgs.Add("permitNumber is required.");
            else
            {
                // Length is tested before padding, so a nine-digit value is rejected rather than
                // silently kept.
                if (!Global.IsNumeric(permitNumberVal) || permitNumberVal.Length > 8)
                {
                    msgs.Add("permitNumberVal is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                // pad with zero
                permitNumberVal = Helpers.FillZero(permitNumberVal, 8);
            }

            // TYPE CODE
            // get permitTypeCode
            string permitTypeCodeVal = permitTypeCode;
            permitTypeCodeVal = HttpUtility.UrlDecode(permitTypeCodeVal);
            if (string.IsNullOrWhiteSpace(permitTypeCodeVal))
                msgs.Add("permitTypeCodeVal is required.");
            else
            {
                // Does not appear to have a database field that matches the length
                permitTypeCodeVal = Helpers.Truncate(permitTypeCodeVal, 300);
            }

            if (msgs.Count > 0)
            {
                // Messages are joined with ", ", for example "applicationYear is required.,
                // permitNumber is required.".
                return FusionService.ErrorResult("8888", string.Join(", ", msgs.ToArray()));
            }

            // CALL NAVILINE API
            // Set Naviline input files
            fp.AT_AT_YEAR = applicationYearVal;
            // These property names are the input fields the program expects; all must be set
            // before Execute.
            fp.AT_AT_PCNB = permitNumberVal;
            fp.AT_AT_PTCD = permitTypeCodeVal;

            // Execute the Naviline program and get its result
            dynamic fr = fp.Execute();

            // The raw result is logged with the controller context before it is returned
            // unchanged.
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, fr);

            return fr;
        }

        /// <summary>
        /// Looks up an application by year and number; the year and number rules match those in
        /// GetApplFeesComments.
        /// </summary>
        [HttpGet]
        [Route("Application/AutoApprove/{applicationYear}/{applicationNumber}")]
        public Result GetAutoApprove(string applicationYear, string applicationNumber)
        {
            dynamic fp = new FusionService("K3APII87", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> msgs = new List<string>();

            // APPLICATION YEAR
            string applicationYearVal = applicationYear.Trim();
            // Here the year is trimmed before decoding, so surrounding spaces in the raw segment
            // are removed first.
            applicationYearVal = HttpUtility.UrlDecode(applicationYearVal);
            if (string.IsNullOrWhiteSpace(applicationYearVal))
                msgs.Add("applicationYear is required.");
            else
            {
                // incase we got the entire 4 didgit year, truncate the first 2
                if (applicationYearVal.Length > 2)
                {
                    int ll = applicationYearVal.Length;
                    // For example, "24" has length 2 and skips this branch, while "1999" becomes
                    // "99".
                    applicationYearVal = applicationYearVal.Substring(ll - 2, 2);
                }

                if (!Global.IsNumeric(applicationYearVal))
                    msgs.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");

                // pad with zero
                applicationYearVal = Helpers.FillZero(applicationYearVal, 2);
            }

            // APPLICATION NUMBER
            string applicationNumberVal = applicationNumber;
            applicationNumberVal = HttpUtility.UrlDecode(applicationNumberVal);
            if (string.IsNullOrWhiteSpace(applicationNumberVal))
                msgs.Add("applicationNumber is required.");
            else
            {
                // For example, "123" passes and goes on to padding to width 8, while "123456789"
                // fails the length test.
                if (!Global.IsNumeric(applicationNumberVal) || applicationNumberVal.Length > 8)
                {
                    msgs.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                // pad with zero
                applicationNumberVal = Helpers.FillZero(applicationNumberVal, 8);
            }

            if (msgs.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", msgs.ToArray()));
            }

            // CALL NAVILINE API
            // Set Naviline input files
            fp.AT_AT_APPYR = applicationYearVal;
            // Only year and number are sent; the program code "K3APII87" decides what is done with
            // them.
            fp.AT_AT_APPNBR = applicationNumberVal;

            // Execute the Naviline program and get its result
            dynamic fr = fp.Execute();

            Global.LogInfo(typeof(Global), classLogger, ControllerContext, fr);

            return fr;
        }
        
        /// <summary>
        /// Takes no input; the program runs with no fields assigned, using the same program code as
        /// PostSearchAmountDue.
        /// </summary>
        [HttpGet]
        [Route("Application/AmountDue")]
        public Result GetAmountDue()
        {
            dynamic fp = new FusionService("BPAPII20", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
            // CALL NAVILINE API
            // Execute the Naviline program and get its result
            dynamic fr = fp.Execute();

            Global.LogInfo(typeof(Global), classLogger, ControllerContext, fr);

            return fr;
        }

        [HttpPost]
        [Route("Application/SearchAmountDue")]
        public Result PostSearchAmountDue([FromBody] FormDataCollection formData)
        {
            // Every form field here is optional; a missing or blank field is sent to the program
            // as an empty string rather than rejected.
            dynamic fp = new FusionService("BPAPII20", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> msgs = new List<string>();

            // A missing form key yields null, so it is replaced with "" before UrlDecode and Trim
            // run on it.
            string applicationYearVal = formData.Get("applicationYear") ?? "";
            applicationYearVal = HttpUtility.UrlDecode(applicationYearVal).Trim();
            if (string.IsNullOrWhiteSpace(applicationYearVal))
                applicationYearVal = "";
            else
            {
                // incase we got the entire 4 didgit year, truncate the first 2
                if (applicationYearVal.Length > 2)
                {
                    int ll = applicationYearVal.Length;
                    // For example, "2023" becomes "23"; a blank year skips this branch entirely
                    // and stays "".
                    applicationYearVal = applicationYearVal.Substring(ll - 2, 2);
                }

                if (!Global.IsNumeric(applicationYearVal))
                    msgs.Add("applicationYear is invalid.  Must be numeric.  Max length is 2 digits.");

                // pad with zero
                applicationYearVal = Helpers.FillZero(applicationYearVal, 2);
            }

            string applicationNumberVal = formData.Get("applicationNumber") ?? "";
            applicationNumberVal = HttpUtility.UrlDecode(applicationNumberVal).Trim();
            if (string.IsNullOrWhiteSpace(applicationNumberVal))
                applicationNumberVal = "";
            else
            {
                // An empty number never reaches padding, so "" is passed through rather than a
                // string of zeros.
                if (!Global.IsNumeric(applicationNumberVal) || applicationNumberVal.Length > 8)
                {
                    msgs.Add("applicationNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                // pad with zero
                applicationNumberVal = Helpers.FillZero(applicationNumberVal, 8);
            }

            string selectAmountDueVal = formData.Get("selectAmountDue") ?? "";
            selectAmountDueVal = HttpUtility.UrlDecode(selectAmountDueVal).Trim();
            // Only the length is checked: any single character, such as "Y", "N" or "X", passes.
            if (string.IsNullOrWhiteSpace(selectAmountDueVal))
                selectAmountDueVal = "";
            else if (selectAmountDueVal.Length > 1)
            {
                msgs.Add("selectAmountDue is invalid.  Muist be Y/N.");
            }

            string rowsVal = formData.Get("rows") ?? "";
            rowsVal = HttpUtility.UrlDecode(rowsVal);
            // Unlike the other fields, rows is not trimmed, so " 10" reaches the numeric check
            // with its space.
            if (string.IsNullOrWhiteSpace(rowsVal))
                rowsVal = "";
            else if (!Global.IsNumeric(rowsVal) || rowsVal.Length > 9)
            {
                // For example, "500" passes, while a ten-digit value fails the nine-digit limit.
                msgs.Add("rows is invalid.  Max length is 9 digits.");
            }

            if (msgs.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", msgs.ToArray()));
            }

            // CALL NAVILINE API
            // Set Naviline input files
            fp.SLTAMTDUE = selectAmountDueVal;
            // The year and number fill the fields the program names LASTPYER and LASTPCNB.
            fp.LASTPYER = applicationYearVal;
            fp.LASTPCNB = applicationNumberVal;
            fp.ROWS = rowsVal;

            // Execute the Naviline program and get its result
            dynamic fr = fp.Execute();

            // The result is logged before being returned, as in the other endpoints.
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, fr);

            return fr;
        }
    }
}
