/*
 * Two GET endpoints take a license class, and optionally an exemption code, from the URL, check
 * and normalize them, and forward them to the same backend program through a FusionService call.
 * Each method URL-decodes, trims and length-checks its route values, upper-cases them, and formats
 * a gross-receipts value that starts as the literal "0". Validation messages are collected into
 * one list, so a caller sees every problem in one error result with code "8888" instead of only
 * the first. When all checks pass, the values go into the service's fields, Execute runs, and the
 * result is logged and returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Reflection;
using NLog; //Used for logging
using System.Web.Http;
using Newtonsoft.Json.Linq;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : System.Web.Http.ApiController
    {
        /// <summary>
        /// Handles ExplorePeriod/{licenseClass} without an exemption, so EXEMPT is sent as an empty
        /// string while the other fields follow the same path as the exemption variant below.
        /// </summary>
        [System.Web.Http.HttpGet, System.Web.Http.Route("ExplorePeriod/{licenseClass}")]
        public Result GetExplorePeriod(string licenseClass)
        {
            dynamic fusionService = new FusionService("K6APII22", this.Request);
            // Authorize receives the reflected current method, so a rename or move of this method
            // changes what it is given.
            FusionService.Authorize(this.Request, System.Reflection.MethodBase.GetCurrentMethod());
            List<string> messages = new List<string>();

            string _licenseClass = licenseClass;
            // Decoding comes before trimming so that encoded spaces such as %20 are turned into
            // real spaces and then removed; " ab12 " becomes "AB12" after the upper-casing below.
            _licenseClass = HttpUtility.UrlDecode(_licenseClass);
            _licenseClass = _licenseClass.Trim();

            if (String.IsNullOrWhiteSpace(_licenseClass))
            {
                messages.Add("licenseClass is required. ");
            }
            else
            {
                // The limit is tested on the trimmed value, so "ABCDEFGH" (8 chars) is rejected
                // while " ABCDEFG " (7 after trimming) passes.
                if (_licenseClass.Length > 7)
                {
                    messages.Add("licenseClass is invalid.  Max length is 7 char.");
                }
                _licenseClass = _licenseClass.ToUpper();

            }
            // The amount starts as the literal "0" rather than a route value, so every request
            // sends the same GRCPTS value after the amount check and reformatting below.
            string _grossReceipts = "0";
            _grossReceipts = HttpUtility.UrlDecode(_grossReceipts);
            if (String.IsNullOrWhiteSpace(_grossReceipts))
            {
                _grossReceipts = "0";
                _grossReceipts = Helpers.FillZero(_grossReceipts, 11);
            }
            else
            {
                if (!Global.IsAmount(_grossReceipts))
                {
                    messages.Add("grossReceipts is invalid.  Must be dollar amount. Ex. $12.34.   Max length is 11 digits.");
                }
                _grossReceipts = Global.RemoveDecimal(_grossReceipts);
                if (_grossReceipts.Length > 11)
                {
                    messages.Add("grossReceipts is invalid.  Max length is 11 digits.");
                }
                _grossReceipts = Helpers.FillZero(_grossReceipts, 11);
            }
            // Reached only after every check has run, so all messages are reported together; none
            // of the service fields are set on this path.
            if (messages.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", messages.ToArray()));
            }

            // fusionService is dynamic, so these member names are resolved only at run time and a
            // misspelling compiles but fails when the request is executed.
            fusionService.FUNCTN = "G";
            fusionService.CLASS = _licenseClass;
            fusionService.EXEMPT = "";
            fusionService.GRCPTS = _grossReceipts;

            dynamic qr = fusionService.Execute();
            // The backend result is logged before it is returned, for both success and
            // backend-reported errors alike.
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, qr);

            return qr;
        }

        /// <summary>
        /// Same flow as GetExplorePeriod with one extra route value, exemption, which is validated
        /// like licenseClass but limited to 2 characters and sent as EXEMPT.
        /// </summary>
        [System.Web.Http.HttpGet, System.Web.Http.Route("ExplorePeriodExempt/{licenseClass}/{exemption}")]
        public Result GetExplorePeriodExempt(string licenseClass, string exemption)
        {
            dynamic fusionService = new FusionService("K6APII22", this.Request);
            FusionService.Authorize(this.Request, System.Reflection.MethodBase.GetCurrentMethod());
            List<string> messages = new List<string>();

            string _licenseClass = licenseClass;
            _licenseClass = HttpUtility.UrlDecode(_licenseClass);
            _licenseClass = _licenseClass.Trim();

            if (String.IsNullOrWhiteSpace(_licenseClass))
            {
                messages.Add("licenseClass is required. ");
            }
            else
            {
                if (_licenseClass.Length > 7)
                {
                    messages.Add("licenseClass is invalid.  Max length is 7 char.");
                }
                _licenseClass = _licenseClass.ToUpper();
            }
            string _exemption = exemption;
            _exemption = HttpUtility.UrlDecode(_exemption);
            _exemption = _exemption.Trim();

            // A blank or whitespace-only exemption is an error here, unlike the first endpoint,
            // which always sends an empty EXEMPT.
            if (String.IsNullOrWhiteSpace(_exemption))
            {
                messages.Add("exemption is required. ");
            }
            else
            {
                if (_exemption.Length > 2)
                {
                    messages.Add("exemption is invalid.  Max length is 2 char.");
                }
                _exemption = _exemption.ToUpper();
            }
            string _grossReceipts = "0";
            _grossReceipts = HttpUtility.UrlDecode(_grossReceipts);
            if (String.IsNullOrWhiteSpace(_grossReceipts))
            {
                _grossReceipts = "0";
                _grossReceipts = Helpers.FillZero(_grossReceipts, 11);
            }
            else
            {
                if (!Global.IsAmount(_grossReceipts))
                {
                    messages.Add("grossReceipts is invalid.  Must be dollar amount. Ex. $12.34.   Max length is 11 digits.");
                }
                _grossReceipts = Global.RemoveDecimal(_grossReceipts);
                if (_grossReceipts.Length > 11)
                {
                    messages.Add("grossReceipts is invalid.  Max length is 11 digits.");
                }
                _grossReceipts = Helpers.FillZero(_grossReceipts, 11);
            }
            if (messages.Count > 0)
            {
                // Messages are joined with ", ", so a blank class and blank exemption give
                // "licenseClass is required. , exemption is required. ".
                return FusionService.ErrorResult("8888", String.Join(", ", messages.ToArray()));
            }

            fusionService.FUNCTN = "G";
            fusionService.CLASS = _licenseClass;
            fusionService.EXEMPT = _exemption;
            fusionService.GRCPTS = _grossReceipts;

            dynamic qr = fusionService.Execute();
            Global.LogInfo(typeof(Global), classLogger, ControllerContext, qr);

            return qr;
        }
    }
}
