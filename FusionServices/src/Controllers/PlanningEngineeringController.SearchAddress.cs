/*
 * Handles a POST that searches addresses by street name, optionally narrowed by number, suffix and
 * direction, and returns one page of results. Each form field is read, URL-decoded, trimmed, then
 * either given a default or checked and normalised, and every problem is collected into one list
 * rather than stopping at the first. Only when that list is empty are the values copied onto the
 * dynamic service object and Execute is called. The returned result is logged and passed back
 * unchanged.
 */
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using System.Web.Http.ModelBinding;
using System.Reflection;

namespace FusionServices.Controllers
{
    public partial class PlanningEngineeringController : ApiController
    {
        #region Search Address

        #region ------ SearchAddress -------
        /// <summary>
        /// This performs a partial search.  You only need the street name, but if other fields are available then
        /// you can pass them in narrow the search.  The amount of data returned to the end user may be a lot, so
        /// this supports paging.
        /// </summary>
        /// <param name="SearchKind">M=Multiple, S=single</param>
        /// <param name="StreetName">Street Name</param>
        /// <param name="StreetNumber">Street Number</param>
        /// <param name="StreetSuffix">Street Suffix</param>
        /// <param name="StreetDirection">Street Direction</param>
        /// <param name="Rows">Rows</param>
        /// <param name="ApplicationID">Application ID</param>
        /// <param name="LocationID">Location ID</param>
        /// <param name="PageNumber">Page Number</param>
        /// <param name="APLICS">APLICS</param>
        /// <returns>Result</returns>
        [HttpPost]
        [Route("SearchAddress")]
        public Result PostSearchAddress(FormDataCollection formData)
        {
            // The service object is dynamic, so every property assigned on it below is bound at
            // runtime, and a misspelled name fails only when the request runs.
            dynamic clientLibrary = new FusionService("K1APII01", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            string searchType                     = "A";      //  Y      SZZ_1    NVARCHAR     1 0                Search type

            // All checks add to this list, so a caller with several bad fields gets every message
            // in one response.
            List<string> validationErrors = new List<string>();
            string SearchKind                    = formData.Get("SearchKind") ?? "";
            SearchKind = HttpUtility.UrlDecode(SearchKind).Trim();
            // An absent or blank SearchKind becomes "S". Any other value is uppercased first, so
            // "m" is accepted as "M".
            if (string.IsNullOrWhiteSpace(SearchKind))
            {
                SearchKind = "S";
            }
            else
            {
                SearchKind = SearchKind.ToUpper();
                if ("S" != SearchKind && "M" != SearchKind)
                {
                    validationErrors.Add("SearchKind must be either M=Multiple, S=Single");
                }
            }

            string StreetName                    = formData.Get("StreetName") ?? "";                 // Y      SZZ_A    NVARCHAR    25    0    Street Name
            StreetName = HttpUtility.UrlDecode(StreetName).Trim();
            // StreetName is the only required field. An over-long name is cut to 25 characters
            // rather than rejected.
            if (string.IsNullOrWhiteSpace(StreetName))
            {
                validationErrors.Add("StreetName is required. ");
            }
            else
            {
                StreetName = Helpers.Truncate(StreetName, 25);
            }

            string StreetNumber                  = formData.Get("StreetNumber") ?? "";               //        SZZ_8    NVARCHAR     7 0                Street Number
            StreetNumber = HttpUtility.UrlDecode(StreetNumber).Trim();
            // The optional street parts (number, suffix, direction) become an empty string when
            // blank, so they are never padded or checked.
            if (string.IsNullOrWhiteSpace(StreetNumber))
            {
                StreetNumber = "";
            }
            else
            {
                // The length check runs on the trimmed input before padding. For example, "123"
                // passes and is then filled to width 7, while "12345678" fails.
                if (!Global.IsNumeric(StreetNumber) || StreetNumber.Length > 7)
                {
                    validationErrors.Add("StreetNumber is invalid.  Must be numeric.  Max length is 7 digits.");
                }
                // This call runs even after a failed check, but any failure returns before the
                // value is used.
                StreetNumber = Helpers.FillZero(StreetNumber, 7);
            }

            string StreetSuffix                  = formData.Get("StreetSuffix") ?? "";               //        SZZ_B    NVARCHAR     4 0                Street Suffix
            StreetSuffix = HttpUtility.UrlDecode(StreetSuffix).Trim();
            if (string.IsNullOrWhiteSpace(StreetSuffix))
            {
                StreetSuffix = "";
            }
            else
            {
                if (StreetSuffix.Length > 4)
                {
                    validationErrors.Add("StreetSuffix is invalid.  Max length is 4 char");
                }
                StreetSuffix = StreetSuffix.ToUpper();
            }

            string StreetDirection               = formData.Get("StreetDirection") ?? "";            //        SZZ_9    NVARCHAR     2 0                Street Direction
            StreetDirection = HttpUtility.UrlDecode(StreetDirection).Trim();
            if (string.IsNullOrWhiteSpace(StreetDirection))
            {
                StreetDirection = "";
            }
            else
            {
                if (StreetDirection.Length > 2)
                {
                    validationErrors.Add("StreetDirection is invalid.  Max length is 2 char");
                }
                StreetDirection = StreetDirection.ToUpper();
            }

            // An absent Rows and a blank Rows both end up as "0010". A supplied value such as "25"
            // must be numeric and at most 4 characters, and is then filled to width 4.
            string Rows                          = formData.Get("Rows") ?? "0010";
            Rows = HttpUtility.UrlDecode(Rows).Trim();
            if (string.IsNullOrWhiteSpace(Rows))
            {
                Rows = "0010";
            }
            else
            {
                if (!Global.IsNumeric(Rows) || Rows.Length > 4)
                {
                    validationErrors.Add("rows is invalid.  Must be 4 digit numeric");
                }
                Rows = Helpers.FillZero(Rows, 4);
            }

            // The default is already 9 characters wide, so it needs no filling. The same holds for
            // the LocationID, PageNumber and APLICS defaults below.
            string ApplicationID                 = formData.Get("ApplicationID") ?? ("000000000");   //        SZZ_1    BIGINT       9 0                Application
            ApplicationID = HttpUtility.UrlDecode(ApplicationID).Trim();
            if (string.IsNullOrWhiteSpace(ApplicationID))
            {
                ApplicationID = "000000000";
            }
            else
            {
                if (!Global.IsNumeric(ApplicationID) || ApplicationID.Length > 9)
                {
                    validationErrors.Add("ApplicationID is invalid.  Must be 9 digit numeric");
                }
                ApplicationID = Helpers.FillZero(ApplicationID, 9);
            }

            string LocationID                    = formData.Get("LocationID") ?? ("000000000");      //        SZZ_1    BIGINT       9 0                Location
            LocationID = HttpUtility.UrlDecode(LocationID).Trim();
            if (string.IsNullOrWhiteSpace(LocationID))
            {
                LocationID = "000000000";
            }
            else
            {
                if (!Global.IsNumeric(LocationID) || LocationID.Length > 9)
                {
                    validationErrors.Add("LocationID is invalid.  Must be 9 digit numeric");
                }
                LocationID = Helpers.FillZero(LocationID, 9);
            }

            // PageNumber allows up to 5 digits and defaults to "00001" when absent or blank.
            string PageNumber                    = formData.Get("PageNumber") ?? ("00001");
            PageNumber = HttpUtility.UrlDecode(PageNumber).Trim();
            if (string.IsNullOrWhiteSpace(PageNumber))
            {
                PageNumber = "00001";
            }
            else
            {
                if (!Global.IsNumeric(PageNumber) || PageNumber.Length > 5)
                {
                    validationErrors.Add("PageNumber is invalid.  Max of 5 digits.");
                }
                PageNumber = Helpers.FillZero(PageNumber, 5);
            }

            string APLICS                       = formData.Get("APLICS") ?? ("K7");                //        ZZ_F     NVARCHAR     2 0                APLICS       
            APLICS = HttpUtility.UrlDecode(APLICS).Trim();
            if (string.IsNullOrWhiteSpace(APLICS))
            {
                APLICS = "K7";
            }
            else
            {
                // APLICS is only length-checked and uppercased. There is no numeric test, unlike
                // the ID and paging fields.
                if (APLICS.Length > 2)
                {
                    validationErrors.Add("APLICS is invalid.  Max length is 2 char");
                }
                APLICS = APLICS.ToUpper();
            }

            // Returning here, before any property is set, means Execute never runs on invalid
            // input. The messages are joined with ", " under error code "8888".
            if (validationErrors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", validationErrors.ToArray()));
            }

            // searchType is fixed above and is not taken from the form.
            clientLibrary.SCHTYP = searchType;
            clientLibrary.SCHKND = SearchKind;
            clientLibrary.STRNAM = StreetName;
            clientLibrary.STRNUM = StreetNumber;
            clientLibrary.STRDIR = StreetDirection;
            clientLibrary.STRSFX = StreetSuffix;
            clientLibrary.APLICS = APLICS;
            clientLibrary.PAGNUM = PageNumber;
            clientLibrary.ROWSNU = Rows;
            clientLibrary.LOCAID = LocationID;
            clientLibrary.APPLID = ApplicationID;
            // MAXROW is always "9999", whatever Rows the caller asked for.
            clientLibrary.MAXROW = "9999";

            var result = clientLibrary.Execute();

            // The result is logged before it is returned, whatever its content.
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }
        #endregion

        #endregion
    }
}
