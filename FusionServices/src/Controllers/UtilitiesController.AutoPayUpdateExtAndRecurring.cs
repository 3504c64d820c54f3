/*
 * Two POST actions validate form fields and call FusionService programs, following the same read,
 * validate, assign and execute pattern. The extended AutoPay update checks mostly lengths and
 * forwards bank code, description, routing and account values under short field names. The
 * recurring-payment action requires customer, location and a non-negative amount, and it defaults
 * the due date to today. In both actions all errors are gathered and returned as a single error
 * result before any service property is set. After execution, the result is logged and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Net.Http.Formatting;
using NLog;
using System.Reflection;
using System.Web;

namespace FusionServices.Controllers
{
    /// <summary>
    /// ?? Miscellaneous utilities.
    /// </summary>
    public partial class UtilitiesController : ApiController
    {
        #region - Action Methods (PUBLIC API Methods - In default path /api/<controller>/...) -
        /// <summary>
        /// ?? Update AutoPay Account (Extended).
        /// </summary>
        /// <param name="formData">The form data.</param>
        /// <returns>Result.</returns>
        [System.Web.Http.HttpPost, System.Web.Http.Route("v3/Naviline/Utilities/AutoPayUpdateExt")]
	    public Result PostAutoPayUpdateExt([FromBody] FormDataCollection formData)
        {
            // The dynamic service object receives its short-named fields only after validation
            // succeeds. Authorization is then checked against this action method.
            dynamic fs = new FusionService("K2C2G020A", Request);
            FusionService.Authorize(base.Request, MethodBase.GetCurrentMethod());

            List<string> errs = new List<string>();

            // Each value is URL-decoded after form binding.
            string customerNumber = formData.Get("customerNumber") ?? "";          //  Required
            customerNumber = HttpUtility.UrlDecode(customerNumber);
            if (string.IsNullOrWhiteSpace(customerNumber))
            {
                //  Also check if someone used PascalCase. This is for backwards compatability.
                customerNumber = formData.Get("CustomerNumber") ?? "";
                customerNumber = HttpUtility.UrlDecode(customerNumber);
            }
            if (string.IsNullOrWhiteSpace(customerNumber))
            {
                errs.Add("customerNumber is required.");
            }
            else
            {
                // The numeric and length tests run on the raw value before FillZero. FillZero runs
                // even when an error was already recorded, but the error return prevents its
                // result from being used.
                if (!Global.IsNumeric(customerNumber) || customerNumber.Length > 9)
                {
                    errs.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                customerNumber = Helpers.FillZero(customerNumber, 9);
            }

            string locationNumber = formData.Get("locationNumber") ?? "";          //  Required
            locationNumber = HttpUtility.UrlDecode(locationNumber);
            if (string.IsNullOrWhiteSpace(locationNumber))
            {
                //  Also check if someone used PascalCase. This is for backwards compatability.
                locationNumber = formData.Get("LocationNumber") ?? "";
                locationNumber = HttpUtility.UrlDecode(locationNumber);
            }
            if (string.IsNullOrWhiteSpace(locationNumber))
            {
                errs.Add("locationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(locationNumber) || locationNumber.Length > 9)
                {
                    errs.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                locationNumber = Helpers.FillZero(locationNumber, 9);
            }

            string transactionID = formData.Get("transactionID") ?? "";        //  Optional? Default is U.
            transactionID = HttpUtility.UrlDecode(transactionID);
            if (string.IsNullOrWhiteSpace(transactionID))
            {
                //  Also check if someone used PascalCase. This is for backwards compatability.
                transactionID = formData.Get("TransactionID") ?? "";
                transactionID = HttpUtility.UrlDecode(transactionID);
            }
            // Unlike the non-extended action, this endpoint reads the code from the transactionID
            // key. A blank value defaults to "U".
            if (string.IsNullOrWhiteSpace(transactionID))
            {
                transactionID = "U";
            }
            else
            {
                if (transactionID.Length > 1)
                {
                    errs.Add("transactionID is invalid.  Max length is 1 char.");
                }
                // Only a length check precedes uppercasing; no set of allowed codes is enforced.
                transactionID = transactionID.ToUpper();
            }

            string prenoteRequired = formData.Get("prenoteRequired") ?? "";    //  Optional
            prenoteRequired = HttpUtility.UrlDecode(prenoteRequired);
            if (string.IsNullOrWhiteSpace(prenoteRequired))
            {
                //  Also check if someone used PascalCase. This is for backwards compatability.
                prenoteRequired = formData.Get("preNot") ?? "";
                prenoteRequired = HttpUtility.UrlDecode(prenoteRequired);
            }
            if (string.IsNullOrWhiteSpace(prenoteRequired))
            {
                //  Also check if someone used PascalCase. This is for backwards compatability.
                prenoteRequired = formData.Get("PreNot") ?? "";
                prenoteRequired = HttpUtility.UrlDecode(prenoteRequired);
            }
            // Here a blank prenote stays "" whatever the AutoPay type, and a non-blank value only
            // gets a length check and uppercasing, with no Y/N test.
            if (string.IsNullOrWhiteSpace(prenoteRequired))
            {
                prenoteRequired = "";
            }
            else
            {
                if (prenoteRequired.Length > 1)
                {
                    errs.Add("prenoteRequired is invalid.  Max length is 1 char.");
                }
                prenoteRequired = prenoteRequired.ToUpper();
            }

            string autoPayTypeCode = formData.Get("autoPayTypeCode") ?? "";    //  Optional
            autoPayTypeCode = HttpUtility.UrlDecode(autoPayTypeCode);
            // Whitespace-only input becomes "" so that blanks are not forwarded.
            if (string.IsNullOrWhiteSpace(autoPayTypeCode))
            {
                autoPayTypeCode = "";
            }
            else
            {
                // The type is neither uppercased nor compared with a list of allowed values here,
                // so "r" is sent as "r".
                if (autoPayTypeCode.Length > 1)
                {
                    errs.Add("autoPayTypeCode is invalid.  Max length is 1 char.");
                }
            }

            string bankRouting = formData.Get("bankRouting") ?? "";            //  Optional
            bankRouting = HttpUtility.UrlDecode(bankRouting);
            if (string.IsNullOrWhiteSpace(bankRouting))
            {
                bankRouting = "";
            }
            else
            {
                // Routing must be exactly 9 characters, so "12345678" fails. No numeric test or
                // FillZero is applied.
                if (bankRouting.Length != 9)
                {
                    errs.Add("bankRoutingVal is invalid.  Length must be 9 char.");
                }
            }

            string bankCode = formData.Get("bankCode") ?? "";
            bankCode = HttpUtility.UrlDecode(bankCode);
            if (string.IsNullOrWhiteSpace(bankCode))
            {
                bankCode = "";
            }
            else
            {
                if (bankCode.Length > 2)
                {
                    errs.Add("bankCodeVal is invalid.  Max length is 2 char.");
                }
            }

            string bankDesc = formData.Get("bankDesc") ?? "";
            bankDesc = HttpUtility.UrlDecode(bankDesc);
            if (string.IsNullOrWhiteSpace(bankDesc))
            {
                bankDesc = "";
            }
            else
            {
                if (bankDesc.Length > 25)
                {
                    errs.Add("bankDescVal is invalid.  Max length is 25 char.");
                }
            }

            string acctNumber = formData.Get("acctNumber") ?? "";
            acctNumber = HttpUtility.UrlDecode(acctNumber);
            if (string.IsNullOrWhiteSpace(acctNumber))
            {
                acctNumber = "";
            }
            else
            {
                // The account number is checked only for length (at most 17) and is sent unchanged
                // in ACCT_HASH.
                if (acctNumber.Length > 17)
                {
                    errs.Add("acctNumberVal is invalid.  Max length is 17 char.");
                }
            }

            string autoPayDay = formData.Get("autoPayDay") ?? "";
            autoPayDay = HttpUtility.UrlDecode(autoPayDay);
            if (string.IsNullOrWhiteSpace(autoPayDay))
            {
                autoPayDay = "";
            }
            else
            {
                // Unlike the non-extended action, the day is length-checked only, without a
                // numeric test.
                if (autoPayDay.Length > 2)
                {
                    errs.Add("autoPayDayVal is invalid.  Max length is 2 char.");
                }
            }


            // Errors are returned together as one ", "-joined message with code "8888".
            if (errs.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errs.ToArray()));
            }

            // These property names differ from the AT_ names used by the non-extended action. Each
            // maps one validated value, and blanks are sent as "".
            fs.TRANID = transactionID;
            fs.XXCSID = customerNumber;
            fs.XXLCID = locationNumber;
            fs.PRENOT = prenoteRequired;
            fs.AUTOPY = autoPayTypeCode;
            fs.BANKRT = bankRouting;
            fs.BNKCOD = bankCode;
            fs.BNKDSC = bankDesc;
            fs.ACCT_HASH = acctNumber;
            fs.APAYDY = autoPayDay;

            dynamic result = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;

        }


        /// <summary>
        /// ?? Recurring Payment (Auto-pay on billing due date).
        /// </summary>
        /// <param name="formData">The form data.</param>
        /// <returns>Result.</returns>
        [System.Web.Http.HttpPost, System.Web.Http.Route("v3/Naviline/Utilities/RecurringPayment")]
	    public Result PostAutoPayOnBillDueDate([FromBody] FormDataCollection formData)
        {
            // Same setup order as above: the dynamic service object is created first, then
            // authorization is checked for this method.
            dynamic fs = new FusionService("K2C2G021", Request);
            FusionService.Authorize(base.Request, MethodBase.GetCurrentMethod());

            List<string> errs = new List<string>();

            string customerNumber = formData.Get("customerNumber") ?? "";          //  Required
            customerNumber = HttpUtility.UrlDecode(customerNumber);
            if (string.IsNullOrWhiteSpace(customerNumber))
            {
                //  Also check if someone used PascalCase. This is for backwards compatability.
                customerNumber = formData.Get("CustomerNumber") ?? "";
                customerNumber = HttpUtility.UrlDecode(customerNumber);
            }
            if (string.IsNullOrWhiteSpace(customerNumber))
            {
                errs.Add("customerNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(customerNumber) || customerNumber.Length > 9)
                {
                    errs.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                customerNumber = Helpers.FillZero(customerNumber, 9);
            }

            string locationNumber = formData.Get("locationNumber") ?? "";          //  Required
            locationNumber = HttpUtility.UrlDecode(locationNumber);
            if (string.IsNullOrWhiteSpace(locationNumber))
            {
                //  Also check if someone used PascalCase. This is for backwards compatability.
                locationNumber = formData.Get("LocationNumber") ?? "";
                locationNumber = HttpUtility.UrlDecode(locationNumber);
            }
            if (string.IsNullOrWhiteSpace(locationNumber))
            {
                errs.Add("locationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(locationNumber) || locationNumber.Length > 9)
                {
                    errs.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                locationNumber = Helpers.FillZero(locationNumber, 9);
            }

            string paymentAmount = formData.Get("paymentAmount") ?? "";    //  Required
            paymentAmount = HttpUtility.UrlDecode(paymentAmount);
            if (string.IsNullOrWhiteSpace(paymentAmount))
            {
                errs.Add("paymentAmount is required.");
            }
            else
            {
                // A minus sign anywhere counts as negative, so both "-5" and "5-" are rejected.
                bool negative = paymentAmount.IndexOf('-') > -1;
                // The length limit applies to the raw text, including any point or sign.
                // "1234567.89" (10 chars) passes, while "12345678.90" (11) fails.
                if (paymentAmount.Length > 10)
                {
                    errs.Add("paymentAmount is invalid.  Max length is 10 char.");
                }
                if (negative)
                {
                    errs.Add("paymentAmount is invalid.  Negative value not allowed.");
                }
                // The conversion runs even after an error was recorded, but in that case the
                // converted value is discarded by the error return.
                paymentAmount = Helpers.GetAmount82(paymentAmount);
            }

            string dueDate = formData.Get("dueDate") ?? "";    //  Optional
            dueDate = HttpUtility.UrlDecode(dueDate);
            // This uses IsNullOrEmpty rather than IsNullOrWhiteSpace, so a whitespace-only date is
            // passed to the format check instead of being defaulted.
            if (string.IsNullOrEmpty(dueDate))
            {
                // The default is the server's local current date, written as two-digit month,
                // two-digit day and four-digit year.
                dueDate = DateTime.Now.ToString("MMddyyyy");
            }
            else
            {
                if (!Global.IsValidMMddyyyy(dueDate))
                {
                    errs.Add("dueDate is invalid.  Must be valid date in format: MMddyyyy.");
                }
            }

            // No service field is set unless every check passed.
            if (errs.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errs.ToArray()));
            }

            fs.AT_PaymentAmount = paymentAmount;        //  NOTE: Passing without the decimal.  Value should have a length of 9. The last 2 digits are the decimal.  Ex: 0000200cr = 2.00CR
            fs.AT_CustomerNumber = customerNumber;      //  Filled with leading zeros?
            fs.AT_LocationNumber = locationNumber;      //  Filled with leading zeros?
            fs.AT_DueDate = dueDate;

            // The executed result is logged and then returned unchanged.
            dynamic result = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
        #endregion - Action Methods (PUBLIC API Methods - In default path /api/<controller>/...) -
    }
}
