/*
 * Exposes three GET endpoints, each running a FusionService program named by a fixed code. The two
 * project endpoints URL-decode and trim five route values and fill defaults for a blank year,
 * order, rows or page. They collect every validation message and return one combined "8888" error
 * before any value reaches the service. Valid values go onto the dynamic service's PRJYER, PRJNBR,
 * ORDER, ROWS and PAGEN members, then Execute runs and its Result is logged and returned
 * unchanged. The amount-due endpoint takes no input and runs its program directly.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Web.Http;
using Newtonsoft.Json;

namespace FusionServices.Controllers
{
    /// <summary>
    /// This application retrieves Planning and Engineering documents.
    /// </summary>
    public partial class PlanningEngineeringController : ApiController
    {

        /// <summary>
        /// Returns one page of a project's documents from program PZAPII10; rows and pageNumber
        /// choose the page size and which page.
        /// </summary>
        [HttpGet]
        [Route("ProjectDocuments/{projectNumber}/{projectYear}/{order}/{rows}/{pageNumber}")]
        public Result GetProjectDocuments(string projectNumber, string projectYear, string order, string rows, string pageNumber)
        {
            // The service is built from the incoming Request before FusionService.Authorize is
            // called with this method's metadata.
            dynamic service = new FusionService("PZAPII10", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var errors = new List<string>();

            // A blank project number is an error, while blank year, order, rows and page fall back
            // to defaults instead.
            string prjNbr = projectNumber; prjNbr = HttpUtility.UrlDecode(prjNbr).Trim();
            if (string.IsNullOrWhiteSpace(prjNbr)) { errors.Add("projectNumber is required. "); }
            else { prjNbr = Helpers.FillZero(prjNbr, 8); }

            string prjYer = projectYear; prjYer = HttpUtility.UrlDecode(prjYer).Trim();
            var thisYear = DateTime.Now.Year.ToString();
            // A blank year takes the last two digits of the current year, so 2024 gives "24".
            if (string.IsNullOrWhiteSpace(prjYer)) { prjYer = thisYear.Substring(2, 2); }
            else
            {
                // A longer year keeps only its last two characters, so "2023" becomes "23".
                if (prjYer.Length > 2) { var len = prjYer.Length; prjYer = prjYer.Substring(len - 2, 2); }
                if (!Global.IsNumeric(prjYer) || prjYer.Length > 2) { errors.Add("yearVal is invalid.  Must be numeric 2 digit year."); }
            }

            string orderNumber = order; orderNumber = HttpUtility.UrlDecode(orderNumber).Trim();
            // A blank order becomes "1".
            if (string.IsNullOrWhiteSpace(orderNumber)) { orderNumber = "1"; }
            else if (!Global.IsNumeric(orderNumber)) { errors.Add("order must be numeric"); }

            string rowCount = rows; rowCount = HttpUtility.UrlDecode(rowCount).Trim();
            // A blank rows value becomes "0010".
            if (string.IsNullOrWhiteSpace(rowCount)) { rowCount = "0010"; }
            else
            {
                if (!Global.IsNumeric(rowCount) || rowCount.Length > 4) { errors.Add("rows is invalid.  Must be 4 digit numeric"); }
                // FillZero still runs when the rows check has just failed, but that value is never
                // used because the error return below comes first.
                rowCount = Helpers.FillZero(rowCount, 4);
            }

            string pageNbr = pageNumber; pageNbr = HttpUtility.UrlDecode(pageNbr).Trim();
            // A blank page becomes "00001". A supplied page of up to five numeric characters is
            // passed to FillZero with width 5.
            if (string.IsNullOrWhiteSpace(pageNbr)) { pageNbr = "00001"; }
            else
            {
                if (!Global.IsNumeric(pageNbr) || pageNbr.Length > 5) { errors.Add("PageNumber is invalid.  Max of 5 digits."); }
                pageNbr = Helpers.FillZero(pageNbr, 5);
            }

            // Every message is joined with ", ", so one response reports all bad inputs at once,
            // for example a non-numeric order together with a six-digit page.
            if (errors.Count > 0) { return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray())); }

            // These assignments happen only after validation passes, so a failing request never
            // reaches the service.
            service.PRJYER = prjYer;
            service.PRJNBR = prjNbr;
            service.ORDER = orderNumber;
            service.ROWS = rowCount;
            service.PAGEN = pageNbr;

            var result = service.Execute();
            // The result is logged through Global.LogInfo with the controller context before it is
            // returned.
            Global.LogInfo(typeof (Global), classLogger, ControllerContext, result);
            return result;
        }

        /// <summary>
        /// Uses the same validation, defaults and field names as GetProjectDocuments but runs
        /// program PZAPII11, so a change to the input rules must be made in both methods.
        /// </summary>
        [HttpGet]
        [Route("ProjectText/{projectNumber}/{projectYear}/{order}/{rows}/{pageNumber}")]
        public Result GetProjectText(string projectNumber, string projectYear, string order, string rows, string pageNumber)
        {
            dynamic service = new FusionService("PZAPII11", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var errors = new List<string>();

            string prjNbr = projectNumber; prjNbr = HttpUtility.UrlDecode(prjNbr).Trim();
            if (string.IsNullOrWhiteSpace(prjNbr)) { errors.Add("projectNumber is required. "); }
            else { prjNbr = Helpers.FillZero(prjNbr, 8); }

            string prjYer = projectYear; prjYer = HttpUtility.UrlDecode(prjYer).Trim();
            var thisYear = DateTime.Now.Year.ToString();
            if (string.IsNullOrWhiteSpace(prjYer)) { prjYer = thisYear.Substring(2, 2); }
            else
            {
                if (prjYer.Length > 2) { var len = prjYer.Length; prjYer = prjYer.Substring(len - 2, 2); }
                if (!Global.IsNumeric(prjYer) || prjYer.Length > 2) { errors.Add("yearVal is invalid.  Must be numeric 2 digit year."); }
            }

            string orderNumber = order; orderNumber = HttpUtility.UrlDecode(orderNumber).Trim();
            if (string.IsNullOrWhiteSpace(orderNumber)) { orderNumber = "1"; }
            else if (!Global.IsNumeric(orderNumber)) { errors.Add("order must be numeric"); }

            string rowCount = rows; rowCount = HttpUtility.UrlDecode(rowCount).Trim();
            if (string.IsNullOrWhiteSpace(rowCount)) { rowCount = "0010"; }
            else
            {
                if (!Global.IsNumeric(rowCount) || rowCount.Length > 4) { errors.Add("rows is invalid.  Must be 4 digit numeric"); }
                rowCount = Helpers.FillZero(rowCount, 4);
            }

            string pageNbr = pageNumber; pageNbr = HttpUtility.UrlDecode(pageNbr).Trim();
            if (string.IsNullOrWhiteSpace(pageNbr)) { pageNbr = "00001"; }
            else
            {
                if (!Global.IsNumeric(pageNbr) || pageNbr.Length > 5) { errors.Add("PageNumber is invalid.  Max of 5 digits."); }
                pageNbr = Helpers.FillZero(pageNbr, 5);
            }

            if (errors.Count > 0) { return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray())); }

            service.PRJYER = prjYer;
            service.PRJNBR = prjNbr;
            service.ORDER = orderNumber;
            service.ROWS = rowCount;
            service.PAGEN = pageNbr;

            var result = service.Execute();
            Global.LogInfo(typeof (Global), classLogger, ControllerContext, result);
            return result;
        }

        /// <summary>
        /// Takes no route values and sets no service fields; after authorization it runs PZAPII20
        /// and logs and returns the result.
        /// </summary>
        [HttpGet]
        [Route("AmountDue")]
        public Result GetAmountDue()
        {
            dynamic service = new FusionService("PZAPII20", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var result = service.Execute();
            Global.LogInfo(typeof (Global), classLogger, ControllerContext, result);
            return result;
        }

    }
}
