using System;
using System.Web.Http;
using System.Reflection;
using System.Collections.Generic;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {
        /// <summary>
        /// RenewAll - Occ_Lic_Renew_Calc program uses three different LICENSE fields to store up to 21 calwulation codes.
        /// This function takes those custom fields and compes them into one line (x221 data object).
        /// </summary>
        /// <param name="licenseYear"></param>
        /// <param name="licenseNumber"></param>
        /// <response code="200">OK. -  Custom calcualtion codes are in the data.RESPONSE_XML object of the return object.</response>
        /// <response code="401">Unauthorized. User or Password incorrect</response>
        /// <response code="500">Internal Server Error. Invalid JSON, Invalid parameters, Missing parameters or any kind of unhandled error. Check the status message.</response>
        [Route("CustomCalcCodes/{licenseYear}/{licenseNumber}")]
        [HttpGet]
        public Result GetCustomCalcCodes(string licenseYear, string licenseNumber)
        {
            dynamic callingObj = new FusionService("K6APII20", Request);
            // Authorize runs after the FusionService is built but before any field is set or
            // Execute is called.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // These values are only URL-decoded, with no trimming, padding or validation, unlike
            // GetCustomCalcFields.
            callingObj.LIC_YR = System.Web.HttpUtility.UrlDecode(licenseYear);
            callingObj.LIC_NBR = System.Web.HttpUtility.UrlDecode(licenseNumber);

            dynamic result = callingObj.Execute();
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }

        /// <summary>
        /// RenewFiles - Occ_Lic_Renew_Calc program uses fields on the x221 table (LICENSE) and FUSPLIB.PADLY file to calculation the renewal amount.
        /// Those LICENSE fields are moved into the FEE object of a CashReceipt.
        /// This function returns the FEE object with the LICENSE fields serialized into the FEE object.  
        /// Calling object will need to de-serialize the xml field to get the LICENSE fields.
        /// </summary>
        /// <param name="licenseYear">Required: 2Char length. MAX.</param>
        /// <param name="licenseNumber">Required:8 Char length</param>
        /// <param name="licenseClass">Required:7 Char length. MAX.  Can be multiple spaces/empty space, but parameter cannot be left off URI.</param>
        /// <response code="200">OK. Custom calculation fields serialzied into the .RESPONSE_CODE (FEE object) string.</response>
        /// <response code="401">Unauthorized. User or Password incorrect</response>
        /// <response code="500">Internal Server Error. Invalid JSON, Invalid parameters, Missing parameters or any kind of unhandled error. Check the status message.</response>
        [Route("CustomCalcFields/{licenseYear}/{licenseNumber}/{licenseClass}")]
        [HttpGet]
        public Result GetCustomCalcFields(string licenseYear, string licenseNumber, string licenseClass)
        {
            dynamic callingObj = new FusionService("K6APII20", Request);            
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            /* Check input params */
            List<string> errMsg = new List<string>();

            // Trim runs before UrlDecode, so encoded spaces such as %20 survive the trim; the year
            // is not trimmed again after decoding.
            string myLic_yr = licenseYear.Trim();
            myLic_yr = System.Web.HttpUtility.UrlDecode(myLic_yr);

            if (string.IsNullOrWhiteSpace(myLic_yr)) {
                errMsg.Add("licenseYear is required.");
            } else {
                // A four-digit year keeps only its last two digits, so 2024 becomes "24"; any
                // other length is checked as given.
                if (myLic_yr.Length == 4)
                {
                    myLic_yr = myLic_yr.Substring(myLic_yr.Length - 2, 2);
                }

                // A three-digit year still fails here, because only length 4 is cut down to two
                // digits.
                if (!Global.IsNumeric(myLic_yr) || myLic_yr.Length > 2) {
                    errMsg.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // Padding runs even when the year failed validation; the value is unused then,
                // since any error returns before the call.
                myLic_yr = Helpers.FillZero(myLic_yr, 2);
            }

            // The license number is decoded but never trimmed, so surrounding spaces make it fail
            // the numeric check.
            string myLic_nbr = licenseNumber;
            myLic_nbr = System.Web.HttpUtility.UrlDecode(myLic_nbr);
            if (string.IsNullOrWhiteSpace(myLic_nbr)) {
                errMsg.Add("licenseNumber is required.");
            } else {
                if (!Global.IsNumeric(myLic_nbr) || myLic_nbr.Length > 8) {
                    errMsg.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                // Pads to the 8 digits the host program expects; for example, "1234" becomes
                // "00001234".
                myLic_nbr = Helpers.FillZero(myLic_nbr, 8);
            }

            string myLic_Class = licenseClass;
            // The class is trimmed after decoding, so an all-space class from the URI ends up
            // empty and is reported as missing.
            myLic_Class = System.Web.HttpUtility.UrlDecode(myLic_Class).Trim();
            if (string.IsNullOrWhiteSpace(myLic_Class))
            {
                errMsg.Add("licenseClass is required.");
            }else if (myLic_Class.Length > 7)
            {
                errMsg.Add("licenseClass is invalid.  Max length is 7 char.");
            }

            // All validation errors are gathered first, so one 8888 result lists every bad
            // parameter at once.
            if (errMsg.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errMsg.ToArray()));
            }            

            callingObj.LIC_YR = myLic_yr;
            callingObj.LIC_NBR = myLic_nbr;
            callingObj.LIC_CLASS = myLic_Class;
            // RENEW_TYPE "Y" separates this call from GetCustomCalcCodes, which uses the same
            // K6APII20 program without it.
            callingObj.RENEW_TYPE = "Y";

            dynamic result = callingObj.Execute();
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;

        }

        /// <summary>
        /// Same pattern as GetCustomCalcCodes but calls program K6APII21; the year and number are
        /// passed without validation.
        /// </summary>
        [Route("CustomCalculations/{licenseYear}/{licenseNumber}")]
        [HttpGet]
        public Result GetCustomCalculations(string licenseYear, string licenseNumber)
        {
            dynamic callingObj = new FusionService("K6APII21", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            callingObj.LIC_YR = System.Web.HttpUtility.UrlDecode(licenseYear);
            callingObj.LIC_NBR = System.Web.HttpUtility.UrlDecode(licenseNumber);			

            dynamic result = callingObj.Execute();
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }
    }
}
