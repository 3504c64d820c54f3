/*
 * Reads a form-encoded renewal update, checks and normalizes each field, then copies the values
 * onto a dynamic FusionService object and executes it. Every field is read, URL-decoded and
 * checked, and problems are collected into one list instead of stopping at the first one, so the
 * caller gets every message at once. If any error was recorded, an error result with code "8888"
 * is returned and the service is never executed. Otherwise the checked values are assigned, the
 * service output is logged, and that output is returned as a Result.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
  public partial class OccupationalLicenseController : ApiController
  {
    /// <summary>
    ///  Update Renewal Information
    /// </summary>
    [HttpPost, Route("UpdateRenewalInformation")]
    public Result PostUpdateRenewalInformation([FromBody]FormDataCollection formData)
    {
      // Because service is dynamic, the property names assigned below are bound only at run time,
      // so a mistyped property name shows up when the request runs rather than when the code
      // compiles.
      dynamic service = new FusionService("K6APII09B", Request);
      // Authorization runs before any form field is read or checked.
      FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

      // Each check appends to this list. The list is inspected once, after the last field, so
      // every message is reported together.
      var errors = new List<string>();

      // The ?? "" turns an absent field into an empty string, so the empty-value check treats a
      // missing field the same way as a blank one.
      var function = formData.Get("function") ?? "";

      function = HttpUtility.UrlDecode(function).Trim();
      if (String.IsNullOrWhiteSpace(function))
      {
        errors.Add("function is required.");
      }
      else
      {
        // The value is still uppercased after a length error, but the error stops the request
        // before the value is used.
        if (function.Length > 1) { errors.Add("function is invalid.  Max length is 1 char."); }
        function = function.ToUpper();
      }


      var licenseYear = formData.Get("licenseYear") ?? "";
      licenseYear = HttpUtility.UrlDecode(licenseYear);
      if (String.IsNullOrWhiteSpace(licenseYear))
      {
        errors.Add("licenseYear is required.");
      }
      else
      {
        // A four-character year keeps only its last two characters: "4321" becomes "21". A
        // three-character value is not shortened and fails the length check below.
        if (licenseYear.Length == 4)
        {
          var firstLength = licenseYear.Length;
          licenseYear = licenseYear.Substring(firstLength - 2, 2); // last 2 digits
        }
        if (!Global.IsNumeric(licenseYear) || licenseYear.Length > 2) { errors.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits."); }

        // FillZero runs even after a failed check. This does no harm because any recorded error
        // returns before the assignments.
        licenseYear = Helpers.FillZero(licenseYear, 2);  // 2 digits
      }


      var licenseNumber = formData.Get("licenseNumber") ?? "";
      licenseNumber = HttpUtility.UrlDecode(licenseNumber);
      if (String.IsNullOrWhiteSpace(licenseNumber))
      {
        errors.Add("licenseNumber is required.");
      }
      else
      {
        if (!Global.IsNumeric(licenseNumber) || licenseNumber.Length > 8) { errors.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits."); }

        licenseNumber = Helpers.FillZero(licenseNumber, 8);  // 8 digits
      }

      var grossReceipts = formData.Get("grossReceipts") ?? "";
      grossReceipts = HttpUtility.UrlDecode(grossReceipts); // $300.00
      // grossReceipts is optional. A blank value skips every step here and is passed to the
      // service as it was decoded.
      if (!String.IsNullOrWhiteSpace(grossReceipts))
      {
        if (!Global.IsAmount(grossReceipts)) { errors.Add("grossReceipts is invalid.  Must be dollar amount. Ex. $12.34.   Max length is 11 digits."); }

        // The 11-character limit applies to the value returned by Global.RemoveDecimal, not to the
        // raw input.
        grossReceipts = Global.RemoveDecimal(grossReceipts);

        if (grossReceipts.Length > 11) { errors.Add("grossReceipts is invalid.  Max length is 11 digits."); }

        grossReceipts = Helpers.FillZero(grossReceipts, 11);  // 11 digits
      }

      var renewDate = formData.Get("renewDate") ?? "";
      renewDate = HttpUtility.UrlDecode(renewDate).Trim();
      // renewDate is optional. A non-blank value only has its MMddyyyy format checked and is
      // passed on without padding.
      if (!String.IsNullOrWhiteSpace(renewDate) && !Global.IsValidMMddyyyy(renewDate))
      {
        errors.Add("renewDate is invalid.  Must be date in format MMddyyyy.  Max length is 8 digits.");
      }

  
      var reasonCode = formData.Get("addlChgReqCode") ?? "";
      reasonCode = HttpUtility.UrlDecode(reasonCode);
      if (!String.IsNullOrWhiteSpace(reasonCode) && (reasonCode.Length > 10)) { errors.Add("addlChgReqCode is invalid.  Max length is 10 characters."); }


      var reasonTxt = formData.Get("addlChgReqDesc") ?? "";
      reasonTxt = HttpUtility.UrlDecode(reasonTxt);
      if (!String.IsNullOrWhiteSpace(reasonTxt) && (reasonTxt.Length > 40)) { errors.Add("addlChgReqDesc is invalid.  Max length is 40 characters."); }


      // outCode is required only when function is C or R. For any other function a blank value is
      // accepted.
      var outCode = formData.Get("outCode"); // outCode is REQUIRED for functions C and R.
      outCode = HttpUtility.UrlDecode(outCode);
      if (String.IsNullOrWhiteSpace(outCode))
      {
        if (function == "C" || function == "R") { errors.Add("outCode is required for functions C and R"); }
      }

      // unitCharge, unitMeasure and quantity are optional in general but each one becomes required
      // when function is C.
      var unitCharge = formData.Get("unitCharge") ?? "";
      unitCharge = HttpUtility.UrlDecode(unitCharge);
      if (!String.IsNullOrWhiteSpace(unitCharge))
      {
        if (unitCharge.Length > 10) { errors.Add("unitCharge is invalid.  Max length is 10 characters."); }
      }
      else if (function == "C") { errors.Add("unit charge is required if function is C"); }

      var unitMeasure = formData.Get("unitMeasure") ?? "";
      unitMeasure = HttpUtility.UrlDecode(unitMeasure);
      if (!String.IsNullOrWhiteSpace(unitMeasure))
      {
        if (unitMeasure.Length > 2) { errors.Add("unitMeasure is invalid.  Max length is 2 characters."); }
      }
      else if (function == "C") { errors.Add("unit of measure is required if function is C"); }

      var quantity = formData.Get("quantity") ?? "";  //12.34  
      quantity = HttpUtility.UrlDecode(quantity);
      if (!String.IsNullOrWhiteSpace(quantity))
      {
        quantity = Global.RemoveDollar(quantity);  // 12.3  or 123
        // A decimal quantity is rebuilt as seven whole-number positions plus two decimal
        // positions, so "12.3" becomes 9 characters with the point dropped. A whole number such as
        // "123" gets two zero decimal positions appended instead, so both layouts read the same
        // digits the same way.
        if (quantity.Contains("."))
        {
          // Example: "12.3" splits into firstPart "12" and afterPeriod "3". A leading point such
          // as ".5" gives an empty firstPart.
          var indexPeriod = quantity.IndexOf(".");
          var firstPart = quantity.Substring(0, indexPeriod); //12.3 
          var afterPeriod = quantity.Substring(indexPeriod + 1);
          // Digits after the point are padded but never cut, so "1.234" ends up with 10 characters
          // and fails the 9-digit check.
          quantity = Helpers.FillZero(firstPart, 7) + afterPeriod.PadRight(2, '0');
        }
        else
        {
          // "123" becomes "12300", two implied decimal places. FillZero below brings it to the
          // width of 9.
          quantity = quantity + "00";
        }

        // For a whole number, eight or more digits plus the appended "00" exceed 9 characters and
        // are rejected here.
        if (quantity.Length > 9) { errors.Add("quantity is invalid.  Max length is 9 digits, with 2 decimal places.  Ex 12345.67"); }

        quantity = Helpers.FillZero(quantity, 9);  // 9 pad zeroes
      }
      else if (function == "C") { errors.Add("quantity is required if function is C"); }
      // docName and docExpDate are required only when function is R.
      var documentName = formData.Get("docName") ?? "";
      documentName = HttpUtility.UrlDecode(documentName);
      if (!String.IsNullOrWhiteSpace(documentName))
      {
        if (documentName.Length > 15) { errors.Add("docName is invalid.  Max length is 15 char."); }
      }
      else if (function == "R") { errors.Add("document name is required if function is R"); }

      var docExpDate = formData.Get("docExpDate") ?? "";
      docExpDate = HttpUtility.UrlDecode(docExpDate).Trim();
      if (!String.IsNullOrWhiteSpace(docExpDate))
      {
        if (!Global.IsValidMMddyyyy(docExpDate))
        {
          errors.Add("docExpDate is invalid.  Must be date in format MMddyyyy.  Max length is 8 digits.");
        }
      }
      else if (function == "R") { errors.Add("document expiration date is required if function is R"); }


      var renewPeriod = formData.Get("renewPeriod") ?? "";
      renewPeriod = HttpUtility.UrlDecode(renewPeriod).Trim();
      // A blank renewPeriod defaults to "Y", so the service always receives a value for this
      // field.
      if (String.IsNullOrWhiteSpace(renewPeriod)) { renewPeriod = "Y"; }
      else
      {
        if (renewPeriod.Length > 1) { errors.Add("renewPeriod is invalid.  Max length is 1 char."); }
        renewPeriod = renewPeriod.ToUpper();
      }

      // The applicant fields are all optional. They are checked only for length and passed on as
      // decoded, without trimming or padding.
      var applName = formData.Get("applName") ?? "";
      applName = HttpUtility.UrlDecode(applName);
      if (!String.IsNullOrWhiteSpace(applName) && applName.Length > 30) { errors.Add("applName is invalid.  Max length is 30 characters."); }

      var applAddr1 = formData.Get("applAddr1") ?? "";
      applAddr1 = HttpUtility.UrlDecode(applAddr1);
      if (!String.IsNullOrWhiteSpace(applAddr1) && applAddr1.Length > 30) { errors.Add("applAddr1 is invalid.  Max length is 30 characters."); }

      var applAddr2 = formData.Get("applAddr2") ?? "";
      applAddr2 = HttpUtility.UrlDecode(applAddr2);
      if (!String.IsNullOrWhiteSpace(applAddr2) && applAddr2.Length > 30) { errors.Add("applAddr2 is invalid.  Max length is 30 characters."); }

      var applAddr3 = formData.Get("applAddr3") ?? "";
      applAddr3 = HttpUtility.UrlDecode(applAddr3);
      if (!String.IsNullOrWhiteSpace(applAddr3) && applAddr3.Length > 30) { errors.Add("applAddr3 is invalid.  Max length is 30 characters."); }

      var applZip = formData.Get("applZip") ?? "";
      applZip = HttpUtility.UrlDecode(applZip);
      if (!String.IsNullOrWhiteSpace(applZip) && applZip.Length > 9) { errors.Add("applZip is invalid.  Max length is 9 digits."); }

      var applEmail = formData.Get("applEmail") ?? "";
      applEmail = HttpUtility.UrlDecode(applEmail);
      if (!String.IsNullOrWhiteSpace(applEmail) && applEmail.Length > 50) { errors.Add("applEmail is invalid.  Max length is 50 characters."); }

      var applAreaCode = formData.Get("applAreaCode") ?? ""; // applicant phone area code
      applAreaCode = HttpUtility.UrlDecode(applAreaCode);
      if (!String.IsNullOrWhiteSpace(applAreaCode) && applAreaCode.Length > 3) { errors.Add("applAreaCode is invalid.  Max length is 3 digits."); }

      var applPhone = formData.Get("applPhone") ?? "";
      applPhone = HttpUtility.UrlDecode(applPhone);
      if (!String.IsNullOrWhiteSpace(applPhone) && applPhone.Length > 7) { errors.Add("applPhone is invalid.  Max length is 7 digits."); }
      // This is the only exit for validation failures. All collected messages are joined with ", "
      // into one error result.
      if (errors.Count > 0)
      {
        return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
      }

      // By this point function is uppercase and licenseYear and licenseNumber have been passed
      // through FillZero. Optional fields may still be empty strings.
      service.AT_AT_FUNCTN = function;
      service.AT_AT_LICYER = licenseYear;
      service.AT_AT_LICNO = licenseNumber;
      service.AT_AT_GRCPTS = grossReceipts;
      service.AT_AT_RENDAT = renewDate;

      service.AT_AT_OUTCDE = outCode;

      service.AT_AT_UNTCHG = unitCharge;
      service.AT_AT_UNTOFM = unitMeasure;
      service.AT_AT_QUANTY = quantity;

      service.AT_AT_DOCMNT = documentName;
      service.AT_AT_EXPDTE = docExpDate;

      service.AT_AT_RNWPRD = renewPeriod;
      service.AT_AT_APLNAM = applName;
      service.AT_AT_APLAD1 = applAddr1;
      service.AT_AT_APLAD2 = applAddr2;
      service.AT_AT_APLAD3 = applAddr3;
      service.AT_AT_APLZIP = applZip;
      service.AT_AT_APLPAC = applAreaCode;
      service.AT_AT_APLPHN = applPhone;
      service.AT_AT_APLEML = applEmail;

      // Execute is called only after every field has been assigned.
      var output = service.Execute();

      Global.LogInfo(typeof(Global), classLogger, ControllerContext, output);

      // output is dynamic, so this cast is resolved at run time instead of being checked by the
      // compiler.
      var result = (Result)output;

      return result;
    }
  }
}
