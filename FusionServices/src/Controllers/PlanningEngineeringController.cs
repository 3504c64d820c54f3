/*
 * Handles a POST that searches planning and engineering projects. It reads each form field and
 * URL-decodes, trims and normalizes it, and collects every validation failure into one list so
 * that a single response reports them all. If any check fails, it returns an error result before
 * the backend is called. Otherwise it copies the normalized values onto a dynamic FusionService,
 * executes it, logs the result and returns that result unchanged. The parcel segments are the one
 * exception to this order: they are written to the service while being validated, and the early
 * error return keeps them from ever being executed.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;

namespace FusionServices.Controllers {
    [RoutePrefix("v{id:int}/Naviline/PlanningEngineering")]
    public partial class PlanningEngineeringController : ApiController {
        [HttpPost, Route("SearchProjects")]
        public Result PostSearchProjects(FormDataCollection formData) {
            // The service is typed dynamic, so every property assigned below is resolved only at
            // runtime; a misspelled field name compiles and fails only when the request runs.
            dynamic service = new FusionService("K1APII01", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
            
            // Each check below appends here instead of returning at once, so one bad request lists
            // all of its problems.
            List<string> errList = new List<string>();

            //=== CREATE THE INPUT
            string SearchType = formData.Get("SearchType") ?? "";
            SearchType = HttpUtility.UrlDecode(SearchType).Trim();
            if (string.IsNullOrWhiteSpace(SearchType)) {
                errList.Add("SearchType is required.");
            } else {
                // SearchType is uppercased so that the checks below against "A", "N", "D" and "L"
                // also match lowercase input. Its value is not checked against any fixed set.
                SearchType = SearchType.ToUpper();
            }
            
            string SearchKind = formData.Get("SearchKind") ?? "";
            SearchKind = HttpUtility.UrlDecode(SearchKind).Trim();
            if (string.IsNullOrWhiteSpace(SearchKind)) {
                // A missing or blank SearchKind becomes "S". Only a value given explicitly is
                // checked against S and M.
                SearchKind = "S";
            } else {
                SearchKind = SearchKind.ToUpper();
                if ("S" != SearchKind && "M" != SearchKind) {
                    errList.Add("SearchKind must be either M=Multiple, S=Single");
                }
            }

            string StreetName = formData.Get("StreetName") ?? "";
            StreetName = HttpUtility.UrlDecode(StreetName).Trim();
            if (string.IsNullOrWhiteSpace(StreetName)) {
                // StreetName is required only for SearchType "A". For other search types a blank
                // name is passed on as an empty string.
                if ("A" == SearchType) {
                    errList.Add("StreetName is required. ");
                }
            } else {
                StreetName = Helpers.Truncate(StreetName, 25);
            }

            string StreetNumber = formData.Get("StreetNumber") ?? "";
            StreetNumber = HttpUtility.UrlDecode(StreetNumber).Trim();
            if (string.IsNullOrWhiteSpace(StreetNumber)) {
                StreetNumber = "";
            } else {
                if (!Global.IsNumeric(StreetNumber) || StreetNumber.Length > 7) {
                    errList.Add("StreetNumber is invalid.  Must be numeric.  Max length is 7 digits.");
                }
                // An invalid value still goes through FillZero to width 7. The error return stops
                // that value from reaching the service.
                StreetNumber = Helpers.FillZero(StreetNumber, 7);
            }

            string StreetSuffix = formData.Get("StreetSuffix") ?? "";
            StreetSuffix = HttpUtility.UrlDecode(StreetSuffix).Trim();
            if (string.IsNullOrWhiteSpace(StreetSuffix)) {
                StreetSuffix = "";
            } else {
                if (StreetSuffix.Length > 4) {
                    errList.Add("StreetSuffix is invalid.  Max length is 4 char");
                }
                StreetSuffix = StreetSuffix.ToUpper();
            }

            string StreetDirection = formData.Get("StreetDirection") ?? "";
            StreetDirection = HttpUtility.UrlDecode(StreetDirection).Trim();
            if (string.IsNullOrWhiteSpace(StreetDirection)) {
                StreetDirection = "";
            } else {
                if (StreetDirection.Length > 2) {
                    errList.Add("StreetDirection is invalid.  Max length is 2 char");
                }
                StreetDirection = StreetDirection.ToUpper();
            }

            string ProjectName = formData.Get("ProjectName") ?? "";
            ProjectName = HttpUtility.UrlDecode(ProjectName).Trim();
            if (string.IsNullOrWhiteSpace(ProjectName)) {
                // ProjectName is required only for SearchType "N", and Description only for
                // SearchType "D".
                if ("N" == SearchType) {
                    errList.Add("ProjectName is required. ");
                }
            } else {
                ProjectName = Helpers.Truncate(ProjectName, 40);
            }

            string Description = formData.Get("Description") ?? "";
            Description = HttpUtility.UrlDecode(Description).Trim();
            if (string.IsNullOrWhiteSpace(Description)) {
                if ("D" == SearchType) {
                    errList.Add("Description is required. ");
                }
            } else {
                Description = Helpers.Truncate(Description, 50);
            }

            string yearVal = formData.Get("Year") ?? "";
            yearVal = HttpUtility.UrlDecode(yearVal).Trim();
            string cyear = DateTime.Now.Year.ToString();
            if (string.IsNullOrWhiteSpace(yearVal)) {
                // A blank year defaults to the current year only for the "N" and "D" searches. For
                // any other search type it stays empty.
                if ("N" == SearchType || "D" == SearchType) {
                    yearVal = cyear;
                }
            } else {
                if (yearVal.Length < 4) {
                    int missingDigits = 4 - yearVal.Length;
                    // A short year borrows its leading digits from the current year. In a year
                    // starting with "20", input "5" gets the first three digits prefixed, and
                    // input "05" becomes "20" + "05" = "2005". Longer input is left as it is and
                    // only tested for being numeric.
                    yearVal = cyear.Substring(0, missingDigits) + yearVal;
                }
                if (!Global.IsNumeric(yearVal)) {
                    errList.Add("yearVal is invalid.  Must be numeric.  Should be four digit year.");
                }
            }

            string parcel = formData.Get("parcel") ?? "";
            if (string.IsNullOrWhiteSpace(parcel)) {
                if ("L" == SearchType) {
                    errList.Add("parcel is required. ");
                }
            } else {
                // The parcel is split on '-', and segment i goes to LNDK0i (LNDK10 for i = 10).
                // Segments past the tenth are ignored. Blank segments leave their field unset, so
                // "1111-222--44" sets LNDK01, LNDK02 and LNDK04 only.
                string[] parcelParts = parcel.Split('-');
                for (int i = 1;i <= 10;i++) {
                    if (i > parcelParts.Length) break;

                    var val = parcelParts[i - 1]; 
                    if (!string.IsNullOrWhiteSpace(val)) {
                        if (!Global.IsNumeric(val) || val.Length > 6) {
                            errList.Add($"ParcelNo{i} invalid.  Must be numeric.  Max of 6 digits per section, separated by '-'.  Ex. 1111-222-333-44-5-66");
                            // An invalid segment is recorded as an error and cut to 6 characters
                            // before assignment. The error return still blocks the call.
                            val = Helpers.Truncate(val, 6);
                        }
                        switch (i) {
                            case 1: service.LNDK01 = val;
                                break;
                            case 2: service.LNDK02 = val;
                                break;
                            case 3: service.LNDK03 = val;
                                break;
                            case 4: service.LNDK04 = val;
                                break;
                            case 5: service.LNDK05 = val;
                                break;
                            case 6: service.LNDK06 = val;
                                break;
                            case 7: service.LNDK07 = val;
                                break;
                            case 8: service.LNDK08 = val;
                                break;
                            case 9: service.LNDK09 = val;
                                break;
                            case 10: service.LNDK10 = val;
                                break;
                        }

                    }
                }
            }

            // The "0010" default covers a missing field, and the blank check covers a field that
            // is present but empty. Either way Rows ends as four characters.
            string Rows = formData.Get("Rows") ?? "0010";
            Rows = HttpUtility.UrlDecode(Rows).Trim();
            if (string.IsNullOrWhiteSpace(Rows)) {
                Rows = "0010";
            } else {
                if (!Global.IsNumeric(Rows) || Rows.Length > 4) {
                    errList.Add("rows is invalid.  Must be 4 digit numeric");
                }
                Rows = Helpers.FillZero(Rows, 4);
            }

            // ApplicationID and LocationID default to nine zeros when absent or blank. Supplied
            // values must be numeric with at most 9 characters, and they go through FillZero to
            // width 9.
            string ApplicationID = formData.Get("ApplicationID") ?? "000000000";
            ApplicationID = HttpUtility.UrlDecode(ApplicationID).Trim();
            if (string.IsNullOrWhiteSpace(ApplicationID)) {
                ApplicationID = "000000000";
            } else {
                if (!Global.IsNumeric(ApplicationID) || ApplicationID.Length > 9) {
                    errList.Add("ApplicationID is invalid.  Must be 9 digit numeric");
                }
                ApplicationID = Helpers.FillZero(ApplicationID, 9);
            }

            string LocationID = formData.Get("LocationID") ?? "000000000";
            LocationID = HttpUtility.UrlDecode(LocationID).Trim();
            if (string.IsNullOrWhiteSpace(LocationID)) {
                LocationID = "000000000";
            } else {
                if (!Global.IsNumeric(LocationID) || LocationID.Length > 9) {
                    errList.Add("LocationID is invalid.  Must be 9 digit numeric");
                }
                LocationID = Helpers.FillZero(LocationID, 9);
            }

            // PageNumber defaults to "00001". A supplied value must be numeric with at most 5
            // characters and goes through FillZero to width 5.
            string PageNumber = formData.Get("PageNumber") ?? "00001";
            PageNumber = HttpUtility.UrlDecode(PageNumber).Trim();
            if (string.IsNullOrWhiteSpace(PageNumber)) {
                PageNumber = "00001";
            } else {
                if (!Global.IsNumeric(PageNumber) || PageNumber.Length > 5) {
                    errList.Add("PageNumber is invalid.  Max of 5 digits.");
                }
                PageNumber = Helpers.FillZero(PageNumber, 5);
            }

            string ROLLCS = formData.Get("ROLLCS") ?? "";
            ROLLCS = HttpUtility.UrlDecode(ROLLCS).Trim();
            // ROLLCS is optional and stays empty when blank. A supplied value is limited to 2
            // characters and uppercased.
            if (string.IsNullOrWhiteSpace(ROLLCS)) {
                ROLLCS = "";
            } else {
                if (ROLLCS.Length > 2) {
                    errList.Add("ROLLCS is invalid.  Max length is 2 char");
                }
                ROLLCS = ROLLCS.ToUpper();
            }

            // APLICS falls back to "K7" when it is missing or blank, and is otherwise limited to 2
            // characters and uppercased.
            string APLICS = formData.Get("APLICS") ?? "K7";
            APLICS = HttpUtility.UrlDecode(APLICS).Trim();
            if (string.IsNullOrWhiteSpace(APLICS)) {
                APLICS = "K7";
            } else {
                if (APLICS.Length > 2) {
                    errList.Add("APLICS is invalid.  Max length is 2 char");
                }
                APLICS = APLICS.ToUpper();
            }


            if (errList.Count > 0) {
                // All messages are joined with ", " into one error result under code "8888", and
                // the backend is not executed.
                return FusionService.ErrorResult("8888", string.Join(", ", errList.ToArray()));
            }

            // These assignments happen only after every check has passed, so the service receives
            // only normalized values.
            service.SCHTYP = SearchType;
            service.SCHKND = SearchKind;
            service.STRNAM = StreetName;
            service.STRNUM = StreetNumber;
            service.STRDIR = StreetDirection;
            service.STRSFX = StreetSuffix;
            service.YEARAL = yearVal;
            service.NAMEFL = ProjectName;
            service.DESCRI = Description;
            service.ROLLCS = ROLLCS;
            service.APLICS = APLICS;
            service.PAGNUM = PageNumber;
            service.ROWSNU = Rows;
            service.LOCAID = LocationID;
            service.APPLID = ApplicationID;
            // MAXROW is always sent as "9999", whatever the caller requested. After this the
            // service is executed, and its result is logged and returned as is.
            service.MAXROW = "9999";

            //=== CALL DB2
            var _result = service.Execute();

            
            //=== GENERATE LOGS           
            Global.LogInfo(classLogger, ControllerContext, _result);

            //=====  return overall results
            return _result;
        }

    }
}
