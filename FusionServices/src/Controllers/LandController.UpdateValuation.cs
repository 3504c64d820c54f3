/*
 * Validates the form fields of a land valuation request, then drives the "LMAPI180F" service in
 * two steps on one dynamic service object. Every field is read, URL-decoded and checked in turn,
 * and each problem is added to a shared error list so that all of them are reported together. If
 * any field fails, no service call is made and a single "8888" error result comes back. Otherwise
 * a call with function "C" and the key fields runs first. Only when that call's ErrorCode is "0"
 * does a second call with function "U" send every field, and whichever result is final gets logged
 * and returned.
 */
using Newtonsoft.Json;
using System;
using System.Web.Http;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Net.Http.Formatting;

namespace FusionServices.Controllers
{
    public partial class LandController : ApiController
    {
        [HttpPost, Route("UpdateValuation")]
        public Result PostUpdateValuation(FormDataCollection formData)
        {
            // The service is built from the current request before Authorize receives that request
            // along with this method's own metadata.
            dynamic service = new FusionService("LMAPI180F", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Errors are collected rather than returned early, so a caller sees every invalid
            // field in one response.
            var errors = new List<string>();
            // The ?? "" guard means an absent field behaves exactly like a blank one in every
            // later check.
            var order = formData.Get("order") ?? "";    //optional
            order = HttpUtility.UrlDecode(order).Trim();

            // A blank order stays "" and later fails the numeric test, so the first call falls
            // back to "5".
            if (string.IsNullOrWhiteSpace(order))
            {
                order = "";
            }
            else
            {
                order = order.ToUpper();
                // The value is trimmed and upper-cased before this length check, so " a " passes
                // as "A".
                if (order.Length > 1)
                    errors.Add("order is invalid.  Max 1 char.");
            }

            var locationID = formData.Get("locationID") ?? "";    //required
            locationID = HttpUtility.UrlDecode(locationID);

            // Unlike most fields, locationID is never trimmed, so any surrounding spaces count
            // toward the nine-character limit.
            if (string.IsNullOrWhiteSpace(locationID))
                errors.Add("locationID is required.");
            else if (!Global.IsNumeric(locationID) || locationID.Length > 9)
                errors.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");

            var valuationCode = formData.Get("valuationCode") ?? "";    //required
            valuationCode = HttpUtility.UrlDecode(valuationCode);

            if (string.IsNullOrWhiteSpace(valuationCode))
            {
                errors.Add("valuationCode required.");
            }
            else
            {
                // Trimming happens before the length check, so " abcd " is accepted and stored as
                // "ABCD".
                valuationCode = valuationCode.Trim().ToUpper();
                if (valuationCode.Length > 4)
                {
                    errors.Add("valuationCode is invalid.  Max of 4 char.");
                }
            }

            var currentValuation = formData.Get("currentValuation") ?? "";    //optional
            currentValuation = HttpUtility.UrlDecode(currentValuation);

            if (string.IsNullOrWhiteSpace(currentValuation))
                currentValuation = "";
            else if (!Global.IsDecimal2(currentValuation) || currentValuation.Length > 12)
                errors.Add("currentValuation is invalid.  Must be numeric.  Max of 12 digits.");

            var adjustedValuation = formData.Get("adjustedValuation") ?? "";    //optional
            adjustedValuation = HttpUtility.UrlDecode(adjustedValuation);

            if (string.IsNullOrWhiteSpace(adjustedValuation))
                adjustedValuation = "";
            else if (!Global.IsDecimal2(adjustedValuation) || adjustedValuation.Length > 12)
                errors.Add("adjustedValuation is invalid.  Must be numeric.  Max of 12 digits.");

            var exemptFlag = formData.Get("exemptFlag") ?? "";    //optional
            exemptFlag = HttpUtility.UrlDecode(exemptFlag);

            if (string.IsNullOrWhiteSpace(exemptFlag))
                exemptFlag = "";
            else
            {
                exemptFlag = exemptFlag.Trim().ToUpper();
                if (exemptFlag.Length > 1)
                    errors.Add("exemptFlag is invalid.  Max of 1 char.");
            }

            var marketUseValue = formData.Get("marketUseValue") ?? "";   //optional
            marketUseValue = HttpUtility.UrlDecode(marketUseValue);

            if (string.IsNullOrWhiteSpace(marketUseValue))
                marketUseValue = "";
            else
            {
                marketUseValue = marketUseValue.Trim().ToUpper();
                if (marketUseValue.Length > 1)
                    errors.Add("marketUseValue is invalid.  Max of 1 char.");
                else if (marketUseValue != "M" && marketUseValue != "U")
                    errors.Add("marketUseValue is invalid.  Must be M or U");
            }

            var displayPriority = formData.Get("displayPriority") ?? "";   //optional
            displayPriority = HttpUtility.UrlDecode(displayPriority);

            if (string.IsNullOrWhiteSpace(displayPriority))
                displayPriority = "";
            else
            {
                displayPriority = displayPriority.Trim();
                if (!Global.IsNumeric(displayPriority) || displayPriority.Length > 3)
                    errors.Add("displayPriority is invalid.  Max of 3 digits.");

                // FillZero runs after the checks even when the value was flagged, but a flagged
                // value is never sent because errors stop the request first.
                displayPriority = Helpers.FillZero(displayPriority, 3);
            }
            var valuationYear = formData.Get("valuationYear") ?? "";   //optional
            valuationYear = HttpUtility.UrlDecode(valuationYear);

            if (string.IsNullOrWhiteSpace(valuationYear))
                valuationYear = DateTime.Now.ToString("yy");
            else if (!Global.IsNumeric(valuationYear) || valuationYear.Length > 2)
                errors.Add("valuationYear is invalid.  Must be 2 decimal year");

            var includeExclude = formData.Get("includeExclude") ?? "";   //optional
            includeExclude = HttpUtility.UrlDecode(includeExclude);

            if (string.IsNullOrWhiteSpace(includeExclude))
                includeExclude = "";
            else if (!Global.IsNumeric(includeExclude) || includeExclude.Length > 1)
                errors.Add("includeExclude is invalid.  Max of 1 digit.");

            var relPartyCode = formData.Get("relPartyCode") ?? "";   //optional
            relPartyCode = HttpUtility.UrlDecode(relPartyCode);

            if (string.IsNullOrWhiteSpace(relPartyCode))
                relPartyCode = "";
            else
            {
                relPartyCode = relPartyCode.Trim().ToUpper();
                // After trimming and upper-casing, "Y" is the only accepted value.
                if (relPartyCode != "Y" || relPartyCode.Length > 1)
                    errors.Add("relPartyCode is invalid.  Max of 9 digit.");
            }

            var relPartyNumber = formData.Get("relPartyNumber") ?? "";   //optional
            relPartyNumber = HttpUtility.UrlDecode(relPartyNumber);

            if (string.IsNullOrWhiteSpace(relPartyNumber))
                relPartyNumber = "";
            else if (!Global.IsNumeric(relPartyNumber) || relPartyNumber.Length > 9)
                errors.Add("relPartyNumber is invalid.  Max of 9 digit.");

            var century = formData.Get("century") ?? "";   //optional
            century = HttpUtility.UrlDecode(century);

            if (string.IsNullOrWhiteSpace(century))
                century = "1";
            else if (!Global.IsNumeric(century) || century.Length > 1)
                errors.Add("century is invalid.  Max of 1 digit.");

            var sourceRef = formData.Get("sourceRef") ?? "";   //optional
            sourceRef = HttpUtility.UrlDecode(sourceRef);

            if (string.IsNullOrWhiteSpace(sourceRef))
                sourceRef = "";
            else if (sourceRef.Length > 7)
                errors.Add("sourceRef is invalid.  Max of 7 chars.");

            var changeDate = formData.Get("changeDate") ?? "";   //optional
            changeDate = HttpUtility.UrlDecode(changeDate);

            if (string.IsNullOrWhiteSpace(changeDate))
                changeDate = "1" + DateTime.Now.ToString("yyMMdd");
            else if (!Global.IsValidCyyMMdd(changeDate) || changeDate.Length > 7)
                errors.Add("changeDate is invalid.  Must be valid date in format CyyMMdd.");



            if (errors.Count > 0)
            {
                // Messages are joined with ", ", so two failures arrive as one string holding
                // both.
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            Result result = null;
            // The first call sends only the key fields, with function "C".
            service.AT_AT_FUNC = "C";
            service.AT_AT_LMLCID = locationID;   //Location Number

            service.AT_AT_LMVLCD = valuationCode;    //valuation code being added, changed, or deleted
            service.AT_AT_LMVLYY = valuationYear;    //valuation year for the LMVL that is being created.
            service.AT_AT_YYCENT = century;

            // A blank or letter order such as "A" becomes "5" here, while a single digit passes
            // through unchanged.
            if (!Global.IsNumeric(order))
            {
                service.AT_AT_ORDER = "5";
            }
            else
            {
                service.AT_AT_ORDER = order;
            }

            Result firstResult = service.Execute();
            // The outcome of the first call is judged only by the ErrorCode output parameter,
            // compared as a string.
            string ErrorCode = firstResult.OutputParms["ErrorCode"].ToString();


            // The update runs only when the first call reports "0".
            if (ErrorCode == "0")
            {
                //call 2nd time to update the data
                order = order.ToUpper();
                // Only "A" or "1" is kept here, so "5", another digit or a blank order all become
                // "1".
                if (!("A" == order || "1" == order))
                {
                    service.AT_AT_ORDER = "1";
                }
                else
                {
                    service.AT_AT_ORDER = order;
                }
                // The same service object is reused, so the key fields are assigned again together
                // with every optional field, and unsupplied ones go out as "".
                service.AT_AT_FUNC = "U";
                service.AT_AT_LMLCID = locationID;   //Location Number
                service.AT_AT_LMVLCD = valuationCode;
                service.AT_AT_LMVLYY = valuationYear;
                service.AT_AT_YYCENT = century;
                service.AT_AT_LMCVAL = currentValuation;
                service.AT_AT_LMAVAL = adjustedValuation;
                service.AT_AT_LMVLEX = exemptFlag;
                service.AT_AT_LMVLMU = marketUseValue;
                service.AT_AT_LMVLSQ = displayPriority;
                service.AT_AT_LMVLIE = includeExclude;
                service.AT_AT_RELCOD = relPartyCode;
                service.AT_AT_RELNBR = relPartyNumber;
                service.AT_AT_SRCREF = sourceRef;
                service.AT_AT_CHGDAT = changeDate;
                result = service.Execute();
            }
            else
            {
                // When the first call fails, its result is returned as-is and no update is
                // attempted.
                result = firstResult;
            }

            // Logging happens on both paths, so each request that passed validation records the
            // result actually returned.
            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }

    }
}
