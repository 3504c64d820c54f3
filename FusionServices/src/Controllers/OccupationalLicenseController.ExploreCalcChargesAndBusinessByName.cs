/*
 * Exposes two Web API endpoints that each check request input, map it onto a dynamically typed
 * FusionService call and return that call's result. The POST handler reads six form fields and
 * turns each into an uppercase or zero-filled string. It collects every validation message instead
 * of stopping at the first one. It sets the service fields and calls Execute only once no errors
 * remain. The GET handler does the same for one business name taken from the route, and both
 * handlers log the response before returning it.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Results;
using System.Reflection;
using System.Security.Claims;
using NLog;
using CS_threescale;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {
        /// <summary>
        /// Returns either an error Result with code 8888 that lists every failed field, joined by
        /// ", ", or the Result of executing the service.
        /// </summary>
        [HttpPost]
        [Route("ExploreCalcCharges")]
        public Result PostExploreCalcCharges([FromBody]FormDataCollection formData)
        {
            // The service is built before authorization and input checks. Its fields are set
            // through dynamic binding, so a misspelled field name only shows up at run time.
            dynamic fusion = new FusionService("K6APII22", Request);
            dynamic response;

            // Form input is read only after this call returns. The metadata of this method is what
            // gets passed in.
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            // Each check adds a message here instead of returning, so the caller sees every
            // problem in one response.
            List<string> errors = new List<string>();

            // Optional field: a missing or blank name becomes an empty string, and a longer name
            // is cut to 30 characters rather than rejected.
            string businessName = formData.Get("businessName") ?? "";
            businessName = HttpUtility.UrlDecode(businessName);
            businessName = businessName.Trim();
            if (string.IsNullOrWhiteSpace(businessName))
            {
                businessName = "";
            }
            else
            {
                businessName = Helpers.Truncate(businessName, 30);
            }

            string licenseClass = formData.Get("licenseClass") ?? "";
            licenseClass = HttpUtility.UrlDecode(licenseClass);
            licenseClass = licenseClass.Trim();
            // Required field. A value over 7 characters is flagged but still upper-cased, which
            // does no harm because any error returns before the value is used.
            if (string.IsNullOrWhiteSpace(licenseClass))
            {
                errors.Add("licenseClass is required.");
            }
            else
            {
                if (licenseClass.Length > 7)
                {
                    errors.Add("licenseClass is invalid.  Max length is 7 char.");
                }
                licenseClass = licenseClass.ToUpper();
            }

            // Optional field: at most two characters after trimming, then upper-cased.
            string exemption = formData.Get("exemption") ?? "";
            exemption = HttpUtility.UrlDecode(exemption);
            exemption = exemption.Trim();
            if (string.IsNullOrWhiteSpace(exemption))
            {
                exemption = "";
            }
            else
            {
                if (exemption.Length > 2)
                {
                    errors.Add("exemption is invalid.  Max length is 2 char.");
                }
                exemption = exemption.ToUpper();
            }

            // Required field. It must pass IsAmount, and after RemoveDecimal the result must be at
            // most 11 characters. The length is tested before FillZero widens it to 11, so an
            // overlong value is reported and not hidden.
            string grossReceipts = formData.Get("grossReceipts") ?? "";
            grossReceipts = HttpUtility.UrlDecode(grossReceipts);
            if (string.IsNullOrWhiteSpace(grossReceipts))
            {
                errors.Add("grossReceipts is required.");
            }
            else
            {
                if (Global.IsAmount(grossReceipts) == false)
                {
                    errors.Add("grossReceipts is invalid.  Must be dollar amount. Ex. $12.34.   Max length is 11 digits.");
                }
                grossReceipts = Global.RemoveDecimal(grossReceipts);
                if (grossReceipts.Length > 11)
                {
                    errors.Add("grossReceipts is invalid.  Max length is 11 digits.");
                }
                grossReceipts = Helpers.FillZero(grossReceipts, 11);
            }

            string unitCharge = formData.Get("unitCharge") ?? "";
            unitCharge = HttpUtility.UrlDecode(unitCharge);
            // A blank value becomes zero, filled to the same 10-character width as a supplied
            // value.
            if (string.IsNullOrWhiteSpace(unitCharge))
            {
                unitCharge = "0";
                unitCharge = Helpers.FillZero(unitCharge, 10);
            }
            else
            {
                unitCharge = Global.RemoveDollar(unitCharge);
                // A decimal value becomes five dollar digits plus five fractional digits. For
                // example, "12.5" gives "00012" + "50000" = "0001250000". The fractional part is
                // right-padded, so the digits keep their place value.
                if (unitCharge.Contains("."))
                {
                    int pos = unitCharge.IndexOf(".");
                    string dollars = unitCharge.Substring(0, pos);
                    string cents = unitCharge.Substring(pos + 1);
                    unitCharge = Helpers.FillZero(dollars, 5) + cents.PadRight(5, '0');
                }
                else
                {
                    unitCharge = Helpers.FillZero(unitCharge, 5) + "00000";
                }
                // A value with no point is read as whole units, so "12" becomes "0001200000".
                if (unitCharge.Length > 10)
                {
                    errors.Add("unitCharge is invalid.  Max length is 10 digits, with 5 decimal places.  Ex 12345.67890");
                }
                unitCharge = Helpers.FillZero(unitCharge, 10);
            }

            string unitMeasure = formData.Get("unitMeasure") ?? "";
            unitMeasure = HttpUtility.UrlDecode(unitMeasure);
            unitMeasure = unitMeasure.Trim();
            if (string.IsNullOrWhiteSpace(unitMeasure))
            {
                unitMeasure = "";
            }
            else
            {
                if (unitMeasure.Length > 2)
                {
                    errors.Add("unitMeasure is invalid.  Max length is 2 char.");
                }
                unitMeasure = unitMeasure.ToUpper();
            }

            string quantity = formData.Get("quantity") ?? "";
            quantity = HttpUtility.UrlDecode(quantity);
            // A blank quantity becomes zero, filled to 9 characters.
            if (string.IsNullOrWhiteSpace(quantity))
            {
                quantity = "0";
                quantity = Helpers.FillZero(quantity, 9);
            }
            else
            {
                quantity = Global.RemoveDollar(quantity);
                // A decimal quantity is laid out the same way as unitCharge, as seven whole digits
                // plus two fractional digits. For example, "3.5" gives "0000003" + "50" =
                // "000000350".
                if (quantity.Contains("."))
                {
                    int pos = quantity.IndexOf(".");
                    string whole = quantity.Substring(0, pos);
                    string fraction = quantity.Substring(pos + 1);
                    quantity = Helpers.FillZero(whole, 7) + fraction.PadRight(2, '0');
                }
                else
                {
                    quantity = Helpers.FillZero(quantity, 7) + "00";
                }
                // In the same way, a third fractional digit, as in "3.125", gives 7 + 3 = 10
                // characters and is rejected.
                if (quantity.Length > 9)
                {
                    errors.Add("quantity is invalid.  Max length is 9 digits, with 2 decimal places.  Ex 12345.67");
                }
                quantity = Helpers.FillZero(quantity, 9);
            }



            // Nothing is sent to the service unless every field passed its checks.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // FUNCTN and RNWPRD are fixed for this endpoint, and the three output fields are
            // cleared before the call.
            fusion.FUNCTN = "T";
            fusion.JOBNAM = businessName;
            fusion.CLASS = licenseClass;
            fusion.EXEMPT = exemption;
            fusion.GRCPTS = grossReceipts;
            fusion.RNWPRD = "Y";
            fusion.OUTCDE = "";
            fusion.OUTDSC = "";
            fusion.OUTTYP = "";
            fusion.UNTCHG = unitCharge;
            fusion.UNTOFM = unitMeasure;
            fusion.QUANTY = quantity;

            response = fusion.Execute();

            // The response is logged with the controller context and then returned unchanged.
            Global.LogInfo(classLogger, base.ControllerContext, response);

            return response;

        }

        /// <summary>
        /// Takes the name from the route segment. Unlike the POST endpoint, the name is required
        /// here.
        /// </summary>
        [HttpGet]
        [Route("BusinessByName/{businessName}")]
        public Result GetBusinessByName(string businessName)
        {
            dynamic fusion = new FusionService("OLAPII01", Request);
            dynamic response;

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errors = new List<string>();

            string _businessName = businessName;
            // The name is decoded and trimmed. A blank name is an error, and a longer one is cut
            // to 30 characters, the same limit businessName has in the POST endpoint.
            _businessName = HttpUtility.UrlDecode(_businessName);
            _businessName = _businessName.Trim();
            if (string.IsNullOrWhiteSpace(_businessName))
            {
                errors.Add("businessName is required.");
            }
            else
            {
                _businessName = Helpers.Truncate(_businessName, 30);
            }

            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            // Only the name and a pager value of "1" are set before the call.
            fusion.AT_AT_BUSNAM = _businessName;
            fusion.AT_AT_PAGER = "1";
            response = fusion.Execute();

            // As in the POST endpoint, the result is logged before it is returned.
            Global.LogInfo(classLogger, base.ControllerContext, response);

            return response;

        }

    }
}
