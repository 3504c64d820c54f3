/*
 * Exposes two POST endpoints. Each reads URL-decoded form fields, validates and normalizes them,
 * copies them onto a dynamic FusionService transaction, executes it, logs the response and returns
 * it. Both build the transaction from their transaction code before calling Authorize. Most field
 * problems are collected into a list and returned together as one "8888" error result. Only after
 * every check passes are the AT_ properties set and Execute called, so a rejected request never
 * reaches the transaction.
 */
using CS_threescale;
using FusionServices.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using System.Web.Http.Filters;
using System.Web.UI;
using System.Xml.Serialization;
using System.Reflection;
using NLog;

namespace FusionServices.Controllers
{
    public partial class UtilitiesController : ApiController
    {
        #region UpdateInfo

        [System.Web.Http.HttpPost, System.Web.Http.Route("v3/Naviline/Utilities/UpdateInfo")]
        public Result PostUpdateInfo([System.Web.Http.FromBody] FormDataCollection formData)
        {
            const string transCode = "UTC2G008"; //Transaction Code for Update Info
            // ts is dynamic, so the AT_ property names assigned below are resolved only at run
            // time and a misspelling will not fail at compile time.
            dynamic ts = new FusionService(transCode, Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            List<string> errors = new List<string>();

            #region Scrub Data


            // The camel-case key is tried first; the PascalCase key is read only when that value
            // is missing or whitespace.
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
                // Length is checked before padding, so "1234567890" is rejected. The padding still
                // runs on invalid input, but the error list stops the request before the value is
                // used.
                if (!Global.IsNumeric(customerNumber) || customerNumber.Length > 9)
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
                if (!Global.IsNumeric(locationNumber) || locationNumber.Length > 9)
                {
                    errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                locationNumber = Helpers.FillZero(locationNumber, 9);
            }


            var name = formData.Get("name") ?? "";
            name = HttpUtility.UrlDecode(name);
            // Whitespace-only names become empty; anything else is cut to 30 characters. The same
            // rule applies to the three address lines below.
            if (string.IsNullOrWhiteSpace(name)) { name = ""; } else { name = Helpers.Truncate(name, 30); }

            var address2 = formData.Get("address2") ?? "";
            address2 = HttpUtility.UrlDecode(address2);
            if (string.IsNullOrWhiteSpace(address2)) { address2 = ""; } else { address2 = Helpers.Truncate(address2, 30); }

            var address3 = formData.Get("address3") ?? "";
            address3 = HttpUtility.UrlDecode(address3);
            if (string.IsNullOrWhiteSpace(address3)) { address3 = ""; } else { address3 = Helpers.Truncate(address3, 30); }

            var address4 = formData.Get("address4") ?? "";
            address4 = HttpUtility.UrlDecode(address4);
            if (string.IsNullOrWhiteSpace(address4)) { address4 = ""; } else { address4 = Helpers.Truncate(address4, 30); }

            var zipCode = formData.Get("zipCode") ?? "";
            zipCode = HttpUtility.UrlDecode(zipCode);
            // Unlike the text fields, zipCode is not truncated, so any value over 9 characters
            // adds an error instead.
            if (string.IsNullOrWhiteSpace(zipCode))
            {
                zipCode = "";
            }
            else if (zipCode.Length > 9)
            {
                //error needs to be the last condition otherwise it messes up the null logic for th zipCode variable.
                errors.Add("zipCode is invalid.  Max length is 9 digits.");                
            }

            // accountStatus is free text with no content check, only cut to 20 characters.
            var accountStatus = formData.Get("accountStatus") ?? "";
            accountStatus = HttpUtility.UrlDecode(accountStatus);
            if (string.IsNullOrWhiteSpace(accountStatus))
            {
                accountStatus = "";
            }
            else
            {
                accountStatus = Helpers.Truncate(accountStatus, 20);
            }


            var areaCode = formData.Get("areaCode") ?? "";
            areaCode = HttpUtility.UrlDecode(areaCode);
            // This uses IsNullOrEmpty rather than IsNullOrWhiteSpace, so a whitespace-only area
            // code still goes through the numeric check. A non-numeric value returns at once and
            // drops any errors already collected.
            if (!string.IsNullOrEmpty(areaCode))
            {
                if (!Global.IsNumeric(areaCode))
                {                    
                    return FusionService.ErrorResult("8888", "areaCode must be numeric");
                }
                areaCode = Helpers.Truncate(areaCode, 3);
            }

            var phoneNumber = formData.Get("phoneNumber") ?? "";
            phoneNumber = HttpUtility.UrlDecode(phoneNumber);
            if (!string.IsNullOrEmpty(phoneNumber))
            {
                // The dashes are removed before the numeric check, so "555-123-4567" becomes
                // "5551234567" and passes.
                phoneNumber = phoneNumber.Replace("-", ""); // remove the delimiter
                if (!Global.IsNumeric(phoneNumber))
                {
                    return FusionService.ErrorResult("8888", "phoneNumber must be numeric");
                }

                // With exactly ten digits, "5551234567" yields areaCode "555" and phoneNumber
                // "1234567", replacing any separately supplied areaCode.
                if (phoneNumber.Length == 10)
                {
                    // parse out the main parts
                    areaCode = phoneNumber.Substring(0, 3);
                    phoneNumber = phoneNumber.Substring(3, 7);
                }

                // Other lengths keep their first 7 digits, so "15551234567" becomes "1555123".
                phoneNumber = Helpers.Truncate(phoneNumber, 7);
            }
            if (errors.Count > 0)
            {
                // All collected messages go out in one result joined by commas, e.g.
                // "customerNumber is required., locationNumber is required.".
                return FusionService.ErrorResult("8888", string.Join(", ", errors));                
            }

            #endregion

            ts.AT_CustomerNumber = customerNumber;
            ts.AT_LocationNumber = locationNumber;
            ts.AT_Name = name;
            ts.AT_AddressTwo = address2;
            ts.AT_AddressThree = address3;
            ts.AT_AddressFour = address4;
            ts.AT_ZipCode = zipCode;
            ts.AT_AccountStatus = accountStatus;
            ts.AT_AreaCode = areaCode;
            ts.AT_PhoneNumber = phoneNumber;
            // The transaction's response is logged with the controller context and returned to the
            // caller unchanged.
            var response = ts.Execute();
            Global.LogInfo(classLogger, ControllerContext, response);

            return response;
        }

        #endregion

        #region Generate PIN

        [System.Web.Http.HttpPost, System.Web.Http.Route("v3/Naviline/Utilities/GeneratePin")]
        public Result PostGeneratePin([System.Web.Http.FromBody] FormDataCollection formData)
        {
            const string transCode = "UTC2G009"; //Transaction Code for Generate Pin
            dynamic ts = new FusionService(transCode, Request);
            // Authorization is called after the transaction object is built, matching the order
            // used by UpdateInfo.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            List<string> errors = new List<string>();

            #region Scrub Data

            var status = formData.Get("status") ?? "";
            status = HttpUtility.UrlDecode(status);
            // A blank or whitespace status is sent as an empty string, which is accepted.
            if (string.IsNullOrWhiteSpace(status))
            {
                status = "";
            }
            else
            {
                // Both checks can fire for one value, so "AB" produces two messages.
                if (status.Length > 1)
                {
                    errors.Add("status is invalid.  Max length is 1 char.");
                }
                // Upper-casing first lets "a" pass as "A".
                status = status.ToUpper();
                if ("A" != status && "" != status)
                {
                    errors.Add("status is invalid.  Must be A or empty.");
                }
            }



            // As in UpdateInfo, errors stop the request before AT_Status is set or Execute runs.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors));                
            }

            #endregion

            ts.AT_Status = status;
            var response = ts.Execute();
            Global.LogInfo(classLogger, ControllerContext, response);

            return response;
        }

        #endregion

    }
}
