/*
 * Handles a POST that searches project records by name: it reads the form fields, URL-decodes and
 * trims each one, applies defaults, and checks format. Every validation problem is collected into
 * one list, and any problem stops the request with a single error result. Only when all fields
 * pass are the normalized values copied onto a dynamic FusionService object, which is then
 * executed. The outcome is logged and returned to the caller as is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using NLog;
using System.Net.Http.Formatting;
using System.Reflection;

namespace FusionServices.Controllers
{
    /// <summary>
    /// PlanningEngineering API Controller
    /// </summary>
    public partial class PlanningEngineeringController : ApiController
    {

        #region MEMBERS

        /// <summary>
        /// NLog enabled log object.
        /// </summary>
        #endregion

        #region METHODS

        #region API Method(s)
        /// <summary>
        /// Search the Engineering/Planning system for projectNames that are like the submittedname, 
        /// could produce either Single result or a Multiple result.
        /// </summary>
        /// <param name="formData">formData in the form of Name value pairs.<see cref="System.Net.Http.Formatting.FormDataCollection"/></param>
        /// <returns><see cref="Result"/>Result</returns>
        [HttpPost]
        [Route("SearchProjectName")]
        public Result PostSearchProjectName(FormDataCollection formData)
        {
            // The service object is created before the authorization call. The later field
            // assignments rely on its dynamic members, which are bound only at runtime.
            dynamic fs = new FusionService("K1APII01", this.Request);
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());
            // The search type is not taken from the request; every call sends "N" as SCHTYP.
            String searchType = "N";
            // Errors are accumulated rather than returned one by one, so a caller with several bad
            // fields sees all of them in one response.
            List<String> userMessages = new List<String>();

            //[OPTIONAL] 
            //Default: "S"
            //Allowed: "M" 
            String searchKind = formData.Get("SearchKind") ?? "";
            // A missing field has already become "" through the ?? operator, so decoding and
            // trimming never see null.
            searchKind = System.Web.HttpUtility.UrlDecode(searchKind).Trim();
            if (String.IsNullOrWhiteSpace(searchKind))
            {
                searchKind = "S";
            }
            else
            {
                // Upper-casing lets "m" or "s" pass. Any other value is recorded as an error, and
                // checking continues with the remaining fields.
                searchKind = searchKind.ToUpper();
                if ("S" != searchKind && "M" != searchKind)
                {
                    userMessages.Add("SearchKind must be either M=Multiple, S=Single");
                }
            }


            //[REQUIRED]
            String projectName = formData.Get("ProjectName")?? "";
            projectName = System.Web.HttpUtility.UrlDecode(projectName).Trim();
            if (String.IsNullOrWhiteSpace(projectName))
            {
                userMessages.Add("ProjectName is required. ");
            }
            else
            {
                // The name is passed to Helpers.Truncate with a limit of 40 only when it is
                // non-blank. A blank name is reported as missing instead.
                projectName = Helpers.Truncate(projectName, 40);
            }
            

            //[OPTIONAL]
            //Be sure to fill out the yearstr to 4 places
            //using the difference between 4 and current size to assist a left fill of the current year.
            String yearStr = formData.Get("Year") ?? "";
            yearStr = System.Web.HttpUtility.UrlDecode(yearStr).Trim();
            String currentYear = DateTime.Now.Year.ToString();
            if (String.IsNullOrWhiteSpace(yearStr))
            {
                yearStr = currentYear;
            }
            else
            {
                // A short year borrows its leading digits from the current year. For example, in
                // 2025 the input "24" gives diff 2, so the value becomes "20" + "24" = "2024".
                // Padding happens before the numeric check, so "ab" becomes "20ab" and then fails
                // that check.
                if(yearStr.Length < 4)
                {
                    var diff = 4 - yearStr.Length;
                    yearStr = currentYear.Substring(0, diff) + yearStr;
                }
                if (!Global.IsNumeric(yearStr))
                {
                    userMessages.Add("yearVal is invalid.  Must be numeric.  Should be four digit year.");
                }
            }


            //[OPTIONAL]
            //0001 to 9999 maximum.
            String rows = formData.Get("Rows") ?? "0010";
            rows = System.Web.HttpUtility.UrlDecode(rows).Trim();
            if (String.IsNullOrWhiteSpace(rows))
            {
                rows = "0010";
            }
            else
            {
                 // A value is rejected if it is non-numeric or longer than four characters. The
                 // length is checked before padding, so "12345" fails here rather than being cut.
                 if (!Global.IsNumeric(rows) || rows.Length > 4)
                {
                    userMessages.Add("rows is invalid.  Must be 4 digit numeric");
                }
                 // Padding runs even after a validation error. This is harmless, because any
                 // recorded error returns at the check before the procedure call.
                 rows = Helpers.FillZero(rows, 4);
            }
            
            //[OPTIONAL]
            //000000000
            String applicationID = formData.Get("ApplicationID") ?? "000000000";
            applicationID = System.Web.HttpUtility.UrlDecode(applicationID).Trim();
            if (String.IsNullOrWhiteSpace(applicationID))
            {
                applicationID = "000000000";
            }
            else
            {
                // The same pattern is used with a nine-character limit. The default of nine zeros
                // is sent when no application is given.
                if (!Global.IsNumeric(applicationID) || applicationID.Length > 9)
                {
                    userMessages.Add("ApplicationID is invalid.  Must be 9 digit numeric");
                }
                applicationID = Helpers.FillZero(applicationID, 9);
            }

            //[OPTIONAL]
            //000000000
            String locationID = formData.Get("LocationID") ?? "000000000";
            locationID = System.Web.HttpUtility.UrlDecode(locationID).Trim();
            if (String.IsNullOrWhiteSpace(locationID))
            {
                locationID = "000000000";
            }
            else
            {
                // Location follows the application rule: numeric, at most nine characters, then
                // FillZero to width 9.
                if (!Global.IsNumeric(locationID) || locationID.Length > 9)
                {
                    userMessages.Add("LocationID is invalid.  Must be 9 digit numeric");
                }
                locationID = Helpers.FillZero(locationID, 9);
            }

            //[OPTIONAL]
            String pageNumber = formData.Get("PageNumber") ?? "00001";
            pageNumber = System.Web.HttpUtility.UrlDecode(pageNumber).Trim();
            if (String.IsNullOrWhiteSpace(pageNumber))
            {
                pageNumber = "00001";
            }
            else
            {
                // The page number is limited to five characters and padded to width 5. It defaults
                // to "00001" when absent or blank.
                if (!Global.IsNumeric(pageNumber) || pageNumber.Length > 5)
                {
                    userMessages.Add("PageNumber is invalid.  Max of 5 digits.");
                }
                pageNumber = Helpers.FillZero(pageNumber, 5);
            }

            
            
            //[OPTIONAL]
            //Default to K7 for Planning Engineering
            String AplicsType = formData.Get("APLICS") ?? "K7";
            AplicsType = System.Web.HttpUtility.UrlDecode(AplicsType).Trim();
            if (String.IsNullOrWhiteSpace(AplicsType))
            {
                AplicsType = "K7";
            }
            else
            {
                // Only the length is checked here, with no character-class test. The value is
                // upper-cased regardless.
                if (AplicsType.Length > 2)
                {
                    userMessages.Add("APLICS is invalid.  Max length is 2 char");
                }
                AplicsType = AplicsType.ToUpper();
            }


            //User Data Validation
            if (userMessages.Count > 0)
            {
                // All collected messages are joined with ", " under code "8888". Nothing is
                // assigned to or executed on the service object in this case.
                return FusionService.ErrorResult("8888", String.Join(", ", userMessages.ToArray()));
            }

            
            //Call the Stored Procedure
            fs.SCHTYP = searchType;
            fs.SCHKND = searchKind;
            fs.NAMEFL = projectName;
            fs.YEARAL = yearStr;
            fs.APLICS = AplicsType;
            fs.PAGNUM = pageNumber;
            fs.ROWSNU = rows;
            fs.LOCAID = locationID;
            fs.APPLID = applicationID;
            // MAXROW is fixed at "9999" for every call, while ROWSNU carries the caller's
            // requested row count.
            fs.MAXROW = "9999";

            // The result is typed dynamic, so converting it to the declared Result return type
            // happens at runtime, at the return on the last line.
            dynamic result = fs.Execute();

            //For debuggin & tracing
            Global.LogInfo(typeof(Global), classLogger, this.ControllerContext, result);

            return result;
        }

        #endregion


        #endregion
    }
}
