/*
 * Two GET endpoints each run a named program through FusionService and return its Result. Each
 * endpoint follows the same steps: it creates the service from the program name and the current
 * request, then authorizes, then copies the URL-decoded route values into input fields, then
 * executes, logs the output and returns it.
 */
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;


using System.Reflection;

using NLog;

namespace FusionServices.Controllers
{
    public partial class EmployeeSelfServiceController : ApiController
    {
        // GET: PAYF
        // GET: PRKI014
        [HttpGet]
        [Route("WhatIfCalc/{freqType}/{mode}/{userSocial}")]
        public Result GetWhatIfCalc(string freqType, string mode, string userSocial)
        {
            // The service is typed dynamic, so input names such as AT_AT_PAYF are only resolved
            // when the program runs, and a misspelled name is not caught when the code is built.
            dynamic si = new FusionService("PRKI014", Request);

            // The reflected current method is passed so authorization applies to this action. It
            // runs before any input fields are set.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // input variables
            // PARM 1 = CHAR(8)
            /*  Pay Frequency - This is the employee's pay frequency code.
                Valid Values - "00" or "91" for default
                include "00" referenece w/ base hourly rate not provided to preserve current method and to allow optional use of "00 Special Condition in same call
                "90" Special Condition
                "02" Semi-Monthly
                "03" Monthly
                "31" Special    */
            si.AT_AT_PAYF = HttpUtility.UrlDecode(freqType);

            // PARM 2 = CHAR(8)
            /*  Provide Base Rates - This is to be able to provide both semi montly calculations and special condition calcalations
                ' Valid Values - "0", "8" the Base Hourly Rate to be supplied in Parm#3 for both calculations */
            si.AT_AT_RCLC = HttpUtility.UrlDecode(mode);

            // PARM 3 = CHAR(9)
            /*  SSN
                Employee's Sociel Sequrity Number 123456789 */
            si.AT_AT_SSN = HttpUtility.UrlDecode(userSocial);

            // The output is logged with the controller context and returned unchanged.
            var vOutput = si.Execute();

            Global.LogInfo(classLogger, ControllerContext, vOutput);

            return vOutput;
        }

        [HttpGet]
        [Route("TaxStatus/{taxType}")]
        public Result GetTaxStatus(string taxType)
        {
            // This follows the same steps as GetWhatIfCalc, but for program PRKI015 with one input
            // field.
            dynamic si = new FusionService("PRKI015", Request);

            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // input variables
            // PARM 1 = CHAR(8)
            si.AT_AT_TXTP = HttpUtility.UrlDecode(taxType);

            var vOutput = si.Execute();

            Global.LogInfo(classLogger, ControllerContext, vOutput);

            return vOutput;
        }
    }
}
