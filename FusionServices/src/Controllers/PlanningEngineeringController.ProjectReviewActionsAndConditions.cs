/*
 * Exposes two GET endpoints that turn URL path segments into fixed-width fields for a
 * FusionService call and return its Result. Each method creates the FusionService with its own
 * program name and the current Request, then calls FusionService.Authorize. It URL-decodes and
 * trims every segment, fills defaults for empty optional ones, and gathers validation messages in
 * one list. If any message was gathered, it returns a single ErrorResult with code 8888 and does
 * not execute the service; otherwise it sets the dynamic input fields, runs Execute, logs the
 * response through classLogger and returns it. Both methods share the year, order, rows and page
 * rules, and only the actions endpoint adds review code, sequence and step.
 */
using CS_threescale;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web.Http;
using System.Net.Http;
using Newtonsoft.Json.Linq;

namespace FusionServices.Controllers
{
    public partial class PlanningEngineeringController : ApiController
    {
        /// <summary>
        /// Lists review actions for one project review; rows and pageNumber select a page of
        /// results, and order is passed on as given.
        /// </summary>
        [HttpGet]
        [Route("ProjectReviewActions/{projectNumber}/{projectYear}/{reviewCode}/{reviewSequence}/{reviewStep}/{order}/{rows}/{pageNumber}")]
        public Result GetProjectReviewActions(string projectNumber, string projectYear, string reviewCode, string reviewSequence, string reviewStep, string order, string rows, string pageNumber)
        {
            // input is dynamic, so the upper-case field names set below are resolved at run time
            // rather than checked by the compiler.
            dynamic input = new FusionService("PZAPII07", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
            List<string> errors = new List<string>();
            string projectNbr = projectNumber;
            // Segments arrive URL-encoded, so decoding comes before trimming and length checks;
            // otherwise an encoded space would survive Trim.
            projectNbr = System.Web.HttpUtility.UrlDecode(projectNbr).Trim();
            if (string.IsNullOrWhiteSpace(projectNbr))
            {
                errors.Add("projectNumber is required. ");
            }
            else
            {
                // The project number is required and is widened to 8 characters by
                // Helpers.FillZero; it is not checked for digits or length.
                projectNbr = Helpers.FillZero(projectNbr, 8);
            }

            string yearVal = projectYear;
            yearVal = System.Web.HttpUtility.UrlDecode(yearVal).Trim();
            // Used only as the fallback: an empty year becomes the last two digits of the current
            // year, so 2025 gives 25.
            string currentYear = DateTime.Now.Year.ToString();
            if (string.IsNullOrWhiteSpace(yearVal))
            {
                yearVal = currentYear.Substring(2, 2);
            }
            else
            {
                // Longer years keep only their last two characters, so 2024 becomes 24, and 12024
                // also becomes 24, before the numeric check.
                if (yearVal.Length > 2)
                {
                    int startIndex = yearVal.Length - 2;
                    yearVal = yearVal.Substring(startIndex, 2);
                }
                if (!Global.IsNumeric(yearVal) || yearVal.Length > 2)
                {
                    errors.Add("yearVal is invalid.  Must be numeric 2 digit year.");
                }
            }

            string reviewCd = reviewCode;
            reviewCd = System.Web.HttpUtility.UrlDecode(reviewCd).Trim();
            if (string.IsNullOrWhiteSpace(reviewCd))
            {
                errors.Add("reviewCode is required.");
            }
            else
            {
                // A code that is too long is reported but still upper-cased; the error list stops
                // it before it reaches the service.
                if (reviewCd.Length > 4)
                {
                    errors.Add("reviewCode is invalid.  Max of be 4 chars");
                }
                reviewCd = reviewCd.ToUpper();
            }

            string revSeq = reviewSequence;
            revSeq = System.Web.HttpUtility.UrlDecode(revSeq).Trim();
            if (string.IsNullOrWhiteSpace(revSeq))
            {
                // An empty sequence or step defaults to the padded forms 01 and 00001, the same
                // widths FillZero gives supplied values.
                revSeq = "01";
            }
            else
            {
                if (!Global.IsNumeric(revSeq) || revSeq.Length > 2)
                {
                    errors.Add("reviewSequence is invalid.  Must be 2 digit numeric");
                }
                // Padding runs even after a failed check, but that value is never sent, because
                // errors cause an early return.
                revSeq = Helpers.FillZero(revSeq, 2);
            }

            string revStep = reviewStep;
            revStep = System.Web.HttpUtility.UrlDecode(revStep).Trim();
            if (string.IsNullOrWhiteSpace(revStep))
            {
                revStep = "00001";
            }
            else
            {
                if (!Global.IsNumeric(revStep) || revStep.Length > 5)
                {
                    errors.Add("reviewStep is invalid.  Must be 5 digit numeric");
                }
                revStep = Helpers.FillZero(revStep, 5);
            }

            string orderVal = order;
            orderVal = System.Web.HttpUtility.UrlDecode(orderVal).Trim();
            if (string.IsNullOrWhiteSpace(orderVal))
            {
                // Order differs from the other paging fields: it defaults to 1, is checked only
                // for being numeric, and is passed on without padding.
                orderVal = "1";
            }
            else if (!Global.IsNumeric(orderVal))
            {
                errors.Add("order must be numeric");
            }

            string rowsVal = rows;
            rowsVal = System.Web.HttpUtility.UrlDecode(rowsVal).Trim();
            if (string.IsNullOrWhiteSpace(rowsVal))
            {
                // The default page size 0010 and the 4-character limit keep rows at one fixed
                // width.
                rowsVal = "0010";
            }
            else
            {
                if (!Global.IsNumeric(rowsVal) || rowsVal.Length > 4)
                {
                    errors.Add("rows is invalid.  Must be 4 digit numeric");
                }
                rowsVal = Helpers.FillZero(rowsVal, 4);
            }

            string page = pageNumber;
            page = System.Web.HttpUtility.UrlDecode(page).Trim();
            if (string.IsNullOrWhiteSpace(page))
            {
                page = "00001";
            }
            else
            {
                if (!Global.IsNumeric(page) || page.Length > 5)
                {
                    errors.Add("PageNumber is invalid.  Max of 5 digits.");
                }
                page = Helpers.FillZero(page, 5);
            }

            // All messages are joined with ", ", so a caller sees every bad segment in one
            // response; two failures give one string holding both texts.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            input.PRJYER = yearVal;
            input.PRJNBR = projectNbr;
            input.REVCOD = reviewCd;
            input.REVSEQ = revSeq;
            input.REVSTP = revStep;
            input.ORDER = orderVal;
            input.ROWS = rowsVal;
            input.PAGEN = page;
            // Execute runs only after every field is set, and the response is logged before it is
            // returned unchanged.
            dynamic resp = input.Execute();
            Global.LogInfo(classLogger, ControllerContext, resp);
            return resp;

        }

        /// <summary>
        /// Lists project conditions with the same project, year and paging rules as
        /// GetProjectReviewActions, but without review code, sequence or step.
        /// </summary>
        [HttpGet]
        [Route("ProjectConditions/{projectNumber}/{projectYear}/{order}/{rows}/{pageNumber}")]
        public Result GetProjectConditions(string projectNumber, string projectYear, string order, string rows, string pageNumber)
        {
            dynamic input = new FusionService("PZAPII09", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
            List<string> errors = new List<string>();
            string projectNbr = projectNumber;
            projectNbr = System.Web.HttpUtility.UrlDecode(projectNbr).Trim();
            if (string.IsNullOrWhiteSpace(projectNbr))
            {
                errors.Add("projectNumber is required. ");
            }
            else
            {
                projectNbr = Helpers.FillZero(projectNbr, 8);
            }

            string yearVal = projectYear;
            yearVal = System.Web.HttpUtility.UrlDecode(yearVal).Trim();
            string currentYear = DateTime.Now.Year.ToString();
            if (string.IsNullOrWhiteSpace(yearVal))
            {
                yearVal = currentYear.Substring(2, 2);
            }
            else
            {
                // Same trimming to the last two characters as the actions endpoint, so 2023
                // becomes 23.
                if (yearVal.Length > 2)
                {
                    int startIndex = yearVal.Length - 2;
                    yearVal = yearVal.Substring(startIndex, 2);
                }
                if (!Global.IsNumeric(yearVal) || yearVal.Length > 2)
                {
                    errors.Add("yearVal is invalid.  Must be numeric 2 digit year.");
                }
            }

            string orderVal = order;
            orderVal = System.Web.HttpUtility.UrlDecode(orderVal).Trim();
            if (string.IsNullOrWhiteSpace(orderVal))
            {
                orderVal = "1";
            }
            else if (!Global.IsNumeric(orderVal))
            {
                // Only a numeric check is made here, so order keeps the width it was given.
                errors.Add("order must be numeric");
            }

            string rowsVal = rows;
            rowsVal = System.Web.HttpUtility.UrlDecode(rowsVal).Trim();
            if (string.IsNullOrWhiteSpace(rowsVal))
            {
                rowsVal = "0010";
            }
            else
            {
                if (!Global.IsNumeric(rowsVal) || rowsVal.Length > 4)
                {
                    errors.Add("rows is invalid.  Must be 4 digit numeric");
                }
                rowsVal = Helpers.FillZero(rowsVal, 4);
            }

            string page = pageNumber;
            page = System.Web.HttpUtility.UrlDecode(page).Trim();
            if (string.IsNullOrWhiteSpace(page))
            {
                page = "00001";
            }
            else
            {
                if (!Global.IsNumeric(page) || page.Length > 5)
                {
                    errors.Add("PageNumber is invalid.  Max of 5 digits.");
                }
                page = Helpers.FillZero(page, 5);
            }

            // Any collected error returns code 8888 before the service fields are set.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // This call sends only year, number, order, rows and page, built by the same rules as
            // the actions call.
            input.PRJYER = yearVal;
            input.PRJNBR = projectNbr;
            input.ORDER = orderVal;
            input.ROWS = rowsVal;
            input.PAGEN = page;
            dynamic resp = input.Execute();
            Global.LogInfo(classLogger, ControllerContext, resp);
            return resp;

        }

    }
}
