/*
 * Validates and normalizes the form fields of an AutoPay update request, then passes them to a
 * FusionService program call and returns that call's result. Each field is read from its camelCase
 * key, with a PascalCase or alternate key as fallback, and is URL-decoded. Failures are collected
 * rather than returned one at a time. The transaction code must be settled before the AutoPay
 * type, and the type before the prenote and bank fields, because later rules depend on earlier
 * values. Only when no errors remain are the values copied onto the dynamic service object and
 * executed.
 */
namespace 
FusionServices.Controllers {
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using NLog;

/// <summary>
/// Utility related routines
/// </summary>
public partial class UtilitiesController : ApiController
{
    /// <summary>
    /// Single call for AutoPayUpdate.
    /// </summary>
    /// <param name="formData"></param>
    /// <returns></returns>
    [HttpPost]
    [Route("v3/Naviline/Utilities/AutoPayUpdate")]
    public Result PostAutoPayUpdate([FromBody] FormDataCollection formData) {
        // The service object is dynamic, so the AT_ properties assigned further down are resolved
        // only at run time. It is built before any validation, even for requests that will be
        // rejected.
        dynamic fs = new FusionService("K2C2G020", Request);
        // Authorization is checked against this action method before any form field is read.
        FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

        // Every validation failure is appended here instead of returning at once, so a single
        // response reports all problems.
        List<string> errors = new List<string>();

        //customerNumber required
        var sCustomerNumber = formData.Get("customerNumber") ?? "";
        // The value is URL-decoded again after form binding. The camelCase key wins, and the
        // PascalCase key is read only when the camelCase one is missing or blank.
        sCustomerNumber = HttpUtility.UrlDecode(sCustomerNumber);
        if (String.IsNullOrWhiteSpace(sCustomerNumber)) {
            sCustomerNumber = formData.Get("CustomerNumber") ?? "";
            sCustomerNumber = HttpUtility.UrlDecode(sCustomerNumber);
        }
        if (String.IsNullOrWhiteSpace(sCustomerNumber)) {
            errors.Add("customerNumber is required.");
        }
        else {
            // Length is tested on the raw input, before FillZero runs, so a 10-character value
            // such as "1234567890" is rejected.
            if (!sCustomerNumber.IsNumeric() || sCustomerNumber.Length > 9) {
                errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
            }
            // FillZero also runs on values already flagged invalid. Such a result is never sent,
            // because the error return comes first.
            sCustomerNumber = sCustomerNumber.FillZero(9);
        }


        //locationNumber required
        var sLocationNumber = formData.Get("locationNumber") ?? "";
        sLocationNumber = HttpUtility.UrlDecode(sLocationNumber);
        if (String.IsNullOrWhiteSpace(sLocationNumber)) {
            sLocationNumber = formData.Get("LocationNumber") ?? "";
            sLocationNumber = HttpUtility.UrlDecode(sLocationNumber);
        }
        if (String.IsNullOrWhiteSpace(sLocationNumber)) {
            errors.Add("locationNumber is required.");
        }
        else {
            if (!sLocationNumber.IsNumeric() || sLocationNumber.Length > 9) {
                errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
            }
            sLocationNumber = sLocationNumber.FillZero(9);
        }


        //TransactionCode optional - default is "U"
        var sTransactionCode = formData.Get("transactionCode") ?? "";
        sTransactionCode = HttpUtility.UrlDecode(sTransactionCode);
        if (String.IsNullOrWhiteSpace(sTransactionCode)) {
            sTransactionCode = formData.Get("TransactionCode") ?? "";
            sTransactionCode = HttpUtility.UrlDecode(sTransactionCode);
        }
        // Defaulting to "U" matters below. A request with neither a transactionCode nor an
        // autoPayTypeCode ends with the autoPayTypeCode-required error.
        if (String.IsNullOrWhiteSpace(sTransactionCode)) {
            sTransactionCode = "U";
        }
        else {
            if (sTransactionCode.Length > 1) {
                errors.Add(
                    "transactionCode is invalid.  Max length is 1 char.");
            }
            // Uppercasing lets lower-case "u" or "v" match the U/V checks that follow.
            sTransactionCode = sTransactionCode.ToUpper();
        }


        //AutoPayTypeCode optional - required on update or validation
        //valid values: N=NoPayment(delete any payment) R=CreditCard C=Checking
        var sAutoPayTypeCode = formData.Get("autoPayTypeCode") ?? "";
        sAutoPayTypeCode = HttpUtility.UrlDecode(sAutoPayTypeCode);
        if (String.IsNullOrWhiteSpace(sAutoPayTypeCode)) {
            sAutoPayTypeCode = formData.Get("AutoPayTypeCode") ?? "";
            sAutoPayTypeCode = HttpUtility.UrlDecode(sAutoPayTypeCode);
        }
        if (String.IsNullOrWhiteSpace(sAutoPayTypeCode)) {
            // Only U and V demand a type. Any other code, e.g. "D", lets a blank type through as
            // "".
            if (sTransactionCode == "U" ||
                sTransactionCode == "V") {
                errors.Add("autoPayTypeCode required on update or validation");
            }
            else {
                sAutoPayTypeCode = "";
            }
        }
        else {
            // Length is checked before the allowed-value list, so "RR" yields both the length
            // error and the valid-values error.
            if (sAutoPayTypeCode.Length > 1) {
                errors.Add("autoPayTypeCode is invalid.  Max length is 1 char.");
            }
            sAutoPayTypeCode = sAutoPayTypeCode.ToUpper();
            if (sAutoPayTypeCode != "N" &&
                sAutoPayTypeCode != "R" &&
                sAutoPayTypeCode != "C") {
                errors.Add("autoPayTypeCode is invalid.  Vaild values: " +
                            "N=None R=CreditCard C=Checking");
            }
        }


        //prenote optional - only used on eCheck
        var sPrenoteRequired = formData.Get("prenoteRequired") ?? "";
        sPrenoteRequired = HttpUtility.UrlDecode(sPrenoteRequired);
        if (String.IsNullOrWhiteSpace(sPrenoteRequired)) {
            // The two fallback keys are tried in order: preNot, then PreNot.
            sPrenoteRequired = formData.Get("preNot") ?? "";
            sPrenoteRequired = HttpUtility.UrlDecode(sPrenoteRequired);
        }
        if (String.IsNullOrWhiteSpace(sPrenoteRequired)) {
            sPrenoteRequired = formData.Get("PreNot") ?? "";
            sPrenoteRequired = HttpUtility.UrlDecode(sPrenoteRequired);
        }
        // This relies on sAutoPayTypeCode resolved above: checking ("C") defaults the prenote to
        // "Y", and every other type defaults it to "".
        if (String.IsNullOrWhiteSpace(sPrenoteRequired)) {
            if ("C" == sAutoPayTypeCode)
                sPrenoteRequired = "Y";
            else
                sPrenoteRequired = "";
        }
        else {
            if (sPrenoteRequired.Length > 1) {
                errors.Add("prenoteRequired is invalid.  Max length is 1 char.");
            }
            sPrenoteRequired = sPrenoteRequired.ToUpper();
            //must be "Y" "N" or ""
            if ("Y" != sPrenoteRequired &&
                "N" != sPrenoteRequired &&
                "" != sPrenoteRequired) {
                errors.Add(
                    "prenoteRequired is invalid.  Must be Y/N or empty.");
            }
        }


        //bankRoutingNumber required on eCheck
        var sBankRoutingNumber = formData.Get("bankRoutingNumber") ?? "";
        sBankRoutingNumber = HttpUtility.UrlDecode(sBankRoutingNumber);
        if (String.IsNullOrWhiteSpace(sBankRoutingNumber)) {

            // Routing is only required for checking. For other types a blank value is sent as "",
            // and there is no PascalCase fallback key.
            if ("C" == sAutoPayTypeCode) {
                errors.Add("bankRoutingNumber required on eCheck");
            }
        }
        else {
            if (!sBankRoutingNumber.IsNumeric() || sBankRoutingNumber.Length > 9) {
                errors.Add(
                    "bankRoutingNumber is invalid.  Must be numeric.  Max length is 9 digits.");
            }
            // The routing number goes through FillZero, but the account number below does not and
            // is sent as given.
            sBankRoutingNumber = sBankRoutingNumber.FillZero(9);
        }


        //bankAccountNumber required on eCheck
        var sBankAccountNumber = formData.Get("bankAccountNumber") ?? "";
        sBankAccountNumber = HttpUtility.UrlDecode(sBankAccountNumber);
        if (String.IsNullOrWhiteSpace(sBankAccountNumber)) {
            if ("C" == sAutoPayTypeCode) {
                errors.Add("bankAccountNumber required on eCheck");
            }
        }
        else if (!sBankAccountNumber.IsNumeric() || sBankAccountNumber.Length > 17) {
            errors.Add(
                "bankAccountNumber is invalid.  Must be numeric.  Max length is 17 digits.");
        }

        var sAutoPayDay = formData.Get("autoPayDay") ?? "";
        sAutoPayDay = HttpUtility.UrlDecode(sAutoPayDay);
        // A blank day is accepted. Only the format is checked here, so "7" and "31" both pass.
        if (!String.IsNullOrWhiteSpace(sAutoPayDay) &&
            (!sAutoPayDay.IsNumeric() || sAutoPayDay.Length > 2)) {
            errors.Add(
                "autoPayDayVal is invalid.  Must be numeric.  Max length is 2 digits.");
        }

        if (errors.Count > 0) {
            // All messages are joined with ", " into one error result carrying code "8888".
            return FusionService.ErrorResult("8888", String.Join(", ", errors));
        }

        // All eight values are assigned, including blank ones, once every check has passed.
        fs.AT_TransactionCode = sTransactionCode;
        fs.AT_CustomerNumber = sCustomerNumber;
        fs.AT_LocationNumber = sLocationNumber;
        fs.AT_AutoPayTypeCode = sAutoPayTypeCode;
        fs.AT_BankRoutingNumber = sBankRoutingNumber;
        fs.AT_BankAccountNumber = sBankAccountNumber;
        fs.AT_PrenoteRequired = sPrenoteRequired;
        fs.AT_AutoPayDay = sAutoPayDay;

        var dataRes = fs.Execute();
        // The service result is logged before it is returned to the caller.
        Global.LogInfo(
            typeof(Global),
            classLogger,
            ControllerContext,
            dataRes);
        return dataRes;
    }
}
}
