using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Net.Mail;
using System.Web.Http;
using System.Web.Http.Description;
using System.Reflection;
using IBM.Data.DB2.iSeries;
using Newtonsoft.Json.Linq;
using System.Net.Http.Formatting;
using System.Web;
using Newtonsoft.Json;

namespace FusionServices.Controllers
{
    /// <summary>
    /// This controller acts as a data layer to micro-transact against Navilne data store(DB2).
    /// </summary>
    public partial class OccupationalLicenseController : ApiController
    {

        #region "GetRenewChangeGR"

        /// <summary>
        /// Baseline gateway to obtain existing renewal information
        /// </summary>
        /// <param name="licenseYear">License year to search.  Some times CD will just provide 23 instead of 2023 so we have a check to automatically handle this scenario.  However,
        /// with 4 digits, the last 2 characters (2023 - '23') are pulled out and are always stored in the system as 2 characters.</param>
        /// <param name="licenseNumber">License number to search</param>
        /// <returns>JSON Returned</returns>
        /// <remarks>
        /// Refactor:  03/01/2017       Include 2 chars for year, include 8 chars for license number.
        /// </remarks>
        [HttpGet, Route("RenewChangeGR/{licenseYear}/{licenseNumber}")]
        public Result GetRenewChangeGR(string licenseYear, string licenseNumber)
        {
            dynamic db = new FusionService("K6APII09B", Request);
            // Authorization is checked before any input is read or validated.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            #region "Sanity Checks"

            var validationMessages = new List<string>();

            // This trim runs before decoding, so spaces that arrive URL-encoded stay in the value
            // after it is decoded.
            licenseYear = licenseYear.Trim();  //arrives as yearly_issued.  
            licenseYear = System.Web.HttpUtility.UrlDecode(licenseYear);
            if (string.IsNullOrWhiteSpace(licenseYear))
            {
                validationMessages.Add("licenseYear is required.");
            }
            else
            {
                if (licenseYear.Length == 4)
                {
                    // A four-character year keeps only its last two characters, so "2023" becomes
                    // "23". A three-character year is not shortened and fails the length check
                    // below.
                    licenseYear = licenseYear.Substring(licenseYear.Length - 2, 2);  //last 2 chars
                }

                if ((Global.IsNumeric(licenseYear) == false) || (licenseYear.Length > 2))
                {
                    validationMessages.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                // Padding also runs on input that already failed the check, but that value is
                // never sent because the error return comes first. For example, "7" becomes "07".
                licenseYear = Helpers.FillZero(licenseYear, 2);  //2 chars left 0 filled
            }

            licenseNumber = System.Web.HttpUtility.UrlDecode(licenseNumber);
            if (string.IsNullOrWhiteSpace(licenseNumber))
            {
                validationMessages.Add("licenseNumber is required.");
            }
            else
            {
                if ((Global.IsNumeric(licenseNumber) == false) || (licenseNumber.Length > 8))
                {
                    validationMessages.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }

                // For example, "1234" becomes "00001234". A number of exactly 8 digits passes
                // unchanged.
                licenseNumber = Helpers.FillZero(licenseNumber, 8);  //8 chars left 0 filled
            }

            if (validationMessages.Count > 0)
            {
                // Every failed check is joined into one comma-separated message under code "8888",
                // and the back-office call is skipped.
                return FusionService.ErrorResult("8888", string.Join(", ", validationMessages.ToArray()));
            }
            #endregion

            #region "Build parameters"
            db.AT_AT_LICYER = licenseYear;
            db.AT_AT_LICNO = licenseNumber;
            // Both endpoints send function code "X" with the same program name. A change to one
            // call should be mirrored in the other.
            db.AT_AT_FUNCTN = "X";
            #endregion

            var returned = db.Execute();

            // The result is logged with the controller context, then returned to the caller
            // unchanged, whether the call succeeded or failed.
            Global.LogInfo(classLogger, ControllerContext, returned);
            return returned;
        }

        #endregion


        /// <summary>
        /// Obtains renew/change info
        /// </summary>
        /// <param name="formData"></param>
        /// <returns></returns>
        /// <remarks>
        /// Future:  Went originally from GET to POST to reduce the user doing a refresh to perform the action twice.  If we need the action to be called second time, this will change to a GET request.
        /// </remarks>
        [HttpPost, Route("RenewInfoClear")]
        public Result PostRenewInfoClear([FromBody] FormDataCollection formData)
        {
            dynamic db = new FusionService("K6APII09B", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            #region "Sanity Checks"

            var validationMessages = new List<string>();

            // A missing form field becomes an empty string, so it is reported as "required"
            // instead of causing a null error.
            string licenseYear = formData.Get("licenseYear") ?? "";
            // Decoding comes before trimming here, so spaces that arrive URL-encoded are trimmed
            // as well.
            licenseYear = System.Web.HttpUtility.UrlDecode(licenseYear).Trim();
            if (string.IsNullOrWhiteSpace(licenseYear))
            {
                validationMessages.Add("licenseYear is required.");
            }
            else
            {
                if (licenseYear.Length == 4)
                {
                    licenseYear = licenseYear.Substring(licenseYear.Length - 2, 2);  //last 2 chars
                }

                if ((Global.IsNumeric(licenseYear) == false) || (licenseYear.Length > 2))
                {
                    validationMessages.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }

                licenseYear = Helpers.FillZero(licenseYear, 2);  //2 chars left 0 filled
            }

            string licenseNumber = formData.Get("licenseNumber") ?? "";
            licenseNumber = System.Web.HttpUtility.UrlDecode(licenseNumber);
            if (string.IsNullOrWhiteSpace(licenseNumber))
            {
                validationMessages.Add("licenseNumber is required.");
            }
            else
            {
                if ((Global.IsNumeric(licenseNumber) == false) || (licenseNumber.Length > 8))
                {
                    validationMessages.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }

                licenseNumber = Helpers.FillZero(licenseNumber, 8);  //8 chars left 0 filled
            }

            if (validationMessages.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", validationMessages.ToArray()));
            }
            #endregion

            #region "Build parameters"
            db.AT_AT_LICYER = licenseYear;
            // The year and number are already trimmed or padded to 2 and 8 characters at this
            // point.
            db.AT_AT_LICNO = licenseNumber;           
            db.AT_AT_FUNCTN = "X";
            #endregion

            var returned = db.Execute();

            Global.LogInfo(classLogger, ControllerContext, returned);
            return returned;
        }
    }
}
