/*
 * Two POST endpoints that edit one legal-description record for a location by running the
 * LMAPI070F program through a dynamic FusionService. Each one checks the request hash and reads
 * locationID, year, legalDesc and recordNumber from the form. Every field error is gathered into a
 * single "8888" error result. When the fields pass, the key fields are set on the service and a
 * "C" transaction runs first. Only when that returns ErrorCode "0" does the method run its change:
 * "U" followed by another "C" for an update, or "D" for a delete. The last kept result is logged
 * and returned.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class LandController : ApiController
    {
        #region UpdatePropertyDesc
        /// <summary>
        /// Update the Legal Description
        /// </summary>
        /// <param name="formData">formData.Get("locationID")
        /// formData.Get("year")
        /// formData.Get("legalDesc")
        /// formData.Get("recordNumber")</param>
        /// <remarks>
        /// Sample Request:
        /// 
        /// POST Update the Legal Description
        ///     ../v1/Naviline/Land/PostUpdatePropertyDesc
        ///     Header:
        ///         Authorization: INSERT_HASH_HERE
        ///         Accept: application/json
        ///     Body:
        ///         locationID - Location ID
        ///         year - year
        ///         legalDesc - new Legal Description
        ///         recordNumber - Property Description Record Number
        /// </remarks>
        [HttpPost,Route("PostUpdatePropertyDesc")]
        public Result PostUpdatePropertyDesc(FormDataCollection formData)
        {
            // fusionService is dynamic, so the AT_AT_ assignments below are resolved at run time.
            // One instance is reused for every Execute in this method, so fields set before the
            // first call are still in place for the later calls.
            dynamic fusionService = new FusionService("LMAPI070F", this.Request);

            #region VALIDATION
            // Validates API's hash.
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());

            // Errors are collected rather than returned one at a time, so a caller sees every bad
            // field in one response.
            List<string> listErrors = new List<string>();

            #region locationID
            // A missing field becomes "" before decoding, so UrlDecode and the whitespace check
            // never get null.
            var locationID = formData.Get("locationID") ?? "";
            locationID = HttpUtility.UrlDecode(locationID);
            if (String.IsNullOrWhiteSpace(locationID))
            {
                listErrors.Add("locationID is required.");
            }
            else
            {
                if (!locationID.IsNumeric() || locationID.Length > 9)
                {
                    listErrors.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                // FillZero(9) runs even when the value failed the check above. Nothing breaks,
                // because any error returns before the value is used.
                locationID = locationID.FillZero(9);
            }
            #endregion

            #region year
            var year = formData.Get("year") ?? "";
            year = HttpUtility.UrlDecode(year);
            if (String.IsNullOrWhiteSpace(year))
            {
                // A blank year falls back to the current four-digit year only when
                // IsPropertyYearRequired() is true. Otherwise an empty year is sent on.
                if (IsPropertyYearRequired())
                {
                    year = DateTime.Now.ToString("yyyy");
                }
                else
                {
                    year = "";
                }
            }
            else
            {
                year = year.Trim();
                // Only digits and length are checked, and year is not padded. For example, "12"
                // passes unchanged, while "20245" fails for having 5 digits.
                if (!year.IsNumeric() || year.Length > 4)
                {
                    listErrors.Add("year is invalid.  Max of 4 digits.");
                }
            }
            #endregion

            #region legalDesc
            var legalDesc = formData.Get("legalDesc") ?? "";
            legalDesc = HttpUtility.UrlDecode(legalDesc);
            // A blank or whitespace-only description becomes "" and is not an error, so an update
            // can clear the description.
            if (String.IsNullOrWhiteSpace(legalDesc))
            {
                legalDesc = "";
            }
            else
            {
                // The value is trimmed before Truncate(30), so leading or trailing spaces do not
                // use up the 30-character allowance.
                legalDesc = legalDesc.Trim();
                legalDesc = legalDesc.Truncate(30);
            }
            #endregion

            #region recordNumber
            var recordNumber = formData.Get("recordNumber") ?? "";
            recordNumber = HttpUtility.UrlDecode(recordNumber);
            if (String.IsNullOrWhiteSpace(recordNumber))
            {
                listErrors.Add("recordNumber is required.");
            }
            else
            {
                if (!recordNumber.IsNumeric() || recordNumber.Length > 9)
                {
                    listErrors.Add("recordNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                recordNumber = recordNumber.FillZero(9);
            }
            #endregion

            if (listErrors.Count > 0)
            {
                // All messages go out in one result with code "8888", joined by ", ", for example
                // "locationID is required., recordNumber is required.".
                return FusionService.ErrorResult("8888", String.Join(", ", listErrors.ToArray()));
            }
            #endregion

            fusionService.AT_AT_LMLCID = locationID;

            fusionService.AT_AT_DBRRNX = recordNumber;

            fusionService.AT_AT_YEAR4 = year;

            Result result = null;

            // The first call carries only the key fields set above. Its ErrorCode decides whether
            // the change is attempted at all.
            fusionService.AT_AT_TRTYPE = "C";
            result = fusionService.Execute();

            // ErrorCode is trimmed before it is compared with "0". For any other value, the caller
            // gets this first call's result and no update is run.
            string errorCode = result.OutputParms["ErrorCode"].ToString().Trim();
            if ("0" == errorCode)
            {
                fusionService.AT_AT_TRTYPE = "U";

                // The new description is set only after the first "C" call, so that call never
                // carries the submitted text.
                fusionService.AT_AT_LMLGDS = legalDesc;
                result = fusionService.Execute();

                // The result of this second "C" call is not assigned, so the caller receives the
                // result of the "U" call, not this one.
                fusionService.AT_AT_TRTYPE = "C";
                fusionService.Execute();
            }

            // The logged and returned result is whichever Execute result was kept last.
            Global.LogInfo(classLogger, this.ControllerContext, result);
            return result;
        }
        #endregion

        #region PostDeletePropertyDescRow
        /// <summary>
        /// Delete property description record
        /// </summary>
        /// <param name="formData">formData.Get("locationID")
        /// formData.Get("year")
        /// formData.Get("legalDesc")
        /// formData.Get("recordNumber")</param>
        /// <remarks>
        /// Sample Request:
        /// 
        /// POST Delete property description record
        ///     ../v1/Naviline/Land/PostDeletePropertyDescRow
        ///     Header:
        ///         Authorization: INSERT_HASH_HERE
        ///         Accept: application/json
        ///     Body:
        ///         locationID - Location ID
        ///         year - year
        ///         legalDesc - Legal Description
        ///         recordNumber - Property Description Record Number
        /// </remarks>
        [HttpPost,Route("PostDeletePropertyDescRow")]
        public Result PostDeletePropertyDescRow(FormDataCollection formData)
        {
            // This method follows the same validation and the same opening "C" call as
            // PostUpdatePropertyDesc. Only the transaction run after a zero ErrorCode differs.
            dynamic fusionService = new FusionService("LMAPI070F", this.Request);

            #region VALIDATION
            // Validates API's hash.
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());

            List<string> listErrors = new List<string>();

            #region locationID
            var locationID = formData.Get("locationID") ?? "";
            locationID = HttpUtility.UrlDecode(locationID);
            if (String.IsNullOrWhiteSpace(locationID))
            {
                listErrors.Add("locationID is required.");
            }
            else
            {
                if (!locationID.IsNumeric() || locationID.Length > 9)
                {
                    listErrors.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                locationID = locationID.FillZero(9);
            }
            #endregion

            #region year
            var year = formData.Get("year") ?? "";
            year = HttpUtility.UrlDecode(year);
            if (String.IsNullOrWhiteSpace(year))
            {
                if (IsPropertyYearRequired())
                {
                    year = DateTime.Now.ToString("yyyy");
                }
                else
                {
                    year = "";
                }
            }
            else
            {
                year = year.Trim();
                if (!year.IsNumeric() || year.Length > 4)
                {
                    listErrors.Add("year is invalid.  Max of 4 digits.");
                }
            }
            #endregion

            #region legalDesc
            // legalDesc gets the same cleanup here and is sent with the delete, but a blank value
            // is still allowed.
            var legalDesc = formData.Get("legalDesc") ?? "";
            legalDesc = HttpUtility.UrlDecode(legalDesc);
            if (String.IsNullOrWhiteSpace(legalDesc))
            {
                legalDesc = "";
            }
            else
            {
                legalDesc = legalDesc.Trim();
                legalDesc = legalDesc.Truncate(30);
            }
            #endregion

            #region recordNumber
            var recordNumber = formData.Get("recordNumber") ?? "";
            recordNumber = HttpUtility.UrlDecode(recordNumber);
            if (String.IsNullOrWhiteSpace(recordNumber))
            {
                listErrors.Add("recordNumber is required.");
            }
            else
            {
                if (!recordNumber.IsNumeric() || recordNumber.Length > 9)
                {
                    listErrors.Add("recordNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                recordNumber = recordNumber.FillZero(9);
            }
            #endregion

            if (listErrors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", listErrors.ToArray()));
            }
            #endregion

            fusionService.AT_AT_LMLCID = locationID;

            fusionService.AT_AT_DBRRNX = recordNumber;

            fusionService.AT_AT_YEAR4 = year;

            Result result = null;

            fusionService.AT_AT_TRTYPE = "C";
            result = fusionService.Execute();

            // The delete runs only when the first call's trimmed ErrorCode is "0". Otherwise the
            // caller gets the first call's result.
            string errorCode = result.OutputParms["ErrorCode"].ToString().Trim();
            if ("0" == errorCode)
            {
                // There is no follow-up "C" call after the delete, so the "D" call's result is the
                // one returned.
                fusionService.AT_AT_TRTYPE = "D";

                fusionService.AT_AT_LMLGDS = legalDesc;
                result = fusionService.Execute();
            }

            // The result is logged before it is returned, both on success and when the first
            // call's error result is passed back.
            Global.LogInfo(classLogger, this.ControllerContext, result);
            return result;
        }
        #endregion
    }
}
