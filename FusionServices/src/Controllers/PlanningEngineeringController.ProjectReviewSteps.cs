using NLog;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class PlanningEngineeringController : ApiController
    {
        #region "Member Variables"


        #endregion //**********************  End Member Variables  **********************

        #region "Project Review Steps (ROICC7)"
        ///// <summary>
        ///// Get Project Review Steps
        ///// </summary>
        ///// <param name="projectNumber">(Required) Project Number</param>
        ///// <param name="projectYear">(Optional, Default = Current Year)Project Year (2 digit year only)</param>
        ///// <param name="reviewCode">(Required) Review Code</param>
        ///// <param name="reviewSequence">(Optional - Default = 1) The sequence of a review code for a project.</param>
        ///// <param name="order">(Optional - Default = 1) Order of Project Review Steps: 0 = Review Step Ascending, 1 = Review Step Descending</param>
        ///// <param name="rows">(Optional) Number of rows per page (4 digit max).  Default = 10</param>
        ///// <param name="pageNumber">(Optional) Page number to return details for. Default = 1</param>
        ///// <returns>Result.Date: <see cref="PlanningEngineeringDTO.ProjectReviewSteps" /></returns>
        ///// <response code = "200 and 8888">Returns a list of project review steps on success, else an error with success = False.</response>
        [HttpGet]
        [Route("ProjectReviewSteps/{projectNumber}/{projectYear}/{reviewCode}/{reviewSequence}/{order}/{rows}/{pageNumber}")]
        public Result GetProjectReviewSteps(
            string projectNumber,
            string projectYear,
            string reviewCode,
            string reviewSequence,
            string order,
            string rows,
            string pageNumber)
        {
            dynamic iCommand = new FusionService("PZAPII05", Request);
            // Authorization is called before any validation, so it runs even for requests whose
            // parameters would fail.
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());

            var errorMessages = new List<string>();

            // Validate Project Number
            var projectNbr = projectNumber;
            // Decoding comes before Trim so that encoded spaces such as "%20" become real spaces
            // and are trimmed away; the same order is used for every parameter.
            projectNbr = HttpUtility.UrlDecode(projectNbr);
            projectNbr = projectNbr.Trim();
            if (string.IsNullOrWhiteSpace(projectNbr))
            {
                errorMessages.Add("projectNumber is required. ");
            }
            else
            {
                // The project number goes through Helpers.FillZero with width 8 only when it is
                // non-blank; a blank value is reported and never filled.
                projectNbr = Helpers.FillZero(projectNbr, 8);  // Apparently this is the format it needs
            }

            // Validate Project Year
            var prYear = projectYear;
            prYear = HttpUtility.UrlDecode(prYear);
            prYear = prYear.Trim();
            // Computed even when a year is supplied, because the default branch below needs it.
            string currentYear = DateTime.Now.Year.ToString();
            if (string.IsNullOrWhiteSpace(prYear))
            {
                // The default takes the last two digits of the current four-digit year, giving the
                // same format as a supplied year.
                prYear = currentYear.Substring(2, 2);  // Default if a value is not provided
            }
            else
            {
                // Only the last two characters of a longer year are kept, e.g. "2024" becomes
                // "24". The numeric check then runs on that two-character remainder.
                if (prYear.Length > 2)
                {
                    var objLen = prYear.Length;
                    prYear = prYear.Substring(objLen - 2, 2);
                }
                if (!Global.IsNumeric(prYear) || prYear.Length > 2)
                {
                    errorMessages.Add("yearVal is invalid.  Must be numeric 2 digit year.");
                }
            }

            // ReviewCode Validation
            var revCode = reviewCode;
            revCode = HttpUtility.UrlDecode(revCode);
            revCode = revCode.Trim();
            if (string.IsNullOrWhiteSpace(revCode))
            {
                errorMessages.Add("reviewCode is required.");
            }
            else
            {
                if (revCode.Length > 4)
                {
                    errorMessages.Add("reviewCode is invalid.  Max of be 4 chars");
                }
                // Upper-cased even when the length error was added; that value is never sent,
                // because the error return comes first.
                revCode = revCode.ToUpper();
            }

            // ReviewSequence Validation
            var revSeq = reviewSequence;
            revSeq = HttpUtility.UrlDecode(revSeq);
            revSeq = revSeq.Trim();
            if (string.IsNullOrWhiteSpace(revSeq))
            {
                revSeq = "01";
            }
            else
            {
                if (!Global.IsNumeric(revSeq) || revSeq.Length > 2)
                {
                    errorMessages.Add("reviewSequence is invalid.  Must be 2 digit numeric");
                }
                // Sequence, rows and page are each passed to Helpers.FillZero with a fixed width
                // (2, 4 and 5). The defaults are already written at those widths ("01", "0010",
                // "00001") so both paths give the same shape.
                revSeq = Helpers.FillZero(revSeq, 2);
            }

            // Order Result By
            var orderReslt = order;
            orderReslt = HttpUtility.UrlDecode(orderReslt);
            orderReslt = orderReslt.Trim();
            if (string.IsNullOrWhiteSpace(orderReslt))
            {
                orderReslt = "1";  // 0 = Review Step Ascending, 1 = Review Step Descending
            }
            else
            {
                // Any numeric value passes here; no range is enforced beyond being numeric.
                if (!Global.IsNumeric(orderReslt))
                {
                    errorMessages.Add("order must be numeric");
                }
            }

            // Rows Validation
            var numRows = rows;
            numRows = HttpUtility.UrlDecode(numRows);
            numRows = numRows.Trim();
            if (string.IsNullOrWhiteSpace(numRows))
            {
                numRows = "0010"; // Default number of rows to bring back in the call
            }
            else
            {
                if (!Global.IsNumeric(numRows) || numRows.Length > 4)
                {
                    errorMessages.Add("rows is invalid.  Must be 4 digit numeric");
                }
                numRows = Helpers.FillZero(numRows, 4);
            }

            // Page Number Validation
            var pageNbr = pageNumber;
            pageNbr = HttpUtility.UrlDecode(pageNbr);
            pageNbr = pageNbr.Trim();
            if (string.IsNullOrWhiteSpace(pageNbr))
            {
                pageNbr = "00001";  // 1 = Default Value
            }
            else
            {
                if (!Global.IsNumeric(pageNbr) || pageNbr.Length > 5)
                {
                    errorMessages.Add("PageNumber is invalid.  Max of 5 digits.");
                }
                pageNbr = Helpers.FillZero(pageNbr, 5);
            }

            // Every check above only adds to errorMessages, so one response lists all bad inputs
            // at once, joined with ", ", and the back-office command never runs with an invalid
            // value.
            if (errorMessages.Count > 0)
            {
                // "8888" is the error code this endpoint returns for input errors, as the response
                // documentation above describes.
                return FusionService.ErrorResult("8888", string.Join(", ", errorMessages.ToArray()));
            }

            // These property names are set on a dynamic object, so a misspelling compiles and only
            // shows up at run time.
            iCommand.PRJYER = prYear;
            iCommand.PRJNBR = projectNbr;
            iCommand.REVCOD = revCode;
            iCommand.REVSEQ = revSeq;
            iCommand.ORDER = orderReslt;
            iCommand.ROWS = numRows;
            iCommand.PAGEN = pageNbr;
            var result = iCommand.Execute();

            // logging ----
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
            // logging ----
            return result;
        }
        #endregion //**********************  End Project Review Steps  **********************

    }
}
