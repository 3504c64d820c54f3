/*
 * Three GET endpoints each wrap one FusionService program, chosen by a code passed to its
 * constructor. Every request is authorized against the calling method, then its route values are
 * validated and normalized, copied onto the dynamic service object, and executed. The result is
 * logged with the controller context and returned. The two employee lookups share identical
 * validation, and the relationship-type lookup takes no input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Web;
using System.Web.Http;
using NLog;

namespace FusionServices.Controllers
{
    [RoutePrefix("v{id:int}/Naviline/EmployeeSelfService")]
    public partial class EmployeeSelfServiceController : ApiController
    {
        #region GetEmployeeInformation

        [HttpGet]
        [Route("EmployeeInformation/{employeeType}/{userNumber}")]
        public Result GetEmployeeInformation(string employeeType, string userNumber)
        {
            // Because fusionService is dynamic, the AT_AT_* members below are bound only at
            // runtime, so a misspelled field name compiles without error.
            dynamic fusionService = new FusionService("PRKI003", Request);
            // Authorization runs before any parameter is examined, so it applies even to requests
            // that would fail validation.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            #region Parameter Validations

            // Failures are collected rather than returned one at a time, so a single response
            // reports every bad parameter.
            List<string> messages = new List<string>();

            // Trimming happens before URL decoding, so encoded whitespace survives it: "%20A"
            // decodes to " A", whose length of 2 fails the one-character rule.
            string lEmployeeType = employeeType.Trim();
            lEmployeeType = HttpUtility.UrlDecode(lEmployeeType);
            if (string.IsNullOrWhiteSpace(lEmployeeType))
            {
                messages.Add("employeeType is required.");
            }
            else
            {
                if (lEmployeeType.Length > 1)
                {
                    messages.Add("employeeType is invalid.  Max 1 char.");
                }
                // The value is upper-cased even when already rejected, which is harmless because
                // any message forces the early return below.
                lEmployeeType = lEmployeeType.ToUpper();
            }

            // "00123" passes this check, and an 11-digit value is rejected by the length test.
            string lUserNumber = userNumber.Trim();
            lUserNumber = HttpUtility.UrlDecode(lUserNumber);
            if (string.IsNullOrWhiteSpace(lUserNumber))
            {
                messages.Add("userNumber is required.");
            }
            else if (!Global.IsNumeric(lUserNumber) || (lUserNumber.Length > 10))
            {
                messages.Add("userNumber is invalid.  Must be numeric.  Max length is 10 digits.");
            }

            // All messages are joined with ", " into one error result under code 8888.
            if (messages.Count > 0)
            {
                //error - invalid parameter
                return FusionService.ErrorResult("8888", string.Join(", ", messages.ToArray()));
            }
            #endregion
            fusionService.AT_AT_TYPE = lEmployeeType;
            fusionService.AT_AT_IUSR = lUserNumber;
            // The same user number fills both AT_AT_IUSR and AT_AT_IPIN.
            fusionService.AT_AT_IPIN = lUserNumber;
            dynamic result = fusionService.Execute();
            // The result is logged before it is returned, and it converts to Result at runtime.
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
            return result;
        }
        #endregion

        #region GetEmergencyInformation
        [HttpGet]
        [Route("EmergencyInformation/{employeeType}/{userNumber}")]
        public Result GetEmergencyInformation(string employeeType, string userNumber)
        {
            // Only the program code differs from GetEmployeeInformation, so changes to validation
            // must be made in both methods.
            dynamic fusionService = new FusionService("PRKI004", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            #region Parameter Validations
            List<string> messages = new List<string>();

            string lEmployeeType = employeeType.Trim();
            lEmployeeType = HttpUtility.UrlDecode(lEmployeeType);
            if (string.IsNullOrWhiteSpace(lEmployeeType))
            {
                messages.Add("employeeType is required.");
            }
            else
            {
                if (lEmployeeType.Length > 1)
                {
                    messages.Add("employeeType is invalid.  Max 1 char.");
                }
                lEmployeeType = lEmployeeType.ToUpper();
            }

            string lUserNumber = userNumber.Trim();
            lUserNumber = HttpUtility.UrlDecode(lUserNumber);
            if (string.IsNullOrWhiteSpace(lUserNumber))
            {
                messages.Add("userNumber is required.");
            }
            else if (!Global.IsNumeric(lUserNumber) || (lUserNumber.Length > 10))
            {
                messages.Add("userNumber is invalid.  Must be numeric.  Max length is 10 digits.");
            }

            if (messages.Count > 0)
            {
                //error - invalid parameter
                return FusionService.ErrorResult("8888", string.Join(", ", messages.ToArray()));
            }
            #endregion
            #region Construct FusionService request
            fusionService.AT_AT_TYPE = lEmployeeType;
            fusionService.AT_AT_IUSR = lUserNumber;
            fusionService.AT_AT_IPIN = lUserNumber;
            #endregion
            dynamic result = fusionService.Execute();
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
            return result;
        }
        #endregion

        #region GetRelationshipTypes
        [HttpGet]
        [Route("RelationshipTypes")]
        public Result GetRelationshipTypes()
        {
            // No input is taken, so the program runs without any validation or field assignment.
            dynamic fusionService = new FusionService("PRKI005", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            dynamic result = fusionService.Execute();
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);

            return result;
        }
        #endregion
    }
}
