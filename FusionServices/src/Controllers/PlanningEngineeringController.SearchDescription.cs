/*
 * Handles a POST search by description: each form field is URL-decoded and trimmed, blank fields
 * take defaults, and non-blank ones are checked and normalized. Every failed check is added to a
 * shared error list instead of returning at once. If any check failed, one error result carries
 * all the messages joined by commas, and the backend is not called. Otherwise the normalized
 * values are assigned to fields on a dynamic FusionService object, and its Execute result is
 * logged and returned unchanged.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Security.Claims;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class PlanningEngineeringController : ApiController
    {
        /// <summary>
        /// Passed to Global.LogInfo together with each search result.
        /// </summary>
        private static readonly NLog.Logger classLogger = NLog.LogManager.GetCurrentClassLogger();

        //http://localhost:9036/v1/Naviline/PlanningEngineering/SearchDescription
        //http://localhost:9032/v1/Naviline/PlanningEngineering/SearchDescription
        [HttpPost]
        [Route("SearchDescription")]
        public Result PostSearchDescription(FormDataCollection formData)
        {
            // The service object is dynamic, so the field names assigned below are resolved only
            // at run time and are not checked by the compiler.
            dynamic objDb2Svr = new FusionService("K1APII01", Request); //db2 system/connection
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            //Server formatted CURRENT/NEW location
            string searchType = "D"; //D=Naviline CURRENT LOCATION FORMAT ***REQUIRED ***

            //Setup 'key' report input parameters
            List<string> errCol = new List<string>();

            string searchKind = formData.Get("SearchKind") ?? "";
            searchKind = HttpUtility.UrlDecode(searchKind).Trim();
            // A blank value defaults to S. Otherwise the value is upper-cased before the
            // comparison, so m is accepted and sent as M, and any other value records an error.
            if (string.IsNullOrWhiteSpace(searchKind))
            {
                searchKind = "S";
            }
            else
            {
                searchKind = searchKind.ToUpper();
                if ("S" != searchKind && "M" != searchKind)
                {
                    errCol.Add("SearchKind must be either M=Multiple, S=Single");
                }
            }

            string searchDescrip = formData.Get("Description") ?? "";
            searchDescrip = HttpUtility.UrlDecode(searchDescrip).Trim();
            // Description is the only required field; a non-blank value is passed through
            // Helpers.Truncate with a limit of 50 before it is sent.
            if (string.IsNullOrWhiteSpace(searchDescrip))
            {
                errCol.Add("Description is required. ");
            }
            else
            {
                searchDescrip = Helpers.Truncate(searchDescrip, 50);
            }

            string yearVal = formData.Get("Year") ?? "";
            yearVal = HttpUtility.UrlDecode(yearVal).Trim();
            string yearNow = DateTime.Now.Year.ToString();
            if (string.IsNullOrWhiteSpace(yearVal))
            {
                yearVal = yearNow;
            }
            else
            {
                // A short year borrows its leading digits from the current year: with the current
                // year 2025 and input 25, dif is 2, so the result is 20 + 25 = 2025. Padding runs
                // before the numeric check, so 2x becomes 202x and is rejected.
                if (yearVal.Length < 4)
                {
                    int dif = 4 - yearVal.Length;
                    yearVal = yearNow.Substring(0, dif) + yearVal;
                }

                if (!Global.IsNumeric(yearVal))
                {
                    errCol.Add("yearVal is invalid.  Must be numeric.  Should be four digit year.");
                }
            }

            string rows = formData.Get("Rows") ?? "0010";
            rows = HttpUtility.UrlDecode(rows).Trim();
            if (string.IsNullOrWhiteSpace(rows))
            {
                rows = "0010";
            }
            else
            {
                // The length check applies to the raw input, before FillZero widens it to 4.
                // Padding still runs after an error because the error list is examined only once
                // all fields are read.
                if (!Global.IsNumeric(rows) || rows.Length > 4)
                {
                    errCol.Add("rows is invalid.  Must be 4 digit numeric");
                }

                rows = Helpers.FillZero(rows, 4);
            }

            string ApplicationID = formData.Get("ApplicationID") ?? "000000000";
            ApplicationID = HttpUtility.UrlDecode(ApplicationID).Trim();
            if (string.IsNullOrWhiteSpace(ApplicationID))
            {
                ApplicationID = "000000000";
            }
            else
            {
                // Same pattern as Rows but with width 9; LocationID below repeats it.
                if (!Global.IsNumeric(ApplicationID) || ApplicationID.Length > 9)
                {
                    errCol.Add("ApplicationID is invalid.  Must be 9 digit numeric");
                }

                ApplicationID = Helpers.FillZero(ApplicationID, 9);
            }

            string LocationID = formData.Get("LocationID") ?? "000000000";
            LocationID = HttpUtility.UrlDecode(LocationID).Trim();
            if (string.IsNullOrWhiteSpace(LocationID))
            {
                LocationID = "000000000";
            }
            else
            {
                if (!Global.IsNumeric(LocationID) || LocationID.Length > 9)
                {
                    errCol.Add("LocationID is invalid.  Must be 9 digit numeric");
                }

                LocationID = Helpers.FillZero(LocationID, 9);
            }

            string PageNumber = formData.Get("PageNumber") ?? "00001";
            PageNumber = HttpUtility.UrlDecode(PageNumber).Trim();
            if (string.IsNullOrWhiteSpace(PageNumber))
            {
                PageNumber = "00001";
            }
            else
            {
                // Width 5; a blank value defaults to the first page, 00001.
                if (!Global.IsNumeric(PageNumber) || PageNumber.Length > 5)
                {
                    errCol.Add("PageNumber is invalid.  Max of 5 digits.");
                }

                PageNumber = Helpers.FillZero(PageNumber, 5);
            }

            string ApliCs = formData.Get("APLICS") ?? "K7";
            ApliCs = HttpUtility.UrlDecode(ApliCs).Trim();
            if (string.IsNullOrWhiteSpace(ApliCs))
            {
                ApliCs = "K7";
            }
            else
            {
                // Length is checked before upper-casing, so k7 passes and is sent as K7.
                if (ApliCs.Length > 2)
                {
                    errCol.Add("APLICS is invalid.  Max length is 2 char");
                }

                ApliCs = ApliCs.ToUpper();
            }

            // All field messages are returned together, so the caller sees every bad field in one
            // response.
            if (errCol.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errCol.ToArray()));
            }

            // Fields are set only after validation passes; SCHTYP is always D, whatever the form
            // contains.
            objDb2Svr.SCHTYP = searchType;
            objDb2Svr.SCHKND = searchKind;
            objDb2Svr.DESCRI = searchDescrip;
            objDb2Svr.YEARAL = yearVal;
            objDb2Svr.APLICS = ApliCs;
            objDb2Svr.PAGNUM = PageNumber;
            objDb2Svr.ROWSNU = rows;
            objDb2Svr.LOCAID = LocationID;
            objDb2Svr.APPLID = ApplicationID;
            // MAXROW is not read from the form and is always sent as 9999.
            objDb2Svr.MAXROW = "9999";
            dynamic result = objDb2Svr.Execute();

            // The result is logged with the controller context before it is returned to the
            // caller.
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;

        }





    }
}
