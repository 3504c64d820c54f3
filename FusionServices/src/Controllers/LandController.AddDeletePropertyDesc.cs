using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using System.Net.Http;
using System.Web.Http;
using FusionServices;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Dynamic;
using System.Web;

namespace FusionServices.Controllers
{
    public partial class LandController : ApiController
    {
        #region PostAddPropertyDesc

        /// <summary>
        /// Add a Land Property Description line
        /// </summary>
        /// <param name="formData"> 
        /// locationID (required) This parameter represents a Location Identifier and is a key field.
        /// year (optional) Supply the two or four digit year to which this book and page refers.
        /// legalDesc (required) A legal description of the Land.
        /// recordNumber (optional during Add)   This parameter represents a system generated identifier.
        /// </param>
        /// <returns>Result</returns>
        /// <remarks>
        /// Example:  n/a
        /// </remarks>
        [HttpPost]
        [Route("PostAddPropertyDesc")]
        public Result PostAddPropertyDesc(FormDataCollection formData)
        {
            // Add this Call to our Stats DB.
            dynamic fs = new FusionService("LMAPI070F", Request);


            // Attempt Authentication
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // All field checks run before anything is sent, so one response can list every problem
            // found, not just the first.
            List<string> errorList = new List<string>();


            #region locationID

            // A missing field becomes an empty string, so the decode and the blank check below
            // never see null.
            string locationID = formData.Get("locationID") ?? "";

            // Url Decode
            locationID = HttpUtility.UrlDecode(locationID);

            // The value is padded even after an error is recorded; that is harmless because the
            // error check returns before any padded value is sent.
            if (string.IsNullOrWhiteSpace(locationID))
            {
                errorList.Add("locationID is required.");
            }
            else
            {
                // Validate IsNumeric && Lengths 
                if (!Global.IsNumeric(locationID) || locationID.Length > 9)
                {
                    errorList.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                // Developer Added Logic
                locationID = Helpers.FillZero(locationID, 9);
            }

            #endregion


            #region year

            string year = formData.Get("year") ?? "";

            // Url Decode
            year = HttpUtility.UrlDecode(year);

            // A blank year is not an error. It becomes the current year when
            // IsPropertyYearRequired says so, and is otherwise sent empty.
            if (string.IsNullOrWhiteSpace(year))
            {
                if (IsPropertyYearRequired())
                {
                    // The "yyyy" format always yields four digits, which fits the 4-digit limit
                    // applied to supplied years.
                    year = DateTime.Now.ToString("yyyy");
                }
                else
                {
                    year = "";
                }
            }
            else
            {
                // The year is trimmed before the numeric and length checks, so surrounding spaces
                // do not make it fail.
                year = year.Trim();
                // Validate IsNumeric && Lengths 
                if (!Global.IsNumeric(year) || year.Length > 4)
                {
                    errorList.Add("year is invalid.  Max of 4 digits.");
                }
            }

            #endregion


            #region legalDesc

            string legalDesc = formData.Get("legalDesc") ?? "";

            // Url Decode
            legalDesc = HttpUtility.UrlDecode(legalDesc);

            // legalDesc is required when adding. The delete method treats it as optional.
            if (string.IsNullOrWhiteSpace(legalDesc))
            {
                errorList.Add("legalDesc required.");
            }
            else
            {
                legalDesc = legalDesc.Trim();
                // Text longer than 30 characters is cut to 30 without an error, and trimming first
                // keeps leading spaces from using up that room.
                legalDesc = Helpers.Truncate(legalDesc, 30);
            }

            #endregion


            #region recordNumber

            string recordNumber = formData.Get("recordNumber") ?? "";

            // Url Decode
            recordNumber = HttpUtility.UrlDecode(recordNumber);

            // A blank recordNumber is allowed on add and is sent as an empty string, not padded.
            if (string.IsNullOrWhiteSpace(recordNumber))
            {
                recordNumber = "";
            }
            else
            {
                // Validate IsNumeric && Lengths 
                if (!Global.IsNumeric(recordNumber) || recordNumber.Length > 9)
                {
                    errorList.Add("recordNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                // Developer Added Logic
                recordNumber = Helpers.FillZero(recordNumber, 9);
            }

            #endregion


            #region Error Check

            // Every validation failure shares code "8888", and the messages are joined with ", "
            // into one text.
            if (errorList.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errorList));
            }

            #endregion


            #region Add Land PropertyDesc

            // This transaction type marks the call as an add. The delete method sets the same
            // fields but sends "Z".
            fs.AT_AT_TRTYPE = "W";
            fs.AT_AT_LMLCID = locationID;
            fs.AT_AT_LMLGDS = legalDesc;
            fs.AT_AT_DBRRNX = recordNumber;
            fs.AT_AT_YEAR4 = year;            

            // The backend result is logged and returned unchanged, so backend failures reach the
            // caller in the same Result shape.
            dynamic ra = fs.Execute();

            // Log Message
            Global.LogInfo(typeof(Global), classLogger, this.ControllerContext, ra);

            // Finish
            return (ra);

            #endregion
        }



        #endregion


        #region PostDeletePropertyDesc

        /// <summary>
        /// Delete a Land Property Description line
        /// </summary>
        /// <param name="formData"> 
        /// locationID (required) This parameter represents a Location Identifier and is a key field.
        /// year (optional) Supply the two or four digit year to which this book and page refers.
        /// legalDesc (optional) A legal description of the Land.
        /// recordNumber (optional)   This parameter represents a system generated identifier.
        /// </param>
        /// <returns>Result</returns>
        /// <remarks>
        /// Example:  n/a
        /// </remarks>
        [HttpPost]
        [Route("PostDeletePropertyDesc")]
        public Result PostDeletePropertyDesc(FormDataCollection formData)
        {
            // Add this Call to our Stats DB.
            dynamic fs = new FusionService("LMAPI070F", Request);


            // Attempt Authentication
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Errors are collected in the same way as in the add method, so callers get every
            // field problem at once.
            List<string> errorList = new List<string>();


            #region locationID

            string locationID = formData.Get("locationID") ?? "";

            // Url Decode
            locationID = HttpUtility.UrlDecode(locationID);

            if (string.IsNullOrWhiteSpace(locationID))
            {
                errorList.Add("locationID is required.");
            }
            else
            {
                // Validate IsNumeric && Lengths 
                if (!Global.IsNumeric(locationID) || locationID.Length > 9)
                {
                    errorList.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                // Developer Added Logic
                locationID = Helpers.FillZero(locationID, 9);
            }

            #endregion


            #region year

            string year = formData.Get("year") ?? "";

            // Url Decode
            year = HttpUtility.UrlDecode(year);

            // The year defaulting is the same as in the add method, so both calls fill in the year
            // alike.
            if (string.IsNullOrWhiteSpace(year))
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
                // Validate IsNumeric && Lengths 
                if (!Global.IsNumeric(year) || year.Length > 4)
                {
                    errorList.Add("year is invalid.  Max of 4 digits.");
                }
            }

            #endregion


            #region legalDesc

            string legalDesc = formData.Get("legalDesc") ?? "";

            // Url Decode
            legalDesc = HttpUtility.UrlDecode(legalDesc);

            // Unlike the add method, a blank legalDesc is allowed here and is sent as an empty
            // string.
            if (string.IsNullOrWhiteSpace(legalDesc))
            {
                legalDesc = "";
            }
            else
            {
                legalDesc = legalDesc.Trim();
                // legalDesc is trimmed and cut to 30 characters, as in the add method, so the same
                // input produces the same value in both calls.
                legalDesc = Helpers.Truncate(legalDesc, 30);
            }

            #endregion


            #region recordNumber

            string recordNumber = formData.Get("recordNumber") ?? "";

            // Url Decode
            recordNumber = HttpUtility.UrlDecode(recordNumber);

            if (string.IsNullOrWhiteSpace(recordNumber))
            {
                recordNumber = "";
            }
            else
            {
                // Validate IsNumeric && Lengths 
                if (!Global.IsNumeric(recordNumber) || recordNumber.Length > 9)
                {
                    errorList.Add("recordNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                // Developer Added Logic
                recordNumber = Helpers.FillZero(recordNumber, 9);
            }

            #endregion


            #region Error Check

            // The delete request is sent only when no field failed, using the same "8888" error
            // code as the add method.
            if (errorList.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errorList));
            }

            #endregion


            #region Delete Land PropertyDesc

            // Only this transaction type differs from the add method. The field names and their
            // formatting are the same in both.
            fs.AT_AT_TRTYPE = "Z";
            fs.AT_AT_LMLCID = locationID;
            fs.AT_AT_LMLGDS = legalDesc;
            fs.AT_AT_DBRRNX = recordNumber;
            fs.AT_AT_YEAR4 = year;

            dynamic ra = fs.Execute();

            // Log Message
            Global.LogInfo(typeof(Global), classLogger, this.ControllerContext, ra);

            // Finish
            return (ra);

            #endregion
        }

        #endregion
    }
}
