/*
 * Exposes three Web API endpoints that each build a dynamic FusionService for a named backend
 * program, authorize the request, copy request values onto the service's fields, call Execute,
 * then log and return the Result. PostCustomCalcs and PostExploreInfoClear read URL-decoded form
 * fields, collect every validation message in a list, and return one combined error result before
 * any field is set on the service. GetLicenseExplorer passes its two route values straight
 * through. GetLicenseExplorer and PostExploreInfoClear target the same program, and
 * PostExploreInfoClear always sends FUNCTN "X".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.NetworkInformation;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Results;
using System.Xml.Serialization;
using NLog;
using System.Runtime.Serialization.Json;
using System.Xml.Linq;
using System.Reflection;

namespace FusionServices.Controllers
{
	public partial class OccupationalLicenseController : ApiController
	{
        [HttpPost]
        [Route("CustomCalc")]
        public Result PostCustomCalcs([FromBody] FormDataCollection formData)
        {
            dynamic svc = new FusionService("K6APII21", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Each failed check appends a message here instead of returning, so a single response
            // lists every bad field.
            List<string> errorMessages = new List<string>();


            string licYr = formData.Get("licenseYear") ?? "";
            licYr = HttpUtility.UrlDecode(licYr).Trim();
            if (string.IsNullOrWhiteSpace(licYr))
            {
                errorMessages.Add("licenseYear is required.");
            }
            else
            {
                // A four-character year is reduced to its last two characters, so "2024" becomes
                // "24". Any other length is left as is, so "202" then fails the two-digit limit
                // below.
                if (licYr.Length == 4)
                {
                    int l = licYr.Length; //converts the YYYY to YY
                    licYr = licYr.Substring(l - 2, 2);
                }
                if (!licYr.IsNumeric() || licYr.Length > 2)
                {
                    errorMessages.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // This also runs after an error has been recorded, but the error return below
                // stops a padded invalid value from reaching the service.
                licYr = Helpers.FillZero(licYr, 2);
            }


            string licNbr = formData.Get("licenseNumber") ?? "";
            licNbr = HttpUtility.UrlDecode(licNbr);
            if (string.IsNullOrWhiteSpace(licNbr))
            {
                errorMessages.Add("licenseNumber is required.");
            }
            else
            {
                // Up to eight characters pass this check, and the value is then passed to FillZero
                // with width 8.
                if (!licNbr.IsNumeric() || licNbr.Length > 8)
                {
                    errorMessages.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                licNbr = Helpers.FillZero(licNbr, 8);
            }


            string licClass = formData.Get("licenseClass") ?? "";
            licClass = HttpUtility.UrlDecode(licClass).Trim();
            if (string.IsNullOrWhiteSpace(licClass))
            {
                errorMessages.Add("licenseClass is required.");
            }
            else if (licClass.Length > 7)
            {
                errorMessages.Add("licenseClass is invalid.  Max length is 7 char.");
            }

            // The business name is optional. A blank value becomes an empty string, and a long
            // value is cut by Truncate(30) rather than rejected.
            string businessName = formData.Get("businessName") ?? "";
            businessName = HttpUtility.UrlDecode(businessName).Trim();
            if (string.IsNullOrWhiteSpace(businessName))
            {
                businessName = "";
            }
            else
            {
                businessName = businessName.Truncate(30);
            }


            string fieldValues = formData.Get("fieldValues") ?? "";
            fieldValues = HttpUtility.UrlDecode(fieldValues).Trim();
            if (string.IsNullOrWhiteSpace(fieldValues))
            {
                errorMessages.Add("fieldValues is required");
            }

            // A blank renewType defaults to "Y". A single character is upper-cased, so "n" is sent
            // as "N".
            string renewType = formData.Get("renewType") ?? "";
            renewType = HttpUtility.UrlDecode(renewType).Trim();
            if (string.IsNullOrWhiteSpace(renewType))
            {
                renewType = "Y";
            }
            else
            {
                if (renewType.Length > 1)
                {
                    errorMessages.Add("renewType is invalid.  Max length is 1 char.");
                }
                renewType = renewType.ToUpper();
            }


            // All messages are joined with ", " into one error result, and nothing is assigned to
            // the service.
            if (errorMessages.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errorMessages.ToArray()));
            }


            // Execute is called only after every validated field has been assigned to the dynamic
            // service.
            svc.LIC_YR = licYr;
            svc.LIC_NBR = licNbr;
            svc.JOB_NAME = businessName;
            svc.LIC_CLASS = licClass;
            svc.IN_DATA = fieldValues;
            svc.REN_TYPE = renewType;
            var result = svc.Execute();

            // Logging happens only after Execute; validation failures return earlier and are not
            // logged here.
            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }

        [HttpGet]
        [Route("LicenseExplorer/{function}/{licenseClass}")]
        public Result GetLicenseExplorer(string function, string licenseClass)
        {
            dynamic svc = new FusionService("K6APII22", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // The route segments are URL-decoded but not otherwise checked, unlike the fields in
            // the POST actions.
            svc.FUNCTN = HttpUtility.UrlDecode(function);
            svc.CLASS = HttpUtility.UrlDecode(licenseClass);
            var result = svc.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }

        [HttpPost]
        [Route("ExploreInfoClear")]
        public Result PostExploreInfoClear([FromBody] FormDataCollection formData)
        {
            dynamic svc = new FusionService("K6APII22", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            List<string> errorMessages = new List<string>();

            string grossReceipts = formData.Get("grossReceipts") ?? "";
            grossReceipts = HttpUtility.UrlDecode(grossReceipts);
            // Blank input means zero: "0" is passed to FillZero with width 11.
            if (string.IsNullOrWhiteSpace(grossReceipts))
            {
                grossReceipts = "0";
                grossReceipts = Helpers.FillZero(grossReceipts, 11);
            }
            else
            {
                // A value that fails IsAmount still goes through RemoveDecimal and the length
                // check, so one input can add two messages.
                if (!grossReceipts.IsAmount())
                {
                    errorMessages.Add("grossReceipts is invalid.  Must be dollar amount. Ex. $12.34.   Max length is 11 digits.");
                }
                grossReceipts = grossReceipts.RemoveDecimal();
                // Length is checked after RemoveDecimal, so the 11-character limit applies to its
                // output, not to the raw input.
                if (grossReceipts.Length > 11)
                {
                    errorMessages.Add("grossReceipts is invalid.  Max length is 11 digits.");
                }
                grossReceipts = Helpers.FillZero(grossReceipts, 11);
            }

            if (errorMessages.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errorMessages.ToArray()));
            }

            // FUNCTN is fixed to "X" here, whereas GetLicenseExplorer takes it from the route.
            svc.FUNCTN = "X";
            svc.GRCPTS = grossReceipts;
            var result = svc.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
	}
}
