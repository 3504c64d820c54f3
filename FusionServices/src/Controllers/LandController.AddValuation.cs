/*
 * Handles a form POST that adds a land valuation record by validating and normalizing each form
 * field, then passing the values to a dynamic FusionService call and returning its result. Every
 * field is read, URL-decoded, checked and given a default or padding, while problems are collected
 * into one list. If any problem is found, an error result is returned and the service is never
 * executed. Otherwise the normalized strings are assigned to the service object's parameters, the
 * call is executed, and its outcome is logged and returned.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;
using System.Web.Http.Routing;
using FusionServices.Models;
using System.Web.Http.Results;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using NLog;

namespace FusionServices.Controllers
{
    public partial class LandController : ApiController
    {

        /// <summary>
        /// Exposed as POST on the AddValuation route; the body arrives as form fields, and every
        /// field is read as a string.
        /// </summary>
        [HttpPost]
        [Route("AddValuation")]
        public Result PostAddValuation(FormDataCollection formData)
        {
            // The service object is dynamic, so the parameter properties assigned further down are
            // resolved at runtime, not checked when the code is compiled.
            dynamic p = new FusionService("LMAPI180F", this.Request);
            // Authorization runs before any form field is read or validated.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Validation does not stop at the first problem, so one response can report every bad
            // field together.
            var errors = new List<string>();

            // Parameter Handling
            var locationID = formData.Get("locationID") ?? "";
            // The null-coalesce above means UrlDecode and the blank check always receive a string,
            // never null.
            locationID = HttpUtility.UrlDecode(locationID);
            if (string.IsNullOrWhiteSpace(locationID))
            {
                errors.Add("locationID is required.");
            }
            else
            {
                // Length is checked on the raw input before padding, so a 10-digit ID such as
                // "1234567890" is rejected.
                if (!locationID.IsNumeric() || locationID.Length > 9)
                {
                    errors.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                locationID = locationID.FillZero(9); // make it 9 length
            }

            var valuationCode = formData.Get("valuationCode") ?? "";
            valuationCode = HttpUtility.UrlDecode(valuationCode);
            if (string.IsNullOrWhiteSpace(valuationCode))
            {
                errors.Add("valuationCode required.");
            }
            else
            {
                // Trimming and uppercasing come before the length check, so " abcd " is accepted
                // as "ABCD".
                valuationCode = valuationCode.Trim().ToUpper();
                if (valuationCode.Length > 4)
                {
                    errors.Add("valuationCode is invalid.  Max of 4 char.");
                }
            }
            var currentValuation = formData.Get("currentValuation") ?? "";
            currentValuation = HttpUtility.UrlDecode(currentValuation);
            if (string.IsNullOrWhiteSpace(currentValuation))
            {
                // A blank optional field is normalized to an empty string, so whitespace-only
                // input is never passed on to the service.
                currentValuation = "";
            }
            else
            {
                // The 12-character limit counts every character in the string, so "123456789.99"
                // passes with exactly 12.
                if (currentValuation.IsDecimal2() == false || currentValuation.Length > 12)
                {
                    errors.Add("currentValuation is invalid.  Must be numeric.  Max of 12 digits.");
                }
            }
            var adjustedValuation = formData.Get("adjustedValuation") ?? "";
            adjustedValuation = HttpUtility.UrlDecode(adjustedValuation);
            if (string.IsNullOrWhiteSpace(adjustedValuation))
            {
                adjustedValuation = "";
            }
            else
            {
                if (adjustedValuation.IsDecimal2() == false || adjustedValuation.Length > 12)
                {
                    errors.Add("adjustedValuation is invalid.  Must be numeric.  Max of 12 digits.");
                }
            }
            var exemptFlag = formData.Get("exemptFlag") ?? "";
            exemptFlag = HttpUtility.UrlDecode(exemptFlag);
            if (string.IsNullOrWhiteSpace(exemptFlag))
            {
                exemptFlag = "";
            }
            else
            {
                // Any single character is accepted here; unlike marketUseValue, no fixed set of
                // values is enforced.
                exemptFlag = exemptFlag.Trim().ToUpper();
                if (exemptFlag.Length > 1)
                {
                    errors.Add("exemptFlag is invalid.  Max of 1 char.");
                }
            }
            var marketUseValue = formData.Get("marketUseValue") ?? "";
            marketUseValue = HttpUtility.UrlDecode(marketUseValue);
            if (string.IsNullOrWhiteSpace(marketUseValue))
            {
                marketUseValue = "";
            }
            else
            {
                marketUseValue = marketUseValue.Trim().ToUpper();
                if (marketUseValue.Length > 1)
                {
                    // Length is tested first, so "MU" reports the length error and not the M-or-U
                    // error.
                    errors.Add("marketUseValue is invalid.  Max of 1 char.");
                }
                else if (marketUseValue != "M" && marketUseValue != "U")
                {
                    errors.Add("marketUseValue is invalid.  Must be M or U");
                }
            }
            var displayPriority = formData.Get("displayPriority") ?? "";
            displayPriority = HttpUtility.UrlDecode(displayPriority);
            if (string.IsNullOrWhiteSpace(displayPriority))
            {
                displayPriority = "";
            }
            else
            {
                // Trimmed before the numeric and length checks, so " 5 " is accepted as "5" before
                // padding to 3 characters.
                displayPriority = displayPriority.Trim();
                if (displayPriority.IsNumeric() == false || displayPriority.Length > 3)
                {
                    errors.Add("displayPriority is invalid.  Max of 3 digits.");
                }
                displayPriority = displayPriority.FillZero(3); // make it 3 length
            }
            var valuationYear = formData.Get("valuationYear") ?? "";
            valuationYear = HttpUtility.UrlDecode(valuationYear);
            if (string.IsNullOrWhiteSpace(valuationYear))
            {
                // A missing year defaults to the last two digits of the current year on the server
                // clock, so a year ending in 07 gives "07".
                valuationYear = DateTime.Now.ToString("yy");
            }
            else if (valuationYear.IsNumeric() == false || valuationYear.Length > 2)
            {
                errors.Add("valuationYear is invalid.  Must be 2 decimal year");
            }
            var includeExclude = formData.Get("includeExclude") ?? "";
            includeExclude = HttpUtility.UrlDecode(includeExclude);
            if (string.IsNullOrWhiteSpace(includeExclude))
            {
                includeExclude = "";
            }
            else if (includeExclude.IsNumeric() == false || includeExclude.Length > 1)
            {
                errors.Add("includeExclude is invalid.  Max of 1 digit.");
            }
            var relPartyCode = formData.Get("relPartyCode") ?? "";
            relPartyCode = HttpUtility.UrlDecode(relPartyCode);
            if (string.IsNullOrWhiteSpace(relPartyCode))
            {
                relPartyCode = "";
            }
            else
            {
                relPartyCode = relPartyCode.Trim().ToUpper();
                // After trimming and uppercasing, "Y" is the only value that passes; "y" is
                // accepted because it becomes "Y".
                if (relPartyCode != "Y" || relPartyCode.Length > 1)
                {
                    errors.Add("relPartyCode is invalid.  Max of 9 digit.");
                }
            }
            var relPartyNumber = formData.Get("relPartyNumber") ?? "";
            relPartyNumber = HttpUtility.UrlDecode(relPartyNumber);
            if (string.IsNullOrWhiteSpace(relPartyNumber))
            {
                relPartyNumber = "";
            }
            else if (relPartyNumber.IsNumeric() == false || relPartyNumber.Length > 9)
            {
                errors.Add("relPartyNumber is invalid.  Max of 9 digit.");
            }
            var century = formData.Get("century") ?? "";
            century = HttpUtility.UrlDecode(century);
            if (string.IsNullOrWhiteSpace(century))
            {
                // A missing century defaults to "1", the same century digit used by the default
                // changeDate below.
                century = "1";
            }
            else if (century.IsNumeric() == false || century.Length > 1)
            {
                errors.Add("century is invalid.  Max of 1 digit.");
            }
            var sourceRef = formData.Get("sourceRef") ?? "";
            sourceRef = HttpUtility.UrlDecode(sourceRef);
            if (string.IsNullOrWhiteSpace(sourceRef))
            {
                sourceRef = "";
            }
            else if (sourceRef.Length > 7)
            {
                errors.Add("sourceRef is invalid.  Max of 7 chars.");
            }
            // The date is expected as seven characters: a century digit followed by yyMMdd.
            var changeDate = formData.Get("changeDate") ?? "";      // 1(CYYMMDD)
            changeDate = HttpUtility.UrlDecode(changeDate);
            if (string.IsNullOrWhiteSpace(changeDate))
            {
                // The default is built from the current date, so March 5 in a year ending in 07
                // becomes "1070305".
                changeDate = "1" + DateTime.Now.ToString("yyMMdd");
            }
            else if (changeDate.IsValidCyyMMdd() == false || changeDate.Length > 7)
            {
                errors.Add("changeDate is invalid.  Must be valid date in format CyyMMdd.");
            }

            if (errors.Count > 0)
            {
                // Any collected error returns code "8888" with the messages joined by ", ". This
                // happens before the parameters are assigned, so the service is never executed.
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // Naviline Parameters
            p.AT_AT_FUNC = "W";
            // The remaining assignments copy the normalized strings unchanged. Blank optional
            // fields are sent as empty strings, and locationID and displayPriority are sent in
            // their padded form.
            p.AT_AT_ORDER = "A";
            p.AT_AT_LMLCID = locationID;
            p.AT_AT_LMVLCD = valuationCode;
            p.AT_AT_LMCVAL = currentValuation;
            p.AT_AT_LMAVAL = adjustedValuation;
            p.AT_AT_LMVLEX = exemptFlag;
            p.AT_AT_LMVLMU = marketUseValue;
            p.AT_AT_LMVLSQ = displayPriority;
            p.AT_AT_LMVLYY = valuationYear;
            p.AT_AT_LMVLIE = includeExclude;
            p.AT_AT_RELCOD = relPartyCode;
            p.AT_AT_RELNBR = relPartyNumber;
            p.AT_AT_YYCENT = century;
            p.AT_AT_SRCREF = sourceRef;
            p.AT_AT_CHGDAT = changeDate;

            // Process Request
            var ret = p.Execute();

            // The result of Execute is logged with the controller context and then returned to the
            // caller as is. The method does not check whether that result is a success or a
            // failure.
            Global.LogInfo(classLogger, this.ControllerContext, ret);
            return ret;
        }
    }
}
