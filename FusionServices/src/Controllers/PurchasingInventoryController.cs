/*
 * Exposes three vendor-lookup endpoints under the ProductInventory route prefix, and each takes
 * the same path. It builds a dynamic FusionService command for a named program, authorizes the
 * request against the calling method, URL-decodes and checks its inputs, and gathers every problem
 * into one list. If any check failed, one "8888" error result carries all the messages joined with
 * commas. Otherwise the normalized values are set as dynamic fields on the command, Execute runs
 * it, and the result is logged and returned. Both PIC2G001 endpoints send a vendor number through
 * AT_AT_NSV_HASH, while the system-vendor endpoint uses PIFS003 and I_VENDOR_HASH.
 */
using System;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Collections.Generic;
using System.Web;
using System.Web.Http;
using NLog;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace FusionServices.Controllers
{
    [RoutePrefix("v{id:int}/Naviline/ProductInventory")]
    public partial class PurchasingInventoryController : ApiController
    {
        /// <summary>
        /// Gets Vendor Info
        /// </summary>
        /// <param name="vendorNumber">Required: Max of 10 digits</param>
        [HttpGet]
        [Route("GetVendorInfo/{vendorNumber}")]
        public Result GetVendorInfo(string vendorNumber)
        {
            // Because the command is dynamic, fields such as RTVCOD and AT_AT_NSV_HASH are set
            // below with no declared properties, so their spelling must match what the command
            // expects.
            dynamic cmd = new FusionService("PIC2G001", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            var errors = new List<string>();

            // This GET route gives the caller no way to pass a retrieve code, so it is always sent
            // as "I".
            string retrieveCode = "I";

            string uVendorNumber = vendorNumber;
            // Decoding comes first so that the numeric and length checks run on the real
            // characters, not on escape sequences.
            uVendorNumber = HttpUtility.UrlDecode(uVendorNumber);
            if (string.IsNullOrWhiteSpace(uVendorNumber))
            {
                errors.Add("vendorNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(uVendorNumber) || uVendorNumber.Length > 10)
                {
                    errors.Add("vendorNumber is invalid.  Must be numeric.  Max of 10 digits.");
                }

                // This fill also runs after a validation error, but that value is never sent,
                // because the error check below returns first.
                uVendorNumber = Helpers.FillZero(uVendorNumber, 10);
            }

            if (errors.Count > 0)
            {
                // Messages are gathered before returning, so one response reports every problem at
                // once.
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            cmd.RTVCOD = retrieveCode;
            cmd.AT_AT_NSV_HASH = uVendorNumber;
            var result = cmd.Execute();

            // Only the success path reaches this log call, because error results return earlier.
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
            return result;
        }

        /// <summary>
        /// Gets Non-System Vendor Information
        /// </summary>
        /// <param name="formData">formData: { "retrieveCode":<"Retrieve Indicator" The default is I for inquiry (Optional)>, "companyNumber":<"Company Number" Max of 3 digits (Optional)>, "vendorNumber":<"Vendor Number" Max of 10 digits (Optional)> }</param>
        [HttpPost]
        [Route("NonSystemVendorInfo")]
        public Result PostNonSystemVendorInfo(FormDataCollection formData)
        {
            dynamic cmd = new FusionService("PIC2G001", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            var errors = new List<string>();

            // Get gives null for a missing key, and the ?? "" keeps null out of the decode and
            // whitespace checks.
            string rc = formData.Get("retrieveCode") ?? "";
            rc = HttpUtility.UrlDecode(rc);
            if (string.IsNullOrWhiteSpace(rc))
            {
                rc = "I";
            }
            else
            {
                // Upper-casing comes before the length check. For example, "i" becomes "I" and is
                // accepted, while "ab" becomes "AB" and is rejected for having two characters.
                rc = rc.ToUpper();
                if (rc.Length > 1)
                {
                    errors.Add("retrieveCode is invalid.  Max of 1 char.");
                }                
            }

            string coNo = formData.Get("companyNumber") ?? "";
            coNo = HttpUtility.UrlDecode(coNo);
            if (string.IsNullOrWhiteSpace(coNo))
            {
                // An omitted company number defaults to "000", the same three-character width that
                // valid input is filled to.
                coNo = "000";
            }
            else
            {
                if (!Global.IsNumeric(coNo) || coNo.Length > 3)
                {
                    errors.Add("companyNumber is invalid.  Must be numeric.  Max of 3 digits.");
                }                
                coNo = Helpers.FillZero(coNo, 3);
            }

            string vNum = formData.Get("vendorNumber") ?? "";
            vNum = HttpUtility.UrlDecode(vNum);
            if (string.IsNullOrWhiteSpace(vNum))
            {
                // An omitted vendor number is sent as ten zeros, whereas PostSystemVendorInfo
                // sends an empty string.
                vNum = "0000000000";
            }
            else
            {
                if (!Global.IsNumeric(vNum) || vNum.Length > 10)
                {
                    errors.Add("vendorNumber is invalid.  Must be numeric.  Max of 10 digits.");
                }
                vNum = Helpers.FillZero(vNum, 10); 
            }


            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            // All three fields are set on every call, taking the defaults when the caller left
            // them out.
            cmd.AT_AT_CONO = coNo;
            cmd.RTVCOD = rc;
            cmd.AT_AT_NSV_HASH = vNum;
            var result = cmd.Execute();

            Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
            return result;
        }

        /// <summary>
        /// Gets Vendor Information
        /// formData:
        /// { 
        ///   "vendorNumber":<"Vendor Number" Max of 7 digits (Optional)>
        /// }
        /// </summary>
        [HttpPost]
        [Route("SystemVendorInfo")]
        public Result PostSystemVendorInfo(FormDataCollection formData)
        {
            dynamic cmd = new FusionService("PIFS003", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            var errors = new List<string>();

            string vNum = formData.Get("vendorNumber") ?? "";
            vNum = HttpUtility.UrlDecode(vNum);
            // Only an exactly empty string skips the checks, so a missing vendorNumber reaches the
            // command as "".
            if (vNum != "")
            {
                if (!Global.IsNumeric(vNum) || vNum.Length > 7)
                {
                    errors.Add("vendorNumber is invalid.  Must be numeric.  Max of 7 digits.");
                }
                else
                {
                    // Here the fill happens only when the value passes, while the other two
                    // methods fill even after a failed check.
                    vNum = Helpers.FillZero(vNum, 7);
                }
            }

            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            cmd.I_VENDOR_HASH = vNum;
            var result = cmd.Execute();

            Global.LogInfo(typeof(Global), classLogger, ControllerContext, result);
            return result;
        }
    }
}
