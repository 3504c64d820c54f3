using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    /// <summary>
    /// Used to process OccupationalLicense Requests
    /// Created:   9/2/2021
    /// Last Updated: 12/13/2021
    /// </summary>
    public partial class OccupationalLicenseController : ApiController
    {
        #region BusinessLicensesPaid - GetBusinessLicensesPaid

        /// <summary>
        /// 
        /// Get Request for Checking/Getting Business Licenses paid information
        /// </summary>
        /// 
        /// <param name="controlNumber">CLIC Control Number</param>
        /// 
        /// <remarks>
        /// 
        /// REFERENCE SERVICE:   GetClicPaid
        /// 
        /// PROGRAM NAME   :     ???
        /// PHYSICAL FILE  :     ???
        /// DATA LIBRARY   :     ???
        /// 
        /// DB2 ACCESS     :     READ ONLY
        /// 
        /// </remarks>
        [HttpGet]
        [Route("BusinessLicensesPaid/{controlNumber}")]
        public Result GetBusinessLicensesPaid(string controlNumber)
        {
            dynamic service = new FusionService("OLAPII20", Request);

            // Authorization runs after the service object is built but before any input is read,
            // so an unauthorized request never reaches validation or the procedure.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var errMsgs = new List<string>();

            var controlNbr = controlNumber;
            controlNbr = HttpUtility.UrlDecode(controlNbr);
            if (String.IsNullOrWhiteSpace(controlNbr))
            {
                errMsgs.Add("controlNumber is required.");
            }
            else
            {
                // Length is checked on the decoded text, so an encoded value such as "%31" counts
                // as one character here.
                if (!Global.IsNumeric(controlNbr) || controlNbr.Length > 7)
                {
                    errMsgs.Add("controlNumber is invalid.  Must be numeric.  Max length is 7 digits.");
                }
                // This pads to the seven-character width the procedure parameter uses, so "123"
                // becomes "0000123". The length check runs first because padding would hide an
                // input that is too long.
                controlNbr = Helpers.FillZero(controlNbr, 7);
            }

            // All validation messages are gathered before this point so the caller gets every
            // problem in a single "8888" response instead of one at a time.
            if (errMsgs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errMsgs.ToArray()));
            }

            // Run Stored Procedure and pass Parameters
            service.AT_AT_CONTROL_HASH = controlNbr;

            var procResult = service.Execute();

            // Only successful procedure results are logged; validation failures return earlier
            // without a log entry.
            Global.LogInfo(classLogger, ControllerContext, procResult);

            return procResult;
        }

        #endregion

        #region BusinessControlNoBalDue - GetBusinessControlNoBalDue		

        /// <summary>
        /// 	
        /// Get Request for Checking/Getting Business Licenses Balance Due
        /// </summary>
        /// 
        /// <param name="licenseYear">License Year.</param>			
        /// <param name="licenseNumber">License Number</param>			
        /// <remarks>
        ///
        /// REFERENCE SERVICE:   ???
        /// 
        /// PROGRAM NAME   :     ???
        /// PHYSICAL FILE  :     ???
        /// DATA LIBRARY   :     ???
        /// 
        /// DB2 ACCESS     :     READ ONLY
        /// 
        /// </remarks>
        [HttpGet]
        [Route("BusinessControlNoBalDue/{licenseCentury}/{licenseYear}/{licenseNumber}")]
        public Result GetBusinessControlNoBalDue(String licenseYear, String licenseNumber, String licenseClass, String gracePoints)
        {
            // Create Service Instance
            dynamic service = new FusionService("OLAPII20", Request);

            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            // The request parameters are not validated in this method. Each procedure field is set
            // explicitly, with empty strings for the ones it does not fill.
            service.AT_AT_USER = "";
            service.AT_AT_PIN_HASH = "";
            service.AT_AT_ACTN = "";
            service.AT_AT_ORDER = "";

            // licenseYear is the only request value passed to the procedure, sent in the control
            // field; a missing value becomes an empty string.
            service.AT_AT_CONTROL_HASH = licenseYear ?? "";
            service.AT_AT_SND0AMT = "";
            var apiOutput = service.Execute();
            Global.LogInfo(classLogger, ControllerContext, apiOutput);

            return apiOutput;
        }

        #endregion

        #region CheckRenewalInformation - PostRenewalInformation

        /// <summary>
        /// 	
        /// POST Request for Getting Business Licenses Renewal Information
        /// </summary>			
        /// <param name="licenseYear">License Year.</param>			
        /// <param name="licenseNumber">License Number</param>			
        /// <param name="class">License Class</param>
        /// <param name="renewalType">Renewal Type.  Pass null to return all, 'Y' to exclude alreay apprenewed, 'R' to show only records elligble for renewal, 'N' to only show NOT apprenewed.</param>		
        /// <remarks>
        ///
        /// REFERENCE SERVICE:   OLAPII08 - Network Information Form Input (OCCUPATIONAL LICENSE)
        /// 
        /// PROGRAM NAME   :     K6APII08A
        /// PHYSICAL FILE  :     PW00130A
        /// DATA LIBRARY   :     FISLIB
        /// 
        /// DB2 ACCESS     :     READ ONLY
        /// 
        /// </remarks>
        [HttpPost]
        [Route("RenewalInformation")]
        public Result PostRenewalInformation([FromBody]FormDataCollection formData)
        {			
            dynamic service = new FusionService("K6APII08A", Request);

            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var errMsgs = new List < string > ();

            var olYear = formData.Get("licenseYear") ?? "";
            olYear = HttpUtility.UrlDecode(olYear);
            if (String.IsNullOrWhiteSpace(olYear))
            {
                errMsgs.Add("licenseYear is required.");
            }
            else
            {
                // substring the last 2 chars if all 4 official chars are passed
                if (olYear.Length == 4)
                {
                    // A four-digit year keeps only its last two digits, so "2021" becomes "21";
                    // any other length is left for the check below to accept or reject.
                    olYear = olYear.Substring(olYear.Length - 2, 2);
                }
                if (!Global.IsNumeric(olYear) || olYear.Length > 2)
                {
                    errMsgs.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // This pads to two characters on the left, so "7" becomes "07". It also runs when
                // the check above has failed, which does no harm because the request returns
                // before the value is used.
                olYear = Helpers.FillZero(olYear, 2);
            }

            var olNbr = formData.Get("licenseNumber") ?? "";
            olNbr = HttpUtility.UrlDecode(olNbr);
            if (String.IsNullOrWhiteSpace(olNbr))
            {
                errMsgs.Add("licenseNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(olNbr) || olNbr.Length > 8)
                {
                    errMsgs.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                olNbr = Helpers.FillZero(olNbr, 8);
            }

            var olClass = formData.Get("licenseClass") ?? "";
            // Surrounding whitespace is removed before the seven-character limit is checked, and
            // the class is passed on without padding.
            olClass = HttpUtility.UrlDecode(olClass).Trim();
            if (String.IsNullOrWhiteSpace(olClass))
            {
                errMsgs.Add("licenseClass is required.");
            }
            else if (olClass.Length > 7)
            {
                errMsgs.Add("licenseClass is invalid.  Max length is 7 char.");
            }

            var olRenewalType = formData.Get("renewType") ?? "";
            // Trim runs before decoding here, while licenseClass trims after decoding, so an
            // encoded space such as "%20" survives in renewType and counts toward its
            // one-character limit.
            olRenewalType = HttpUtility.UrlDecode(olRenewalType.Trim());
            if (String.IsNullOrWhiteSpace(olRenewalType))
            {
                // An empty or missing renewType falls back to "Y" rather than being rejected, so
                // callers that omit it still get a value the procedure accepts.
                olRenewalType = "Y";
            }
            else if (olRenewalType.Length > 1)
            {
                errMsgs.Add("renewType is invalid.  Max length is 1 digit.");
            }

            if (errMsgs.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errMsgs.ToArray()));
            }

            // Run Stored Procedure and pass Parameters
            service.LICYER = olYear;
            service.LICNO = olNbr;
            service.CLASS = olClass;
            service.RNW_TYPE = olRenewalType; 
    
            var procResult = service.Execute();

            Global.LogInfo(classLogger, ControllerContext, procResult);

            return procResult;
        }

        #endregion
    }    
}
