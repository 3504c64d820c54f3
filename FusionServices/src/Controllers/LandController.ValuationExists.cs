/*
 * Handles a POST that reads valuation fields from form data, checks each one, and on success sends
 * a change request through a FusionService object built for LMAPI180F. Each field is read the same
 * way: a missing key becomes an empty string, the value is URL-decoded, and a whitespace-only
 * value is left blank, given a default, or reported as required. Problems are collected in one
 * list rather than returned at the first failure. Only when the list is empty are the function
 * code, location, valuation code, year, century and order set on the service object and executed.
 * The result is then logged and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using FusionServices.Models;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.UI;
using static FusionServices.FusionService;
using NLog;
using Newtonsoft.Json.Linq;
using System.Reflection;

namespace FusionServices.Controllers
{
    public partial class LandController : ApiController
    {
        #region call LMAPI180F to route valuation into LAND
        /// <summary>
        /// Bound to the ValuationExists route, so every input arrives as a string in the form
        /// collection and is only checked below.
        /// </summary>
        [HttpPost, Route("ValuationExists")]
        public Result PostValuationExists(FormDataCollection formData)
        {
            // The service object is dynamic, so the AT_AT_ property assignments further down are
            // resolved at run time and not checked by the compiler.
            dynamic fs = new FusionService("LMAPI180F", Request);
            // Authorization is checked with the current method's reflection info before any form
            // field is read.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Each failed check appends a message here, so a caller sees every rejected field in a
            // single error result.
            List<string> errors = new List<string>();

            // A blank order defaults to 5 to read in the latest valuation for this LMLCID.
            string order = formData.Get("order") ?? "";
            // Trimming after decoding means padded input such as " 3 " is checked as "3".
            order = HttpUtility.UrlDecode(order).Trim();

            if (String.IsNullOrWhiteSpace(order))
            {
                order = "5";
            }
            else
            {
                // Upper-casing lets a letter pass the one-character check: "a" becomes "A", is
                // accepted here, and is later replaced by 5 when the service fields are set.
                order = order.ToUpper();
                if (order.Length > 1)
                {
                    errors.Add("order is invalid.  Max 1 char.");
                }
            }

            string locationID = formData.Get("locationID") ?? "";
            // Unlike most fields, this value is not trimmed, so surrounding spaces stay part of
            // the string given to the numeric and length checks.
            locationID = HttpUtility.UrlDecode(locationID);
            if (String.IsNullOrWhiteSpace(locationID))
            {
                errors.Add("locationID is required.");
            }
            else if (!Global.IsNumeric(locationID) || locationID.Length > 9)
            {
                errors.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
            }

            string valuationCode = formData.Get("valuationCode") ?? "";
            valuationCode = HttpUtility.UrlDecode(valuationCode);
            if (String.IsNullOrWhiteSpace(valuationCode))
            {
                errors.Add("valuationCode required.");
            }
            else
            {
                // Normalised to trimmed upper case so the four-character limit applies to the
                // value actually sent, e.g. " ab1 " becomes "AB1".
                valuationCode = valuationCode.Trim().ToUpper();
                if (valuationCode.Length > 4)
                {
                    errors.Add("valuationCode is invalid.  Max of 4 char.");
                }
            }

            string currentValuation = formData.Get("currentValuation") ?? "";
            currentValuation = HttpUtility.UrlDecode(currentValuation);
            if (String.IsNullOrWhiteSpace(currentValuation))
            {
                currentValuation = "";  //blanks allowed
            }
            else
            {
                // The 12-character limit counts every character of the decoded string, so a
                // decimal point uses up part of it.
                if (!Global.IsDecimal2(currentValuation) || currentValuation.Length > 12)
                {
                    errors.Add("currentValuation is invalid.  Must be numeric.  Max of 12 digits.");
                }
            }

            string adjustedValuation = formData.Get("adjustedValuation") ?? "";
            adjustedValuation = HttpUtility.UrlDecode(adjustedValuation);
            if (String.IsNullOrWhiteSpace(adjustedValuation))
            {
                adjustedValuation = "";  //blanks allowed
            }
            else
            {
                if (!Global.IsDecimal2(adjustedValuation) || adjustedValuation.Length > 12)
                {
                    errors.Add("adjustedValuation is invalid.  Must be numeric.  Max of 12 digits.");
                }
            }

            string exemptFlag = formData.Get("exemptFlag") ?? "";
            exemptFlag = HttpUtility.UrlDecode(exemptFlag);
            if (String.IsNullOrWhiteSpace(exemptFlag))
            {
                exemptFlag = "";  //blanks allowed
            }
            else
            {
                exemptFlag = exemptFlag.Trim().ToUpper();
                if (exemptFlag.Length > 1)
                {
                    errors.Add("exemptFlag is invalid.  Max of 1 char.");
                }
            }

            string marketUseValue = formData.Get("marketUseValue") ?? "";
            marketUseValue = HttpUtility.UrlDecode(marketUseValue);
            if (String.IsNullOrWhiteSpace(marketUseValue))
            {
                marketUseValue = "";  //blanks allowed
            }
            else
            {
                // Upper-casing means "m" and "u" are accepted, and after the length check any
                // other single character such as "X" is rejected.
                marketUseValue = marketUseValue.Trim().ToUpper();
                if (marketUseValue.Length > 1)
                {
                    errors.Add("marketUseValue is invalid.  Max of 1 char.");
                }
                else if (marketUseValue != "M" && marketUseValue != "U")
                {
                    errors.Add("marketUseValue is invalid.  Must be M or U");
                }
            }

            string displayPriority = formData.Get("displayPriority") ?? "";
            displayPriority = HttpUtility.UrlDecode(displayPriority);
            if (String.IsNullOrWhiteSpace(displayPriority))
            {
                displayPriority = "";  //blanks allowed
            }
            else
            {
                displayPriority = displayPriority.Trim();
                if (!Global.IsNumeric(displayPriority) || displayPriority.Length > 3)
                {
                    errors.Add("displayPriority is invalid.  Max of 3 digits.");
                }
                // FillZero is called with the trimmed value and a width of 3, even when the check
                // above has just added an error.
                displayPriority = Helpers.FillZero(displayPriority, 3);
            }

            string valuationYear = formData.Get("valuationYear") ?? "";
            valuationYear = HttpUtility.UrlDecode(valuationYear);
            if (String.IsNullOrWhiteSpace(valuationYear))
            {
                // A blank year defaults to the last two digits of the server's current local year.
                valuationYear = DateTime.Now.ToString("yy");
            }
            else if (!Global.IsNumeric(valuationYear) || valuationYear.Length > 2)
            {
                errors.Add("valuationYear is invalid.  Must be 2 decimal year");
            }

            string includeExclude = formData.Get("includeExclude") ?? "";
            includeExclude = HttpUtility.UrlDecode(includeExclude);
            if (String.IsNullOrWhiteSpace(includeExclude))
            {
                includeExclude = "";  //blanks allowed
            }
            else if (!Global.IsNumeric(includeExclude) || includeExclude.Length > 1)
            {
                errors.Add("includeExclude is invalid.  Max of 1 digit.");
            }

            string relPartyCode = formData.Get("relPartyCode") ?? "";
            relPartyCode = HttpUtility.UrlDecode(relPartyCode);
            if (String.IsNullOrWhiteSpace(relPartyCode))
            {
                relPartyCode = "";  //blanks allowed
            }
            else
            {
                relPartyCode = relPartyCode.Trim().ToUpper();
                // After upper-casing, Y is the only accepted value, so "y" passes and any other
                // text is reported.
                if (relPartyCode != "Y" || relPartyCode.Length > 1)
                {
                    errors.Add("relPartyCode is invalid.  Max of 9 digit.");
                }
            }

            string relPartyNumber = formData.Get("relPartyNumber") ?? "";
            relPartyNumber = HttpUtility.UrlDecode(relPartyNumber);
            if (String.IsNullOrWhiteSpace(relPartyNumber))
            {
                relPartyNumber = "";  //blanks allowed
            }
            else if (!Global.IsNumeric(relPartyNumber) || relPartyNumber.Length > 9)
            {
                errors.Add("relPartyNumber is invalid.  Max of 9 digit.");
            }

            string century = formData.Get("century") ?? "";
            century = HttpUtility.UrlDecode(century);
            if (String.IsNullOrWhiteSpace(century))
            {
                // A blank century defaults to "1", the same leading digit used for the default
                // changeDate below.
                century = "1";
            }
            else if (!Global.IsNumeric(century) || century.Length > 1)
            {
                errors.Add("century is invalid.  Max of 1 digit.");
            }

            string sourceRef = formData.Get("sourceRef") ?? "";
            sourceRef = HttpUtility.UrlDecode(sourceRef);
            if (String.IsNullOrWhiteSpace(sourceRef))
            {
                sourceRef = "";  //blanks allowed
            }
            else if (sourceRef.Length > 7)
            {
                errors.Add("sourceRef is invalid.  Max of 7 chars.");
            }

            string changeDate = formData.Get("changeDate") ?? "";   // assumed in century +1 format
            changeDate = HttpUtility.UrlDecode(changeDate);
            if (String.IsNullOrWhiteSpace(changeDate))
            {
                // The default is seven characters: the digit 1 followed by today's local date as
                // two-digit year, month and day, which matches the CyyMMdd shape checked in the
                // else branch.
                changeDate = "1" + DateTime.Now.ToString("yyMMdd");   // dates in century +1 format
            }
            else if (!Global.IsValidCyyMMdd(changeDate) || changeDate.Length > 7)
            {
                errors.Add("changeDate is invalid.  Must be valid date in format CyyMMdd.");
            }

            // All messages are joined with a comma and space, so a request missing both locationID
            // and valuationCode gets "locationID is required., valuationCode required." in one
            // result.
            if (errors.Count > 0)
            {
                return (FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray())));
            }

            Result res = null;

            // Function code C is set here together with the validated location, valuation code,
            // year and century before the order is chosen.
            fs.AT_AT_FUNC = "C";
            fs.AT_AT_LMLCID = locationID;
            fs.AT_AT_LMVLCD = valuationCode;
            fs.AT_AT_LMVLYY = valuationYear;
            fs.AT_AT_YYCENT = century;

            // Validation only limits order to one character, so a non-digit reaching this point is
            // replaced by 5, the same value used when order was blank.
            if (!Global.IsNumeric(order))
            {
                fs.AT_AT_ORDER = "5";
            }
            else
            {
                fs.AT_AT_ORDER = order;
            }

            // The Result from Execute is returned as is, with no check here of whether it reports
            // success.
            res = fs.Execute();

            // The result is logged through the class logger with the controller context before it
            // is returned.
            Global.LogInfo(classLogger, ControllerContext, res);

            return (res);
        }
        #endregion
    }
}
