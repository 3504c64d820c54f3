/*
 * Exposes three HTTP endpoints that validate project lookup input and pass it to a FusionService
 * backend program for execution. Each action builds its service object and calls
 * FusionService.Authorize before reading input. It then decodes and checks every field, collecting
 * all problems into one list, and returns a single "8888" error result if any were found. Only
 * when the input passes does it set the service's fields, call Execute, log the returned data and
 * cast it to Result. The two project-information actions apply identical rules to form data and to
 * route values; the names action uses looser checks and supplies defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class PlanningEngineeringController : ApiController
    {
        [HttpPost]
        [Route("SearchProjectNumber")]
        public Result PostSearchProjectNumber(FormDataCollection formData)
        {
            dynamic PZAPII01 = new FusionService("PZAPII01", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errors = new List<string>();

            // projectYear
            string projectYear = formData.Get("projectYear") ?? "";
            projectYear = System.Web.HttpUtility.UrlDecode(projectYear);
            if (string.IsNullOrWhiteSpace(projectYear))
            {
                errors.Add("projectYear is required.");
            }
            else
            {
                // Only the last two characters are kept, so "12345" becomes "45". The numeric
                // check below therefore sees only those two characters, and anything before them
                // is dropped unchecked.
                if (projectYear.Length > 2)
                {
                    int subLng = projectYear.Length;
                    projectYear = projectYear.Substring(subLng - 2, 2);
                }

                if (!Global.IsNumeric(projectYear))
                {
                    errors.Add("projectYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                // Runs even when the value failed the numeric check; that result is never sent
                // because the error branch below returns first.
                projectYear = Helpers.FillZero(projectYear, 2);
            }

            // projectNumber
            string projectNumber = formData.Get("projectNumber") ?? "";
            projectNumber = System.Web.HttpUtility.UrlDecode(projectNumber);
            if (string.IsNullOrWhiteSpace(projectNumber))
            {
                errors.Add("projectNumber is required.");
            }
            else
            {
                // Length is checked before Helpers.FillZero is applied with width 8, so nine or
                // more digits are rejected instead of being shortened the way the year is.
                if (!Global.IsNumeric(projectNumber) || projectNumber.Length > 8)
                {
                    errors.Add("projectNumber is invalid.  Must be numeric.  Max of 8 digits.");
                }

                projectNumber = Helpers.FillZero(projectNumber, 8);
            }

            // All errors are joined with ", ", so one response can report both fields, and the
            // backend program is not executed.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            PZAPII01.AT_AT_PRJYER = projectYear;
            PZAPII01.AT_AT_PRJNBR = projectNumber;
            // Four spaces are sent in the PIN field on every call from these actions.
            PZAPII01.AT_AT_PIN = "    ";

            // Execute returns a dynamic value; the cast below assumes it converts to Result.
            var data = PZAPII01.Execute();
            Global.LogInfo(classLogger, ControllerContext, data);
            return (Result)data;
        }

        [HttpGet]
        [Route("ProjectInformation/{projectNumber}/{projectYear}")]
        public Result GetProjectInformation(string projectNumber, string projectYear)
        {
            dynamic PZAPII01 = new FusionService("PZAPII01", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errors = new List<string>();

            // projectYear
            string projectYear2 = projectYear;
            projectYear2 = System.Web.HttpUtility.UrlDecode(projectYear2);
            if (string.IsNullOrWhiteSpace(projectYear2))
            {
                errors.Add("projectYear is required.");
            }
            else
            {
                // Keeps the last two characters, as in the search action.
                if (projectYear2.Length > 2)
                {
                    int subLng = projectYear2.Length;
                    projectYear2 = projectYear2.Substring(subLng - 2, 2);
                }

                if (!Global.IsNumeric(projectYear2))
                {
                    errors.Add("projectYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                projectYear2 = Helpers.FillZero(projectYear2, 2);
            }

            // projectNumber
            string projectNumber2 = projectNumber;
            projectNumber2 = System.Web.HttpUtility.UrlDecode(projectNumber2);
            if (string.IsNullOrWhiteSpace(projectNumber2))
            {
                errors.Add("projectNumber is required.");
            }
            else
            {
                // Rejects non-numeric values and values longer than eight characters before width
                // 8 is applied.
                if (!Global.IsNumeric(projectNumber2) || projectNumber2.Length > 8)
                {
                    errors.Add("projectNumber is invalid.  Must be numeric.  Max of 8 digits.");
                }

                projectNumber2 = Helpers.FillZero(projectNumber2, 8);
            }

            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // These field names match the search action, so both endpoints drive the same program
            // with equivalent input.
            PZAPII01.AT_AT_PRJYER = projectYear2;
            PZAPII01.AT_AT_PRJNBR = projectNumber2;
            PZAPII01.AT_AT_PIN = "    ";

            var data = PZAPII01.Execute();
            Global.LogInfo(classLogger, ControllerContext, data);
            return (Result)data;
        }

        [HttpGet]
        [Route("ProjectNames/{projectNumber}/{projectYear}/{order}/{rows}/{pageNumber}")]
        public Result GetProjectNames(string projectNumber, string projectYear, string order, string rows, string pageNumber)
        {
            dynamic PZAPII02 = new FusionService("PZAPII02", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errors = new List<string>();

            // projectNumber
            string prjnbr = projectNumber;
            // Trimmed after decoding, unlike the two actions above. This value gets no numeric or
            // length check here; it is only given width 8.
            prjnbr = HttpUtility.UrlDecode(prjnbr).Trim();
            if (string.IsNullOrWhiteSpace(prjnbr))
            {
                errors.Add("projectNumber is required. ");
            }
            else
            {
                prjnbr = Helpers.FillZero(prjnbr, 8);
            }

            // projectYear
            string prjyer = projectYear;
            prjyer = HttpUtility.UrlDecode(prjyer).Trim();
            // Read before validation so that an empty year can default to the current year.
            string currentYear = DateTime.Now.Year.ToString();
            if (string.IsNullOrWhiteSpace(prjyer))
            {
                // Characters at index 2 and 3 of the four-digit year, i.e. its last two digits.
                prjyer = currentYear.Substring(2, 2);
            }
            else
            {
                if (prjyer.Length > 2)
                {
                    int subLng = prjyer.Length;
                    prjyer = prjyer.Substring(subLng - 2, 2);
                }
                // After the trim to two characters above, only the numeric test can fail here. A
                // one-character year is not widened and is sent as is.
                if (!Global.IsNumeric(prjyer) || prjyer.Length > 2)
                {
                    errors.Add("yearVal is invalid.  Must be numeric 2 digit year.");
                }
            }

            //ORDER
            string ord = order;
            ord = HttpUtility.UrlDecode(ord).Trim();
            if (string.IsNullOrWhiteSpace(ord))
            {
                // Defaults to "1". A supplied order has no length limit and is not widened.
                ord = "1";
            }
            else if (!Global.IsNumeric(ord))
            {
                errors.Add("order must be numeric");
            }

            //ROWS
            string rws = rows;
            rws = HttpUtility.UrlDecode(rws).Trim();
            if (string.IsNullOrWhiteSpace(rws))
            {
                // The defaults for rows and page are already at their fixed widths of 4 and 5
                // digits.
                rws = "0010";
            }
            else
            {
                if (!Global.IsNumeric(rws) || rws.Length > 4)
                {
                    errors.Add("rows is invalid.  Must be 4 digit numeric");
                }

                rws = Helpers.FillZero(rws, 4);
            }

            //PAGEN
            string pgn = pageNumber;
            pgn = HttpUtility.UrlDecode(pgn).Trim();
            if (string.IsNullOrWhiteSpace(pgn))
            {
                pgn = "00001";
            }
            else
            {
                if (!Global.IsNumeric(pgn) || pgn.Length > 5)
                {
                    errors.Add("PageNumber is invalid.  Max of 5 digits.");
                }

                // For example, a page of "3" is passed to Helpers.FillZero with width 5 before
                // being sent.
                pgn = Helpers.FillZero(pgn, 5);
            }

            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // This program uses field names without the AT_AT_ prefix and receives paging and
            // ordering values in addition to the project key.
            PZAPII02.PRJYER = prjyer;
            PZAPII02.PRJNBR = prjnbr;
            PZAPII02.ORDER = ord;
            PZAPII02.ROWS = rws;
            PZAPII02.PAGEN = pgn;

            var data = PZAPII02.Execute();
            Global.LogInfo(classLogger, ControllerContext, data);
            return (Result)data;
        }

    }
}
