/*
 * Handles a POST of URL-encoded form fields by validating and normalizing customer, location,
 * transaction and prenote values, passing them to a FusionService program call, and returning its
 * output parameters as a result list. Each field is read under its preferred key first, then under
 * alternate keys. Every validation problem is gathered before any call is made, and a single error
 * result is returned if any exist. The bank rate is hidden, and the account number is cut to its
 * last four characters before the result is logged and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Http;
using System.Net.Http.Formatting;

using Newtonsoft.Json;
using System.Dynamic;

namespace FusionServices.Controllers
{
    public partial class UtilitiesController : ApiController
    {

        [HttpPost]
        [Route("v3/Naviline/Utilities/AutoPay")]
        public Result PostAutoPay([FromBody] FormDataCollection formData)
        {
            // Declared dynamic so that the parameter properties assigned below compile without the
            // type declaring them.
            dynamic fusionService = new FusionService("K2C2G020A", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Problems accumulate here rather than returning on the first one, so a caller sees
            // every bad field in one response.
            var errors = new List<string>();

            // The ?? "" keeps UrlDecode from getting null when the key is absent. The capitalized
            // key is tried only when the lowercase one is missing or whitespace.
            var customerNumber = formData.Get("customerNumber") ?? "";
            customerNumber = HttpUtility.UrlDecode(customerNumber);
            if (string.IsNullOrWhiteSpace(customerNumber))
            {
                customerNumber = formData.Get("CustomerNumber") ?? "";
                customerNumber = HttpUtility.UrlDecode(customerNumber);
            }
            if (string.IsNullOrWhiteSpace(customerNumber))
            {
                errors.Add("customerNumber is required.");
            }
            else
            {
                // Length is checked on the decoded string before Helpers.FillZero(…, 9) runs.
                // FillZero runs even when an error was added, but that value is never sent because
                // the error return happens first.
                if ((!Global.IsNumeric(customerNumber)) || (customerNumber.Length > 9) )
                {
                    errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                customerNumber = Helpers.FillZero(customerNumber, 9);
            }

            var locationNumber = formData.Get("locationNumber") ?? "";
            locationNumber = HttpUtility.UrlDecode(locationNumber);
            if (string.IsNullOrWhiteSpace(locationNumber))
            {
                locationNumber = formData.Get("LocationNumber") ?? "";
                locationNumber = HttpUtility.UrlDecode(locationNumber);
            }
            if (string.IsNullOrWhiteSpace(locationNumber))
            {
                errors.Add("locationNumber is required.");
            }
            else
            {

                if ((!Global.IsNumeric(locationNumber)) || (locationNumber.Length > 9))
                {
                    errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                locationNumber = Helpers.FillZero(locationNumber, 9);
            }

            var transactionID = formData.Get("transactionID") ?? "";
            transactionID = HttpUtility.UrlDecode(transactionID);
            if (string.IsNullOrWhiteSpace(transactionID))
            {
                transactionID = formData.Get("TransactionID") ?? "";
                transactionID = HttpUtility.UrlDecode(transactionID);
            }
            if (string.IsNullOrWhiteSpace(transactionID))
            {
                // A missing or blank transactionID defaults to "R" instead of producing an error.
                transactionID = "R";
            }
            else
            {

                if (transactionID.Length > 1)
                {
                    errors.Add("transactionID is invalid.  Max length is 1 char.");
                }
                // Uppercasing makes "r" and "R" equivalent.
                transactionID = transactionID.ToUpper();
            }

            // Three keys are tried in order: prenoteRequired, preNot, PreNot. The first one
            // holding non-whitespace text wins.
            var prenoteRequired = formData.Get("prenoteRequired") ?? "";
            prenoteRequired = HttpUtility.UrlDecode(prenoteRequired);
            if (string.IsNullOrWhiteSpace(prenoteRequired))
            {
                prenoteRequired = formData.Get("preNot") ?? "";
                prenoteRequired = HttpUtility.UrlDecode(prenoteRequired);
            }
            if (string.IsNullOrWhiteSpace(prenoteRequired))
            {
                prenoteRequired = formData.Get("PreNot") ?? "";
                prenoteRequired = HttpUtility.UrlDecode(prenoteRequired);
            }
            if (string.IsNullOrWhiteSpace(prenoteRequired))
            {
                // Blank input becomes an empty string rather than a default, so PRENOT never
                // receives whitespace.
                prenoteRequired = "";
            }
            else
            {
                if (prenoteRequired.Length > 1)
                {
                    errors.Add("prenoteRequired is invalid.  Max length is 1 char.");
                }
                prenoteRequired = prenoteRequired.ToUpper();
            }



            if (errors.Count > 0)
            {
                // The messages are joined with ", ". For example, with both IDs missing the text
                // is "customerNumber is required., locationNumber is required.".
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }
            
            // Only reached when every check passed, so the IDs have gone through FillZero and the
            // two single-character fields are uppercased or defaulted.
            fusionService.TRANID = transactionID;
            fusionService.XXCSID = customerNumber;
            fusionService.XXLCID = locationNumber;
            fusionService.PRENOT = prenoteRequired;

            var response = fusionService.Execute();

            // This array and returnValues are matched by index, so their orders must stay the
            // same.
            var returnNames = new string[] { "AutoPay", "BankRate", "BankCode", "BankDescription", "AccountNumber", "AutoPayDescription", "AutoPayDay","CustomerFlag", "ErrorCode", "ErrorMessage" };

            string errorCode = response.OutputParms["ErrorCode"].ToString();
            string errorMessage = response.OutputParms["ErrorMessage"].ToString();
            string autoPay = response.OutputParms["AutoPay"].ToString();

            // TrimEnd makes a blank-padded value count as empty. Any non-blank rate becomes nine
            // asterisks, and an empty one stays empty.
            string bankRate = response.OutputParms["BankRate"].ToString().TrimEnd();
            if (bankRate.Length > 0)
            {
                bankRate = "*********";
            }

            string bankCode = response.OutputParms["BankCode"].ToString();
            string bankDescription = response.OutputParms["BankDescription"].ToString();

            string accountNumber = response.OutputParms["AccountNumber"].ToString().TrimEnd();
            if (accountNumber.Length > 0)
            {
                // Math.Max handles values shorter than four characters. "12" becomes
                // "*********12", and "123456789" becomes "*********6789".
                var lastFour = accountNumber.Substring(Math.Max(0, accountNumber.Length - 4));
                accountNumber = "*********" + lastFour;
            }

            string autoPayDescription = response.OutputParms["AutoPayDescription"].ToString();
            string autoPayDay = response.OutputParms["AutoPayDay"].ToString();
            string customerFlag = response.OutputParms["CustomerFlag"].ToString();

            var returnValues = new string[] {
                autoPay,
                bankRate,
                bankCode,
                bankDescription,
                accountNumber,
                autoPayDescription,
                autoPayDay,
                customerFlag,
                errorCode,
                errorMessage };


            // response now holds the built list rather than the raw execute result, so the raw
            // output parameters are neither logged nor returned.
            response = FusionService.BuildResultList(returnNames, returnValues);



            // The logged result carries the already hidden bank rate and shortened account number.
            Global.LogInfo(classLogger, ControllerContext, response);

            return response;
        }

    }
}
