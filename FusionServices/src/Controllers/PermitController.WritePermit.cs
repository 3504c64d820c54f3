using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Reflection;
using System.Web.Http;
using System.Web.Http.Description;
using System.Transactions;
using System.Web;
using NLog;
using FusionServices;

namespace FusionServices.Controllers
{
    /// <summary>
    /// This controller is for Permit services
    /// </summary>
    /// 
    public partial class PermitController : ApiController
    {
        private static readonly Logger classLogger = LogManager.GetCurrentClassLogger();

        #region GetApplTypeCodesSpecific[Application/ApplTypeCodesSpecific/{nameTypeVal}/{rows}]

        /// <summary>
        /// Get the Permit Size(name type) and the number of Application rows from the controller
        /// </summary>
        /// <param name="nameType">nameType to use for filter</param>
        /// <param name="rows">rows to retreive - default to 10 rows </param>
        /// <returns>Downloaded Application Rows</returns>
        [HttpGet]
        [Route("Application/ApplTypeCodesSpecific/{nameType}/{rows}")]
        public FusionServices.Result GetApplTypeCodesSpecific(string nameType, string rows)
        {
            //call with database context
            dynamic fusionService = new FusionService("K3APII81", Request);

            // Authorization runs before any input is read, so an unauthorized call is stopped
            // before validation or the service call.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            List<string> errors = new System.Collections.Generic.List<string>();

            // Route values are URL-decoded before validation, so the length limits apply to the
            // decoded text.
            nameType = HttpUtility.UrlDecode(nameType);
            if (string.IsNullOrWhiteSpace(nameType))
            {
                errors.Add("nameTypeVal is required.");
            }
            else
            {
                // Only reached for a non-blank value; the limit is 2 chars after decoding.
                if (nameType.Length > 2)
                {
                    errors.Add("nameType is invalid.  Max length is 2 chars.");
                }
            }
            rows = HttpUtility.UrlDecode(rows);
            if (string.IsNullOrWhiteSpace(rows))
            {
                // A blank rows value falls back to the 4-digit default of 10, already in the
                // padded form the service takes.
                rows = "0010";
            }
            else
            {
                // Padding runs even when this check fails, but the errors check below returns
                // before the padded value is used. Example: "5" becomes "0005".
                if (!Global.IsNumeric(rows) || rows.Length > 4)
                {
                    errors.Add("rows is invalid.  Must be numeric.  Max length is 4 digits.");
                }
                //fill zeroes to get a 4 digit number
                rows = Helpers.FillZero(rows, 4);
            }
            
            // All validation errors are joined with ", " into one "8888" result, so the service is
            // never executed with bad input.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888",string.Join(", ", errors.ToArray()));
            }

            //NavilineOCsh10UI11U.AT_AT_NAMETYP
            fusionService.AT_AT_NAMETYP = nameType;
            fusionService.AT_AT_ROWS = rows;

            var rtn = fusionService.Execute();
            // The service result is logged before it is returned to the caller unchanged.
            Global.LogInfo(classLogger, this.ControllerContext, rtn);
            return rtn;
        }

        #endregion GetApplTypeCodesSpecific[Application/ApplTypeCodesSpecific/{nameTypeVal}/{rows}]

        #region PostWritePermit[Application/WritePermit]

        /// <summary>
        /// Write the Permit parms to TEMP.ABIPDTAC.O, where .O is the TP file code is more string files ie "CODE1T"  "CODE2T" "CODE3T"
        /// </summary>
        /// <param name="formData"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("Application/WritePermit")]
        public Result PostWritePermit([FromBody] System.Net.Http.Formatting.FormDataCollection formData)
        {
            //call with database context
            dynamic fusionService = new FusionService("K3APII82", Request);

            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var errors = new List<string>();
            
            //The service has a required parm sessionNumber
            string sessionNumber = formData.Get("sessionNumber") ?? "";
            // A missing field becomes "" above and then fails this required check, returning at
            // once.
            sessionNumber = HttpUtility.UrlDecode(sessionNumber);
            if (string.IsNullOrWhiteSpace(sessionNumber))
            {
                string msg = "sessionNumber is required";
                return FusionService.ErrorResult("8888", msg);
            }
            // Unlike the other checks, an over-long sessionNumber is collected with the permitType
            // error rather than returned at once, so a caller can get both messages together.
            if (sessionNumber.Length > 9)
            {
                errors.Add("sessionNumber is invalid.  Max 9 chars.");
            }

            //validate the required parms sent
            string permitType = formData.Get("permitType") ?? "";
            permitType = HttpUtility.UrlDecode(permitType);
            if (string.IsNullOrWhiteSpace(permitType))
            {
                errors.Add("permitType is required.");
            }
            else
            {
                // Over-long permitType values are cut to 300 chars instead of rejected.
                permitType = Helpers.Truncate(permitType, 300);
            }

            if(errors.Count > 0)
            {
                return FusionService.ErrorResult("8888",string.Join(", ", errors.ToArray()));
            }

            //UI01U.AT_AT_WEBID
            //UI01U.AT_AT_PMTTYPE

            fusionService.AT_AT_WEBID = sessionNumber;
            fusionService.AT_AT_PMTTYPE = permitType;

            var rtnVal =   fusionService.ExecuteReturnParms();
            Global.LogInfo(classLogger, this.ControllerContext,rtnVal);
                        
            // rtnVal from the service is logged and returned, so its error code reaches the caller.
            return rtnVal;
        }

        #endregion PostWritePermit

        #region PostWriteApplication[Application/Write]

        /// <summary>
        /// Write the Application  to TEMP.ABIPDTAC.K3, where .O is the TP file code is more string files ie "CODE1T"  "CODE2T" "CODE3T" 
        /// </summary>
        /// <param name="formData"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("Application/Write")]
        public Result PostWriteApplication([FromBody] System.Net.Http.Formatting.FormDataCollection formData)
        {
            //call with database context
            dynamic fusionService = new FusionService("K3APII83", Request);

            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            //The service has a required parm sessionNumber
            string sessionNumber = formData.Get("sessionNumber") ?? "";
            sessionNumber = HttpUtility.UrlDecode(sessionNumber);
            if (string.IsNullOrWhiteSpace(sessionNumber))
            {
                string msg = "sessionNumber is required";
                return FusionService.ErrorResult("8888", msg);
            }

            if (sessionNumber.Length > 9)
            {
                // Here an over-long sessionNumber stops the call at once, since it is the only
                // parameter checked.
                return FusionService.ErrorResult("8888", "sessionNumber is invalid.  Max of 9 chars");
            }


            //UI10U.AT_AT_APPC - not sent from client 
            fusionService.AT_AT_APPC = "K3";

            //UI01U.AT_AT_WEBID
            fusionService.AT_AT_WEBID = sessionNumber;

            var rtnVal = fusionService.ExecuteReturnParms();
            Global.LogInfo(classLogger, this.ControllerContext, rtnVal);

            return rtnVal;
        }

        #endregion PostWriteApplication

        #region GetPermitInfoXRef[Application/PermitInfoXRef/{applTypeCode}]

        /// <summary>
        /// Get the permit info cross reference for an application type code
        /// </summary>
        /// <param name="applTypeCode">applTypeCode to use for filter</param>
        /// <returns></returns>
        [HttpGet]
        [Route("Application/PermitInfoXRef/{applTypeCode}")]
        public Result GetPermitInfoXRef(string applTypeCode)
        {
            //call with database context
            dynamic fusionService = new FusionService("K3APII84", Request);

            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            // applTypeCode is passed on after decoding with no length or blank check.
            fusionService.AT_AT_ATCD = HttpUtility.UrlDecode(applTypeCode);

            var rtn = fusionService.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, rtn);
            return rtn;
        }

        #endregion GetPermitInfoXRef[Application/PermitInfoXRef/{applTypeCode}]

    }

    
}
