using IBM.Data.DB2.iSeries;
using NLog;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Dynamic;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers {
    /// <summary>
    /// Restful Services for Naviline Occupational License.  Each service runs a Fusion program and returns its result.
    /// 
    ///  Base URL   -  http://localhost/v1/Naviline/OccupationalLicense
    ///  Example    -  http://localhost/v1/Naviline/OccupationalLicense/CityStateZip/30062
    ///  
    /// </summary>
    public partial class OccupationalLicenseController : ApiController {

        /// <summary>
        /// GetCityStateZip
        /// 
        /// Runs Fusion program LMAPII09
        /// 
        /// Usage:  GET  -  v1/Naviline/OccupationalLicense/CityStateZip/30062
        /// 
        /// </summary>
        /// <param name="zipCode"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("CityStateZip/{zipCode}")]
        public Result GetCityStateZip(string zipCode) {
            // The program name picks the Fusion program; Authorize runs before any input is read,
            // so unauthorized callers never reach validation.
            dynamic fs = new FusionService("LMAPII09", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            List<string> errors = new List<string>();
            string wkZipCode = zipCode;
            // Route values can arrive still encoded, so decode before trimming and measuring
            // length.
            wkZipCode = HttpUtility.UrlDecode(wkZipCode).Trim();
            if (String.IsNullOrWhiteSpace(wkZipCode)) {
                errors.Add("zipCode is required. ");
            } else {
                // The 9 char limit allows ZIP+4 without a hyphen, e.g. "300621234".
                if (wkZipCode.Length > 9) {
                    errors.Add("zipCode is invalid.  Max length is 9 char.");
                }
                wkZipCode = wkZipCode.ToUpper();
            }

            if (errors.Count > 0) {
                // Error code 8888 is shared by every validation failure in this controller.
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            fs.AT_AT_ZIP = wkZipCode;
            dynamic queryResults = fs.Execute();

            // Only results from Execute are logged; validation failures return before logging.
            Global.LogInfo(classLogger, ControllerContext, queryResults);

            return queryResults;
        }

        /// <summary>
        /// GetLicenseReview
        /// 
        /// Runs Fusion program OLAPII15
        /// 
        /// Usage:  GET  -  v1/Naviline/OccupationalLicense/LicenseReview/533
        /// 
        /// </summary>
        /// <param name="inspectionNumber"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("LicenseReview/{inspectionNumber}")]
        public Result GetLicenseReview(string inspectionNumber) {
            dynamic fs = new FusionService("OLAPII15", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            List<string> errors = new List<string>();
            string wkInspectionNumber = inspectionNumber;
            wkInspectionNumber = HttpUtility.UrlDecode(wkInspectionNumber).Trim();
            if (String.IsNullOrWhiteSpace(wkInspectionNumber)) {
                errors.Add("inspectionNumber is required. ");
            } else {
                if (!Global.IsNumeric(wkInspectionNumber) || wkInspectionNumber.Length > 9) {
                    errors.Add("inspectionNumber is invalid.  Max length is 9 digits.");
                }
                // Runs even when the value failed validation; harmless because the error result
                // returns before the value is used. A 1 to 9 digit value becomes exactly 9 chars.
                wkInspectionNumber = Helpers.FillZero(wkInspectionNumber, 9);    //  string must be 9 char
            }

            if (errors.Count > 0) {
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            fs.AT_AT_INSNBR = wkInspectionNumber;
            dynamic queryResults = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, queryResults);

            return queryResults;
        }

        /// <summary>
        /// GetLicenseReviewResults
        /// 
        /// Runs Fusion program OLAPII16
        /// 
        /// Usage:  GET  -  v1/Naviline/OccupationalLicense/LicenseReviewResults/156/A/comment
        ///          -  loads results of license review
        /// 
        /// </summary>
        /// <param name="inspectionNumber"></param>
        /// <param name="appCode"></param>
        /// <param name="comments"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("LicenseReviewResults/{inspectionNumber}/{appCode}/{comments}")]
        public Result GetLicenseReviewResults(string inspectionNumber, string appCode, string comments) {
            dynamic fs = new FusionService("OLAPII16", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            //  Result date is the current date
            DateTime now = DateTime.Now;
            // The date is formatted as MMddyy, the same layout PostLicenseReviewComments accepts
            // for reviewDate. Changing the format string changes the date Fusion stores.
            string mmddyy = now.ToString("MMddyy");

            // Unlike the other endpoints, these route values get no length or numeric check; the
            // inspection number is trimmed and zero filled to 9 chars, so "156" matches the other paths.
            fs.AT_AT_INSNBR = Helpers.FillZero(HttpUtility.UrlDecode(inspectionNumber).Trim(), 9);    //  string must be 9 char
            fs.AT_AT_RSLDAT = mmddyy;
            fs.AT_AT_APPCOD = HttpUtility.UrlDecode(appCode);
            fs.AT_AT_COMMNT = HttpUtility.UrlDecode(comments);
            dynamic queryResults = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, queryResults);

            return queryResults;
        }

        /// <summary>
        /// PostLicenseReviewComments
        /// 
        /// POST  -  v1/Naviline/OccupationalLicense/LicenseReviewComments
        /// 
        /// </summary>
        /// <param name="formData">
        ///  Post keys: 
        ///  inspectionNumber = 9999999
        ///  reviewDate = 070219  -  MMddyy
        ///  appCode = A for approved, D for deny
        ///  comment = "arbitrary comment"
        /// </param>
        /// <returns></returns>
        [HttpPost]
        [Route("LicenseReviewComments")]
        public Result PostLicenseReviewComments([FromBody] FormDataCollection formData) {
            dynamic fs = new FusionService("OLAPII16", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            List<string> errors = new List<string>();
            string wkInspNbr = formData.Get("inspectionNumber") ?? "";     //  key = inspectionNumber
            wkInspNbr = HttpUtility.UrlDecode(wkInspNbr).Trim();
            if (String.IsNullOrWhiteSpace(wkInspNbr)) {
                errors.Add("inspectionNumber is required.");
            } else {
                if (!Global.IsNumeric(wkInspNbr) || wkInspNbr.Length > 9) {
                    errors.Add("inspectionNumber is invalid.  Max of 9 digits");
                }
                // Same zero fill as GetLicenseReview, so the GET and POST paths send the
                // inspection number in the same 9 char form.
                wkInspNbr = Helpers.FillZero(wkInspNbr, 9);    //  string must be 9 char
            }
            string wkReviewDate = formData.Get("reviewDate") ?? "";
            wkReviewDate = HttpUtility.UrlDecode(wkReviewDate).Trim();
            // A missing or blank reviewDate defaults to today in MMddyy rather than raising an
            // error, so only inspectionNumber is required.
            if (String.IsNullOrWhiteSpace(wkReviewDate)) {
                DateTime now = DateTime.Now;
                wkReviewDate = now.ToString("MMddyy");
            } else {
                // Length over 6 is rejected alongside the format check, so a value is accepted
                // only if IsValidMMddyy passes and it is at most 6 chars.
                if (!Global.IsValidMMddyy(wkReviewDate) || wkReviewDate.Length > 6) {
                    errors.Add("reviewDate is invalid.  Must be date in format: MMddyy");
                }
            }
            string wkAppCode = formData.Get("appCode") ?? "";
            wkAppCode = HttpUtility.UrlDecode(wkAppCode).Trim();
            if (String.IsNullOrWhiteSpace(wkAppCode)) {
                // Blank appCode is sent as an empty string, not null, so Fusion always receives
                // the field.
                wkAppCode = "";
            } else {
                if (wkAppCode.Length > 1) {
                    errors.Add("appCode is invalid.  Max of 1 char");
                }
                // Upper-cased after the length check, so "a" is sent as "A"; any single char
                // passes, not only A or D.
                wkAppCode = wkAppCode.ToUpper();
            }
            string wkComment = formData.Get("comment") ?? "";    //  key = comment
            wkComment = HttpUtility.UrlDecode(wkComment).Trim();
            if (String.IsNullOrWhiteSpace(wkComment)) {
                wkComment = "";
            } else {
                // Long comments are cut to 6000 chars instead of rejected, so a comment never
                // fails validation.
                wkComment = Helpers.Truncate(wkComment, 6000);   //  max 6000 chars
            }

            // All errors are collected first so one response reports every bad field, joined with
            // ", ".
            if (errors.Count > 0) {
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            fs.AT_AT_INSNBR = wkInspNbr;
            fs.AT_AT_RSLDAT = wkReviewDate;
            fs.AT_AT_APPCOD = wkAppCode;
            fs.AT_AT_COMMNT = wkComment;
            dynamic queryResults = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, queryResults);

            return queryResults;
        }

    }
}
