/*
 * Two POST endpoints read URL-decoded form fields, validate and normalize them, then pass them to
 * a FusionService program by setting properties on a dynamic service object and running it. Each
 * builds the service, calls Authorize, and gathers validation messages in a list. If any messages
 * exist, a single "8888" error result joins them. The area code and phone number checks instead
 * return at once. The address update runs ExecuteReturnParms, the name search runs Execute, and
 * both log the result before returning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.CSharp.RuntimeBinder;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;
using NLog;

namespace FusionServices.Controllers
{

    public partial class UtilitiesController : ApiController
    {
        [HttpPost]
        [Route("v2/Naviline/Utilities/address")]
        public Result PostUpdateAddress([FromBody] FormDataCollection formData)
        {

            dynamic q = new FusionService("UTAPI091D", Request);

            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            var errors = new List<string>();
            // The camelCase key is read first. The PascalCase key is read only when the first is
            // missing or blank.
            var customerNumber = formData.Get("customerNumber") ?? "";
            customerNumber = HttpUtility.UrlDecode(customerNumber);
            if (String.IsNullOrWhiteSpace(customerNumber))
            {
                customerNumber = formData.Get("CustomerNumber") ?? "";
                customerNumber = HttpUtility.UrlDecode(customerNumber);
            }
            if (String.IsNullOrWhiteSpace(customerNumber))
            {
                errors.Add("customerNumber is required.");
            }
            else
            {
                // FillZero with width 9 runs even after an error is added. The error check before
                // execution keeps that value from reaching the service.
                if (!Global.IsNumeric(customerNumber) || customerNumber.Length > 9)
                    errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                customerNumber = Helpers.FillZero(customerNumber, 9);
            }
            var locationNumber = formData.Get("locationNumber") ?? "";
            locationNumber = HttpUtility.UrlDecode(locationNumber);
            if (String.IsNullOrWhiteSpace(locationNumber))
            {
                locationNumber = formData.Get("LocationNumber") ?? "";
                locationNumber = HttpUtility.UrlDecode(locationNumber);
            }
            if (String.IsNullOrWhiteSpace(locationNumber))
            {
                errors.Add("locationNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(locationNumber) || locationNumber.Length > 9)
                    errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                locationNumber = Helpers.FillZero(locationNumber, 9);
            }
            // Each optional address line becomes an empty string when blank. Otherwise it is
            // passed to Helpers.Truncate with a limit of 30.
            var address2 = formData.Get("address2") ?? "";               //custadr2
            address2 = HttpUtility.UrlDecode(address2);
            if (string.IsNullOrWhiteSpace(address2))
                address2 = "";
            else
                address2 = Helpers.Truncate(address2, 30);
            var address3 = formData.Get("address3") ?? "";               //custadr3
            address3 = HttpUtility.UrlDecode(address3);
            if (string.IsNullOrWhiteSpace(address3))
                address3 = "";
            else
                address3 = Helpers.Truncate(address3, 30);
            var address4 = formData.Get("address4") ?? "";               //custadr4
            address4 = HttpUtility.UrlDecode(address4);
            if (string.IsNullOrWhiteSpace(address4))
                address4 = "";
            else
                address4 = Helpers.Truncate(address4, 30);
            // Only the length of zipCode is checked. Any value of 9 or fewer characters is sent as
            // given.
            var zipCode = formData.Get("zipCode") ?? "";               //zip
            zipCode = HttpUtility.UrlDecode(zipCode);
            if (string.IsNullOrWhiteSpace(zipCode))
                zipCode = "";
            else if (zipCode.Length > 9)
                errors.Add("zipCode is invalid.  Max length is 9 digits.");
            var areaCode = formData.Get("areaCode") ?? "";               //area
            areaCode = HttpUtility.UrlDecode(areaCode);
            // This test uses IsNullOrEmpty, so a whitespace-only areaCode still reaches IsNumeric.
            // A failure returns immediately, dropping any messages already gathered in errors.
            if (!string.IsNullOrEmpty(areaCode))
            {
                if (!Global.IsNumeric(areaCode))
                {
                    return FusionService.ErrorResult("8888", "areaCode must be numeric");
                }
                areaCode = Helpers.Truncate(areaCode, 3);
            }
            var phoneNo = formData.Get("phoneNumber") ?? "";               //phoneno
            phoneNo = HttpUtility.UrlDecode(phoneNo);
            if (!string.IsNullOrEmpty(phoneNo))
            {
                // Dashes are stripped before the numeric test, so "555-123-4567" becomes
                // "5551234567".
                phoneNo = phoneNo.Replace("-", "");
                if (!Global.IsNumeric(phoneNo))
                {
                    return FusionService.ErrorResult("8888", "phoneNumber must be numeric");
                }
                // A 10-digit number is split and replaces any areaCode field: "5551234567" gives
                // area "555" and phone "1234567". Any other length goes only to Truncate with 7.
                if (phoneNo.Length == 10)
                {
                    areaCode = phoneNo.Substring(0, 3);
                    phoneNo = phoneNo.Substring(3, 7);
                }
                phoneNo = Helpers.Truncate(phoneNo, 7);
            }
            // All gathered messages are joined with ", " into one error result.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }
            // These property names are resolved on the dynamic object at run time, so a
            // misspelling compiles and fails only when the line runs.
            q.CUSTOMER = customerNumber;
            q.LOCATION = locationNumber;
            q.CUSTADR2 = address2;
            q.CUSTADR3 = address3;
            q.CUSTADR4 = address4;
            q.ZIP = zipCode;
            q.AREA = areaCode;
            q.PHONENO = phoneNo;

            // The value returned by ExecuteReturnParms is logged and returned unchanged.
            var ret = q.ExecuteReturnParms();
            Global.LogInfo(classLogger, ControllerContext, ret);
            return ret;
        }

        [HttpPost]
        [Route("v2/Naviline/Utilities/Search/ByName")]
        public Result PostUtilitiesAccountSearchByName([FromBody] FormDataCollection formData)
        {

            dynamic q = new FusionService("UTAPI097", Request);

            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            var errors = new List<string>();
            var name = formData.Get("name") ?? "";
            name = HttpUtility.UrlDecode(name);
            if (String.IsNullOrWhiteSpace(name))
            {
                errors.Add("name is required.");
            }
            else
            {
                // Only trailing whitespace is removed. The name is uppercased before being cut to
                // 30 characters, and leading spaces are kept.
                name = Helpers.Truncate(name.TrimEnd().ToUpper(), 30);
            }

            // rows falls back to "100" when it is absent, or when it is blank after decoding and
            // trimming. A supplied value such as "5" goes through FillZero with width 3.
            var rows = formData.Get("rows") ?? "100";
            rows = HttpUtility.UrlDecode(rows).Trim();
            if (String.IsNullOrWhiteSpace(rows))
            {
                rows = "100";
            }
            else
            {
                if (!Global.IsNumeric(rows) || rows.Length > 3)
                    errors.Add("rows is invalid.  Max length is 3 digits.");
                rows = Helpers.FillZero(rows, 3);
            }
            
            
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }
            q.CUSTNAME = name;
            q.RETURN = rows;
            // Every search sends ACTIVE as "Y", whatever the form contains.
            q.ACTIVE = "Y";

            // This endpoint uses Execute, unlike the address update, which uses
            // ExecuteReturnParms.
            var ret = q.Execute();
            Global.LogInfo(classLogger, ControllerContext, ret);
            return ret;
        }
    }
}
