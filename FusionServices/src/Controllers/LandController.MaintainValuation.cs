/*
 * Handles a form POST that creates or updates a land valuation by checking each posted field,
 * normalizing it, and passing it on to a FusionService entity. The entity is built and
 * authorization is checked before any form field is read. Each field is then URL-decoded, a
 * missing key is treated as an empty string, and every failure is added to a shared error list
 * rather than stopping at the first one. If any error was recorded, a single error result is
 * returned and the entity is never executed; otherwise all sixteen values are copied onto the
 * entity, which is executed, and its result is logged and returned.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class LandController : ApiController
    {

        // ~/v1/Naviline/Land/MaintainValuation
        /// <summary>
        ///		LAND MAINTAIN VALUATION
        ///		This is used to update or create a valuation.
        ///		
        /// ~/v1/Naviline/Land/MaintainValuation
        /// </summary>
        /// <param name="formData"></param>
        /// <returns>Result</returns>
        [HttpPost, Route("MaintainValuation")]
        public Result PostMaintainValuation(FormDataCollection formData)
        {

            // The entity is dynamic, so the field names assigned near the end of the method are
            // only resolved when they are set, not checked at compile time.
            dynamic entity = new FusionService("LMAPI180F", Request);
            // Authorization runs before any input is checked, so a caller who fails it never gets
            // validation messages.
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            // Collects every validation message so that one response can report all bad fields
            // together, e.g. a missing function and a missing order give "function required.,
            // order required.".
            List<string> errors = new List<string>();

            // Look for function
            var function = HttpUtility.UrlDecode(formData.Get("function") ?? "");
            // Whitespace-only input counts as missing, the same as an absent key, because the
            // null-coalesce has already turned an absent key into "".
            if (string.IsNullOrWhiteSpace(function))
            {
                errors.Add("function required.");
            }
            else
            {
                // Trimming and uppercasing happen before the length test, so " a " becomes "A" and
                // passes; which letters are allowed is not checked here.
                function = function.Trim().ToUpper();
                if (function.Length > 1)
                {
                    errors.Add("function is invalid.  Max of 1 char.");
                }
            }

            // Look for order
            var order = HttpUtility.UrlDecode(formData.Get("order") ?? "");
            if (string.IsNullOrWhiteSpace(order))
            {
                errors.Add("order required.");
            }
            else
            {
                order = order.Trim().ToUpper();
                if (order.Length > 1)
                {
                    errors.Add("order is invalid.  Max of 1 char.");
                }
            }

            // Look for locationID
            var locationID = HttpUtility.UrlDecode(formData.Get("locationID") ?? "");
            // Unlike function, locationID is neither trimmed nor uppercased, so the value sent on
            // is exactly the decoded input.
            if (string.IsNullOrWhiteSpace(locationID))
            {
                errors.Add("locationID is required.");
            }
            else
            {
                // is numeric
                if (!Global.IsNumeric(locationID) || locationID.Length > 9)
                {
                    errors.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
                }
            }

            // Look for valuationCode
            var valuationCode = HttpUtility.UrlDecode(formData.Get("valuationCode") ?? "");
            if (string.IsNullOrWhiteSpace(valuationCode))
            {
                errors.Add("valuationCode required.");
            }
            else
            {
                // Trimmed and uppercased first, so "ab12 " becomes "AB12" and passes the
                // four-character limit.
                valuationCode = valuationCode.Trim().ToUpper();
                if (valuationCode.Length > 4)
                {
                    errors.Add("valuationCode is invalid.  Max of 4 char.");
                }
            }

            // Look for currentValuation
            var currentValuation = HttpUtility.UrlDecode(formData.Get("currentValuation") ?? "");
            if (string.IsNullOrWhiteSpace(currentValuation))
            {
                // Optional fields that are blank are normalized to "" so that whitespace-only
                // input never reaches the entity.
                currentValuation = "";
            }
            else
            {
                // is numeric.  Decimal2 means decimal with 2 decimal places.
                if (!Global.IsDecimal2(currentValuation) || currentValuation.Length > 12)
                {
                    // The twelve-character limit counts every character, including the decimal
                    // point, so "123456789.12" passes the length test.
                    errors.Add("currentValuation is invalid.  Must be numeric.  Max of 12 digits.");
                }
            }

            // Look for adjustedValuation
            var adjustedValuation = HttpUtility.UrlDecode(formData.Get("adjustedValuation") ?? "");
            if (string.IsNullOrWhiteSpace(adjustedValuation))
            {
                adjustedValuation = "";
            }
            else
            {
                // is numeric.  Decimal2 means decimal with 2 decimal places.
                if (!Global.IsDecimal2(adjustedValuation) || adjustedValuation.Length > 12)
                {
                    errors.Add("adjustedValuation is invalid.  Must be numeric.  Max of 12 digits.");
                }
            }

            // Look for exemptFlag
            var exemptFlag = HttpUtility.UrlDecode(formData.Get("exemptFlag") ?? "");
            if (string.IsNullOrWhiteSpace(exemptFlag))
            {
                exemptFlag = "";
            }
            else
            {
                // char
                exemptFlag = exemptFlag.Trim().ToUpper();
                // Any single character passes; no list of allowed values is checked for this flag.
                if (exemptFlag.Length > 1)
                {
                    errors.Add("exemptFlag is invalid.  Max of 1 char.");
                }
            }

            // Look for marketUseValue
            // Optional indicator - M (Market Value) or U (Farm/Ranching Use Value) 
            var marketUseValue = HttpUtility.UrlDecode(formData.Get("marketUseValue") ?? "");
            if (string.IsNullOrWhiteSpace(marketUseValue))
            {
                marketUseValue = "";
            }
            else
            {
                // char
                marketUseValue = marketUseValue.Trim().ToUpper();
                // Either M or U
                if (marketUseValue.Length > 1)
                {
                    // Length is tested first, so "mu" (uppercased to "MU") gets only this message
                    // and not the M-or-U message as well.
                    errors.Add("marketUseValue is invalid.  Max of 1 char.");
                }
                else if (marketUseValue != "M" && marketUseValue != "U")
                {
                    // Only reached for a single character, so "x" becomes "X" and is rejected
                    // here, while "u" becomes "U" and is accepted.
                    errors.Add("marketUseValue is invalid.  Must be M or U");
                }
            }

            // Look for displayPriority
            var displayPriority = HttpUtility.UrlDecode(formData.Get("displayPriority") ?? "");
            if (string.IsNullOrWhiteSpace(displayPriority))
            {
                displayPriority = "";
            }
            else
            {
                // Trimmed before the numeric and length checks, so " 12 " is tested as "12".
                displayPriority = displayPriority.Trim();
                if (!Global.IsNumeric(displayPriority) || displayPriority.Length > 3)
                {
                    // The value is padded below even when this error is added, but in that case
                    // the method returns the error result and the padded value is never used.
                    errors.Add("displayPriority is invalid.  Max of 3 digits.");
                }
                // Must be zero filled
                displayPriority = Helpers.FillZero(displayPriority, 3);
            }

            // Look for valuationYear, this is optional and defaults to the current year
            var valuationYear = HttpUtility.UrlDecode(formData.Get("valuationYear") ?? "");
            if (string.IsNullOrWhiteSpace(valuationYear))
            {
                // A blank year defaults to the last two digits of the server's current local year,
                // using DateTime.Now formatted as "yy".
                valuationYear = System.DateTime.Now.ToString("yy");
            }
            else
            {
                // is numeric
                if (!Global.IsNumeric(valuationYear) || valuationYear.Length > 2)
                {
                    // A supplied year is not padded, so "5" is sent as the single character "5",
                    // not as "05".
                    errors.Add("valuationYear is invalid.  Must be 2 decimal year");
                }
            }

            // Look for includeExclude
            var includeExclude = HttpUtility.UrlDecode(formData.Get("includeExclude") ?? "");
            if (string.IsNullOrWhiteSpace(includeExclude))
            {
                // The empty string is passed to the entity unchanged when includeExclude is not
                // given.
                includeExclude = "";
            }
            else
            {
                // is numeric
                if (!Global.IsNumeric(includeExclude) || includeExclude.Length > 1)
                {
                    errors.Add("includeExclude is invalid.  Max of 1 digit.");
                }
            }

            // Look for relPartyCode
            var relPartyCode = HttpUtility.UrlDecode(formData.Get("relPartyCode") ?? "");
            if (string.IsNullOrWhiteSpace(relPartyCode))
            {
                relPartyCode = "";
            }
            else
            {
                relPartyCode = relPartyCode.Trim().ToUpper();
                // After trimming and uppercasing, only "Y" is accepted, so "y " passes and "N" is
                // rejected.
                if (relPartyCode != "Y" || relPartyCode.Length > 1)
                {
                    errors.Add("relPartyCode is invalid.  Max of 9 digit.");
                }
            }

            // Look for relPartyNumber
            var relPartyNumber = HttpUtility.UrlDecode(formData.Get("relPartyNumber") ?? "");
            if (string.IsNullOrWhiteSpace(relPartyNumber))
            {
                // Like the other optional fields, a blank relPartyNumber is sent as "".
                relPartyNumber = "";
            }
            else
            {
                // is numeric
                if (!Global.IsNumeric(relPartyNumber) || relPartyNumber.Length > 9)
                {
                    errors.Add("relPartyNumber is invalid.  Max of 9 digit.");
                }
            }

            // Look for century, if numeric, by default will be 1 when empty
            var century = HttpUtility.UrlDecode(formData.Get("century") ?? "");
            if (string.IsNullOrWhiteSpace(century))
            {
                // Unlike most optional fields, a blank century does not become ""; it defaults to
                // "1".
                century = "1";
            }
            else
            {
                // is numeric
                if (!Global.IsNumeric(century) || century.Length > 1)
                {
                    errors.Add("century is invalid.  Max of 1 digit.");
                }
            }

            // Look for sourceRef
            var sourceRef = HttpUtility.UrlDecode(formData.Get("sourceRef") ?? "");
            if (string.IsNullOrWhiteSpace(sourceRef))
            {
                // An empty reference is sent as "" rather than as the raw whitespace.
                sourceRef = "";
            }
            else
            {
                // length
                if (sourceRef.Length > 7)
                {
                    // sourceRef is not trimmed, so leading or trailing spaces count toward the
                    // seven-character limit.
                    errors.Add("sourceRef is invalid.  Max of 7 chars.");
                }
            }

            // Look for changeDate
            var changeDate = HttpUtility.UrlDecode(formData.Get("changeDate") ?? "");
            if (string.IsNullOrWhiteSpace(changeDate))
            {
                changeDate = "";
            }
            else
            {
                // is valid date
                if (!Global.IsValidCyyMMdd(changeDate) || changeDate.Length > 7)
                {
                    // The length cap together with the CyyMMdd check limits the value to the
                    // seven-character century-year-month-day form.
                    errors.Add("changeDate is invalid.  Must be valid date in format CyyMMdd.");
                }
            }

            if (errors.Count > 0)
            {
                // All collected messages are joined with ", " under the fixed code "8888", and the
                // method returns here without executing the entity.
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }
            else
            {
                // Every value is assigned as a string. Blank optional fields go through as "",
                // except valuationYear and century, which carry their defaults.
                entity.AT_AT_FUNC = function;
                entity.AT_AT_ORDER = order;
                entity.AT_AT_LMLCID = locationID;

                entity.AT_AT_LMVLCD = valuationCode;
                entity.AT_AT_LMCVAL = currentValuation;
                entity.AT_AT_LMAVAL = adjustedValuation;

                entity.AT_AT_LMVLEX = exemptFlag;
                entity.AT_AT_LMVLMU = marketUseValue;
                // By this point displayPriority is either "" or the value padded to width 3 by
                // Helpers.FillZero.
                entity.AT_AT_LMVLSQ = displayPriority;

                entity.AT_AT_LMVLYY = valuationYear;
                entity.AT_AT_LMVLIE = includeExclude;
                entity.AT_AT_RELCOD = relPartyCode;

                entity.AT_AT_RELNBR = relPartyNumber;
                entity.AT_AT_YYCENT = century;
                entity.AT_AT_SRCREF = sourceRef;

                entity.AT_AT_CHGDAT = changeDate;

                // Execution happens only after every field has been set, so the entity is never
                // run with some fields missing.
                var results = entity.Execute();
                // The execution result is logged with the controller context before it is
                // returned.
                Global.LogInfo(classLogger, ControllerContext, results);

                // The result from Execute is returned to the caller without change.
                return results;
            }
        }
    }
}
