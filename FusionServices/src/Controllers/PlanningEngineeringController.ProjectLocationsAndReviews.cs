/*
 * Serves two GET endpoints that look up project locations and project reviews by project number
 * and two-digit year, with paging. Each method builds a dynamic FusionService for its own program
 * name, authorizes the request, then validates and normalizes the five route values, collecting
 * every problem before deciding. If any value fails, one error result is returned and the service
 * is not executed. Otherwise the normalized strings are set as dynamic properties, the service
 * runs, and its result is logged and returned as is.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class PlanningEngineeringController : ApiController
    {
        #region "Project Locations"
        /// <summary>
        /// Service to get project locations
        /// </summary>
        /// <returns>Returns a result with a list of LOCATION</returns>
        [HttpGet, Route("ProjectLocations/{projectNumber}/{projectYear}/{order}/{rows}/{pageNumber}")]
        public Result GetProjectLocations(string projectNumber, string projectYear, string order, string rows, string pageNumber)
        {
            // The service object is dynamic, so the property names assigned below (PRJYER, PRJNBR,
            // ORDER, ROWS, PAGEN) are resolved only at run time and a misspelled name is not
            // caught by the compiler.
            dynamic fs = new FusionService("PZAPII03", Request);
            //Authorize the customer
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());
            // Every validation message is collected here, so the caller sees all invalid
            // parameters in one response instead of only the first.
            List<string> Errors = new List<string>();

            //Validate input parameters

            //projectNumber
            string pNbr = projectNumber;
            pNbr = HttpUtility.UrlDecode(pNbr).Trim();
            if ((string.IsNullOrWhiteSpace(pNbr)) )
            {
                Errors.Add("projectNumber is required. ");
            }
            else
            {
                // A non-blank project number is passed to Helpers.FillZero with width 8 before it
                // reaches the service.
                pNbr = Helpers.FillZero(pNbr, 8);
            }


            //yearVal, default to current year if not provided
            string y = projectYear;
            y = HttpUtility.UrlDecode(y).Trim();
            // The current year is used only for the default: a blank year becomes characters 2 and
            // 3 of the four-digit year, so 2025 gives "25".
            var currentYear = DateTime.Now.Year.ToString();
            if (string.IsNullOrWhiteSpace(y))
            {
                y = currentYear.Substring(2, 2);
            }
            else
            {
                if (y.Length>2)
                {
                    var total = y.Length;
                    // Longer input is cut to its last two characters, so "2019" becomes "19" and
                    // "FY2019" also becomes "19".
                    y = y.Substring(total-2, 2);
                }
                // Only the kept tail is checked, so "20x9" becomes "x9" and is reported, while
                // anything before the last two digits is dropped without a check.
                if (!Global.IsNumeric(y) || y.Length > 2)
                {
                    Errors.Add("yearVal is invalid.  Must be numeric 2 digit year.");
                }
            }

            //order, default 1
            string o = order;
            o = HttpUtility.UrlDecode(o).Trim();

            if (string.IsNullOrWhiteSpace(o))
            {
                // Order gets no padding or range check: blank becomes "1" and any numeric value is
                // forwarded as typed.
                o = "1";
            }
            else if (!Global.IsNumeric(o))
            {
                Errors.Add("order must be numeric");
            }

            //Rows
            string rws = rows;
            rws = HttpUtility.UrlDecode(rws).Trim();
            if (string.IsNullOrWhiteSpace(rws))
            {
                rws = "0010";
            }
            else
            {
                // Up to four characters are accepted. The value then goes through Helpers.FillZero
                // with width 4, the same width as the "0010" default.
                if (!Global.IsNumeric(rws) || rws.Length > 4)
                {
                    Errors.Add("rows is invalid.  Must be 4 digit numeric");
                }
                // The fill also runs for rejected input, but any collected error returns before
                // the value is used.
                rws = Helpers.FillZero(rws, 4);
            }

            //PageNumber
            string pn = pageNumber;
            pn = HttpUtility.UrlDecode(pn).Trim();
            if ((string.IsNullOrWhiteSpace(pn)))
            {
                pn = "00001";
            }
            else
            {
                // Page number follows the same pattern as rows, with a five-character limit, width
                // 5 and the "00001" default.
                if (!Global.IsNumeric(pn) || pn.Length > 5)
                {
                    Errors.Add("PageNumber is invalid.  Max of 5 digits.");
                }
                pn = Helpers.FillZero(pn, 5);
            }
            //Return Errors
            if (Errors.Count > 0)
            {
                // All messages are joined with ", " into a single error result, for example "order
                // must be numeric, rows is invalid.  Must be 4 digit numeric", and the service is
                // never executed.
                return FusionService.ErrorResult("8888", string.Join(", ", Errors.ToArray()));
            }
            //pass values to the object
            fs.PRJYER = y;
            // Properties are set only after every check has passed, and each value is already
            // URL-decoded, trimmed and, where it applies, filled to its fixed width.
            fs.PRJNBR = pNbr;
            fs.ORDER = o;
            fs.ROWS = rws;
            fs.PAGEN = pn;

            //Execute
            var result = fs.Execute();

            //Log the result
            Global.LogInfo(classLogger, ControllerContext, result);

            //Return Result with JSON string of List<LOCATION>
            return result;
        }


        #endregion

        #region "Project Review"
        /// <summary>
        /// Service to get project reviews
        /// </summary>
        /// <returns>Returns a result with a list of PROJECT_REVIEW</returns>
        [HttpGet, Route("ProjectReviews/{projectNumber}/{projectYear}/{order}/{rows}/{pageNumber}")]
        public Result GetProjectReviews(string projectNumber, string projectYear, string order, string rows, string pageNumber)
        {
            // This is the same pipeline as GetProjectLocations, and only the program name given to
            // FusionService differs. A change to the validation in one method has to be copied to
            // the other to keep the two endpoints consistent.
            dynamic fs = new FusionService("PZAPII04", Request);
            //Authorize the customer
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());
            List<string> Errors = new List<string>();

            //Validate input parameters

            //projectNumber
            string pNbr = projectNumber;
            pNbr = HttpUtility.UrlDecode(pNbr).Trim();
            if ((string.IsNullOrWhiteSpace(pNbr)))
            {
                Errors.Add("projectNumber is required. ");
            }
            else
            {
                pNbr = Helpers.FillZero(pNbr, 8);
            }


            //yearVal, default to current year if not provided
            string y = projectYear;
            y = HttpUtility.UrlDecode(y).Trim();
            var currentYear = DateTime.Now.Year.ToString();
            if (string.IsNullOrWhiteSpace(y))
            {
                y = currentYear.Substring(2, 2);
            }
            else
            {
                if (y.Length>2)
                {
                    var total = y.Length;
                    y = y.Substring(total-2, 2);
                }
                if (!Global.IsNumeric(y) || y.Length > 2)
                {
                    Errors.Add("yearVal is invalid.  Must be numeric 2 digit year.");
                }
            }

            //order, default 1
            string o = order;
            o = HttpUtility.UrlDecode(o).Trim();

            if (string.IsNullOrWhiteSpace(o))
            {
                o = "1";
            }
            else if (!Global.IsNumeric(o))
            {
                Errors.Add("order must be numeric");
            }

            //Rows
            string rws = rows;
            rws = HttpUtility.UrlDecode(rws).Trim();
            if (string.IsNullOrWhiteSpace(rws))
            {
                rws = "0010";
            }
            else
            {
                if (!Global.IsNumeric(rws) || rws.Length > 4)
                {
                    Errors.Add("rows is invalid.  Must be 4 digit numeric");
                }
                rws = Helpers.FillZero(rws, 4);
            }

            //PageNumber
            string pn = pageNumber;
            pn = HttpUtility.UrlDecode(pn).Trim();
            if ((string.IsNullOrWhiteSpace(pn)))
            {
                pn = "00001";
            }
            else
            {
                if (!Global.IsNumeric(pn) || pn.Length > 5)
                {
                    Errors.Add("PageNumber is invalid.  Max of 5 digits.");
                }
                pn = Helpers.FillZero(pn, 5);
            }
            //Return Errors
            if (Errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", Errors.ToArray()));
            }
            //pass values to the object
            fs.PRJYER = y;
            fs.PRJNBR = pNbr;
            fs.ORDER = o;
            fs.ROWS = rws;
            fs.PAGEN = pn;

            //Execute
            var result = fs.Execute();

            //Log the result
            Global.LogInfo(classLogger, ControllerContext, result);

            //Return Result with JSON string of List<PROJECT_REVIEW>
            return result;
        }


        #endregion
    }
}
