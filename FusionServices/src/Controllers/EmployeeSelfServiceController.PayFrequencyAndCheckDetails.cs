/*
 * Two Web API actions pass client values to named backend programs through a dynamic FusionService
 * object and return what it produces. The GET action decodes one route value into a single
 * parameter. The POST action reads form fields, URL-decodes them, and checks each for numeric
 * content and maximum length. It fills defaults for blank fields and pads some values to fixed
 * widths before sending them on. Both actions follow the same order: construct the service, call
 * Authorize, set parameters, Execute, then log the result. In the POST action, any validation
 * failure returns an error result before Execute is reached.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;
using System.Web.UI;
using System.ComponentModel.DataAnnotations;
using System.Web.Http.Controllers;
using NLog;
using IBM.Data.DB2.iSeries;
using System.Xml.Schema;
using System.ServiceModel;

namespace FusionServices.Controllers
{
    public partial class EmployeeSelfServiceController : ApiController
    {
        #region Actions

        #region Get

        [HttpGet]
        [Route("PayFrequency/{freqType}")]
        public Result GetPayFrequency(string freqType)
        {
            // The service is constructed before Authorize is called. Because it is dynamic, the
            // parameter property names assigned below are bound at run time and are not checked by
            // the compiler.
            dynamic service = new FusionService("PRKI012", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            #region Setup Parameters

            // Unlike the POST action, this value is only URL-decoded and is passed to the service
            // without any numeric or length check.
            service.AT_AT_PAYF = HttpUtility.UrlDecode(freqType);

            #endregion

            // The object returned by Execute is logged and then returned to the caller unchanged
            // as the action's Result.
            dynamic reader = service.Execute();

            Global.LogInfo(classLogger, ControllerContext, reader);

            return reader;
        }

        #endregion

        #region Post

        #region PostPRCheckDetails

        [HttpPost]
        [Route("PRCheckDetails")]
        public Result PostPRCheckDetails([FromBody] FormDataCollection formBody)
        {
            dynamic service = new FusionService("PRKI013A", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Every failing field adds its own message here, so one response reports all problems
            // instead of only the first.
            List<string> errors = new List<string>();

            #region Validation

            // Get can return null for a missing field; the fallback to an empty string lets the
            // blank checks below treat missing and empty fields alike.
            string checkCentury = formBody.Get("checkCentury") ?? "";
            checkCentury = HttpUtility.UrlDecode(checkCentury);
            // Default AT_AT_CHKC if blank
            if (string.IsNullOrWhiteSpace(checkCentury))
            {
                // A blank century defaults to "1". A supplied value must be a single numeric
                // character, so "1" passes and "20" fails.
                checkCentury = "1";
            }
            else
            {
                if (!Global.IsNumeric(checkCentury) || checkCentury.Length > 1)
                {
                    errors.Add("checkCentury is invalid.  Must be numeric.  Max length is 1 digit.");
                }
            }


            string checkYear = formBody.Get("checkYear") ?? "";
            checkYear = HttpUtility.UrlDecode(checkYear);
            // Default AT_AT_CHKY if blank
            if (string.IsNullOrWhiteSpace(checkYear))
            {
                // The default year keeps only the last two digits of the current four-digit year,
                // taken by Substring(2, 2).
                checkYear = System.DateTime.Now.Year.ToString();
                checkYear = checkYear.Substring(2, 2);
            }
            else
            {
                if (!Global.IsNumeric(checkYear) || checkYear.Length > 2)
                {
                    errors.Add("checkYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // FillZero runs even when the value just failed validation; that result is never
                // sent, because the error list stops the action before Execute.
                checkYear = Helpers.FillZero(checkYear, 2);
            }

            string checkMonth = formBody.Get("checkMonth") ?? "";
            checkMonth = HttpUtility.UrlDecode(checkMonth);
            // Default AT_AT_CHKM if blank
            if (string.IsNullOrWhiteSpace(checkMonth))
            {
                // Blank month and day stay empty instead of receiving a default, unlike century
                // and year.
                checkMonth = "";
            }
            else
            {
                if (!Global.IsNumeric(checkMonth) || checkMonth.Length > 2)
                {
                    errors.Add("checkMonth is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                checkMonth = Helpers.FillZero(checkMonth, 2);
            }

            string checkDay = formBody.Get("checkDay") ?? "";
            checkDay = HttpUtility.UrlDecode(checkDay);
            // Default AT_AT_CHKD if blank
            if (string.IsNullOrWhiteSpace(checkDay))
            {
                checkDay = "";
            }
            else
            {
                if (!Global.IsNumeric(checkDay) || checkDay.Length > 2)
                {
                    errors.Add("checkDay is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                checkDay = Helpers.FillZero(checkDay, 2);
            }

            string userNumber = formBody.Get("userNumber") ?? "";
            // The value is trimmed before it is decoded, so whitespace produced by decoding, such
            // as an encoded space, is not removed.
            userNumber = userNumber.Trim();
            userNumber = HttpUtility.UrlDecode(userNumber);
            // userNumber and userPIN are the only fields that produce an error when blank; every
            // other field either gets a default or is sent empty.
            if (string.IsNullOrWhiteSpace(userNumber))
            {
                errors.Add("userNumber is required.");
            }
            else if (!Global.IsNumeric(userNumber) || userNumber.Length > 10)
            {
                errors.Add("userNumber is invalid.  Must be numeric.  Max length is 10 digits.");
            }

            string userPIN = formBody.Get("userPIN") ?? "";
            userPIN = HttpUtility.UrlDecode(userPIN);
            if (string.IsNullOrWhiteSpace(userPIN))
            {
                errors.Add("userPIN is required.");
            }
            else if (!Global.IsNumeric(userPIN) || userPIN.Length > 10)
            {
                errors.Add("userPIN is invalid.  Must be numeric.  Max length is 10 digits.");
            }

            string rows = formBody.Get("rows") ?? "";
            rows = HttpUtility.UrlDecode(rows);
            if (string.IsNullOrWhiteSpace(rows))
            {
                // A blank rows value becomes "10" and goes through FillZero with width 4, the same
                // width used for a supplied value.
                rows = "10";
                rows = Helpers.FillZero(rows, 4);
            }
            else
            {
                if (!Global.IsNumeric(rows) || rows.Length > 4)
                {
                    errors.Add("rows is invalid.  Must be numeric.  Max length is 4 digits.");
                }
                rows = Helpers.FillZero(rows, 4);
            }

            string pageNumber = formBody.Get("pageNumber") ?? "";
            pageNumber = HttpUtility.UrlDecode(pageNumber);
            if (string.IsNullOrWhiteSpace(pageNumber))
            {
                // A blank page number becomes "1" and goes through FillZero with width 5, the same
                // width used for a supplied value.
                pageNumber = "1";
                pageNumber = Helpers.FillZero(pageNumber, 5);
            }
            else
            {
                if (!Global.IsNumeric(pageNumber) || pageNumber.Length > 5)
                {
                    errors.Add("pageNumber is invalid.  Must be numeric.  Max length is 5 digits.");
                }
                pageNumber = Helpers.FillZero(pageNumber, 5);
            }

            string userSocial = formBody.Get("userSocial") ?? "";
            userSocial = userSocial.Trim();
            userSocial = HttpUtility.UrlDecode(userSocial);
            if (string.IsNullOrWhiteSpace(userSocial))
            {
                // A blank social number is sent as an empty string, so the backend receives both
                // user number and social parameters whether or not a social number was given.
                userSocial = "";
            }
            else if (!Global.IsNumeric(userSocial) || userSocial.Length > 9)
            {
                errors.Add("userSocial is invalid.  Must be numeric.  Max length is 9 digits.");
            }

            string PPN = formBody.Get("PPN") ?? "";
            PPN = HttpUtility.UrlDecode(PPN);
            if (string.IsNullOrWhiteSpace(PPN))
            {
                PPN = "";
            }
            else if (!Global.IsNumeric(PPN) || PPN.Length > 2)
            {
                errors.Add("PPN is invalid.  Must be numeric.  Max length is 2 digits.");
            }

            // These two variables are named after the backend parameters they fill, while their
            // form fields are read as CheckNumber and CheckDateTime.
            string AT_AT_CHKN = formBody.Get("CheckNumber") ?? "";
            AT_AT_CHKN = HttpUtility.UrlDecode(AT_AT_CHKN);
            if (string.IsNullOrWhiteSpace(AT_AT_CHKN))
            {
                AT_AT_CHKN = "";
            }
            else if (!Global.IsNumeric(AT_AT_CHKN) || AT_AT_CHKN.Length > 7)
            {
                errors.Add("CheckNumber is invalid.  Must be numeric.  Max length is 7 digits.");
            }

            string AT_AT_DTTM = formBody.Get("CheckDateTime") ?? "";
            AT_AT_DTTM = HttpUtility.UrlDecode(AT_AT_DTTM);
            // CheckDateTime is checked only for a length of at most 14 characters. It is neither
            // tested as numeric nor parsed as a date, despite what its error text says.
            if (string.IsNullOrWhiteSpace(AT_AT_DTTM))
            {
                AT_AT_DTTM = "";
            }
            else if (AT_AT_DTTM.Length > 14)
            {
                errors.Add("CheckDateTime is invalid.  Max length is 14 chars.  Must be valid date time.");
            }

            // Verify if any errors were identified in validation
            if (errors.Count > 0)
            {
                // All messages are joined with ", " into one error result with code "8888". For
                // example, a blank userNumber and a three-digit PPN produce two joined messages.
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            #endregion

            #region Setup Parameters

            // Optional fields left blank are still assigned here as empty strings. Each service
            // parameter is therefore set on every request that passes validation.
            service.AT_AT_IUSR = userNumber;
            service.AT_AT_SSN = userSocial;
            service.AT_AT_IPIN = userPIN;
            service.AT_AT_ROWS = rows;
            service.PAGEN = pageNumber;
            service.AT_AT_CHKC = checkCentury;
            service.AT_AT_CHKY = checkYear;
            service.AT_AT_CHKM = checkMonth;
            service.AT_AT_CHKD = checkDay;
            service.AT_AT_PPN = PPN;
            service.AT_AT_CHKN = AT_AT_CHKN;
            service.AT_AT_DTTM = AT_AT_DTTM;

            #endregion

            // This ends the same way as the GET action: Execute runs only after validation has
            // passed, and its result is logged and then returned.
            dynamic reader = service.Execute();

            Global.LogInfo(classLogger, ControllerContext, reader);

            return reader;
        }

        #endregion

        #endregion

        #endregion
    }
}
