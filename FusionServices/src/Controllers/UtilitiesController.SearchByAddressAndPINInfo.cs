using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using NLog;

namespace FusionServices.Controllers {
    using System;
    using System.Net.Http;
    using System.Web.Http;
    using System.Web.Http.Controllers;
    using System.Web.Configuration;
    using System.Linq;
    using System.Collections.Generic;
    using System.Reflection;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Net.Http.Formatting;

    public partial class UtilitiesController : ApiController {

        /// <summary>
        /// Call Navifone to search utilities accounts by address.  1 or many accounts can be returned.
        /// </summary>
        /// <param name="formData">streetName, streetNumber, streetDir, streetSuffix and showConf</param>
        [HttpPost]
        [Route("v2/Naviline/Utilities/Search/Account/ByAddress")]
        public Result PostUtilitiesAccountSearchByAddress([FromBody] FormDataCollection formData) {

            //connecting to ii application
            dynamic con = new FusionService("UTC2G015", Request);
            //authentication of user with given userid password
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            //setting param
            List<string> err = new List<string> { };

            // A missing field becomes an empty string so the decode and checks below never see
            // null; an empty or whitespace name is the only required-field error here.
            string streetName = formData.Get("streetName") ?? "";
            streetName = HttpUtility.UrlDecode(streetName);
            if (string.IsNullOrWhiteSpace(streetName)) {
                err.Add("streetName is required.");
            } else {
                // Trimmed before truncating so leading spaces do not use up the 25 characters,
                // then upper-cased; a 30-character name keeps its first 25.
                streetName = Helpers.Truncate(streetName.Trim(), 25).ToUpper();
            }

            string streetNumber = formData.Get("streetNumber") ?? "";
            streetNumber = HttpUtility.UrlDecode(streetNumber);
            //validate number
            if (!string.IsNullOrWhiteSpace(streetNumber)) {
                // Checked as sent, without trimming, so "12 " counts as 3 characters and goes to
                // IsNumeric with its space; an empty value skips the check and is passed on as
                // empty.
                if (!Global.IsNumeric(streetNumber) || streetNumber.Length > 7) { err.Add("streetNumber is invalid.  Must be numeric.  Max length is 7 digits.");}
            }

            string streetDir = formData.Get("streetDir") ?? "";
            streetDir = HttpUtility.UrlDecode(streetDir);
            //validate direction
            if (!string.IsNullOrWhiteSpace(streetDir)) {
                streetDir = streetDir.Trim();
				// The error is recorded but the value is still upper-cased and kept; nothing is
				// sent while err has entries, so the long value never reaches the service.
				if (streetDir.Length > 2){ err.Add("streetDir is invalid.  Max length is 2 chars.");}
                streetDir = streetDir.ToUpper();
            }

            string streetSuffix = formData.Get("streetSuffix") ?? "";
            streetSuffix = HttpUtility.UrlDecode(streetSuffix);
            //validate suffix
            if (!string.IsNullOrWhiteSpace(streetSuffix)) {
                streetSuffix = streetSuffix.Trim();
				if (streetSuffix.Length > 4){ err.Add("streetSuffix is invalid.  Max length is 4 chars.");}
                streetSuffix = streetSuffix.ToUpper();
            }

            // Both a missing field and a blank one fall back to "N", so the back office always
            // gets a one-letter flag.
            string showConf = formData.Get("showConf") ?? "N";
            showConf = HttpUtility.UrlDecode(showConf);
            //validate flag
            if (string.IsNullOrWhiteSpace(showConf)) {
                showConf = "N";
            }else{
                // Only the first character is kept before the Y/N test, so "yes" becomes "Y" and
                // "no" becomes "N", while "x" fails.
                showConf = Helpers.Truncate(showConf.Trim(), 1).ToUpper();
                if ("Y" != showConf && "N" != showConf) {err.Add("showConf is invalid.  Must be Y/N");}
            }

            //return error if any param is not valid
            if (err.Count > 0) {
                // All field errors are joined into one message, e.g. "streetName is required.,
                // showConf is invalid.  Must be Y/N", so the caller sees every problem at once.
                return FusionService.ErrorResult("8888", string.Join(", ", err.ToArray()));
            }

            //call service actions
            con.STRNAM = streetName;
            // These fields are set only after every check has passed, so the connection is never
            // run with half-checked input.
            con.STRNUM = streetNumber;
            con.STRDIR = streetDir;
            con.STRSFX = streetSuffix;
            con.XXCONF = showConf;
            // The result is logged and handed back as given, whether it holds one account or many.
            dynamic dt = con.Execute();

            //log the debug message
            FusionService.LogInfo(typeof(Global), classLogger, ControllerContext, dt);

            //return result
            return dt;
        }

        /// <summary>
        /// Call Navifone to search address.  1 or many addresses can be returned.
        /// </summary>
        /// <param name="formData">streetName, streetNumber, streetDir, streetSuffix and maxRows</param>
        [HttpPost]
        [Route("v2/Naviline/Utilities/Search/Address")]
        public Result PostUtilitiesSearchAddress([FromBody] FormDataCollection formData) {

            //connecting to ii application
            dynamic con = new FusionService("LMAPII13", Request);
            //authentication of user with given userid password
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            //setting param
            List<string> err = new List<string> { };

            string streetName = formData.Get("streetName") ?? "";
            streetName = HttpUtility.UrlDecode(streetName);
            if (string.IsNullOrWhiteSpace(streetName)) {
                err.Add("streetName is required.");
            } else {
                streetName = Helpers.Truncate(streetName.Trim(), 25).ToUpper();
            }

            string streetNumber = formData.Get("streetNumber") ?? "";
            streetNumber = HttpUtility.UrlDecode(streetNumber);
            //validate number
            if (!string.IsNullOrWhiteSpace(streetNumber)) {
                if (!Global.IsNumeric(streetNumber) || streetNumber.Length > 7) { err.Add("streetNumber is invalid.  Must be numeric.  Max length is 7 digits.");}
            }

            string streetDir = formData.Get("streetDir") ?? "";
            streetDir = HttpUtility.UrlDecode(streetDir);
            //validate direction
            if (!string.IsNullOrWhiteSpace(streetDir)) {
                streetDir = streetDir.Trim();
				if (streetDir.Length > 2){ err.Add("streetDir is invalid.  Max length is 2 chars.");}
                streetDir = streetDir.ToUpper();
            }

            string streetSuffix = formData.Get("streetSuffix") ?? "";
            streetSuffix = HttpUtility.UrlDecode(streetSuffix);
            //validate suffix
            if (!string.IsNullOrWhiteSpace(streetSuffix)) {
                streetSuffix = streetSuffix.Trim();
				if (streetSuffix.Length > 4){ err.Add("streetSuffix is invalid.  Max length is 4 chars.");}
                streetSuffix = streetSuffix.ToUpper();
            }

            // A missing or blank maxRows falls back to "999", the largest value the 3-digit rule
            // allows.
            string maxRows = formData.Get("maxRows") ?? "999";
            maxRows = HttpUtility.UrlDecode(maxRows);
            //validate max rows
            if (string.IsNullOrWhiteSpace(maxRows)) {
                maxRows = "999";
            }else{
                maxRows = maxRows.Trim();
                // Trimmed first, so " 50 " is accepted as "50"; "1000" fails on length.
                if (!Global.IsNumeric(maxRows) || maxRows.Length > 3) {err.Add("maxRowsVal is invalid.  Must be 3 digit numeric.");}
            }

            //return error if any param is not valid
            if (err.Count > 0) {
                return FusionService.ErrorResult("8888", string.Join(", ", err.ToArray()));
            }

            //call service actions
            con.INNAM = streetName;
            // Same order as the account search: set fields only after validation, then execute
            // once.
            con.INNBR = streetNumber;
            con.INDIR = streetDir;
            con.INSFX = streetSuffix;
            con.INMAXSIZE = maxRows;
            dynamic dt = con.Execute();

            //log the debug message
            FusionService.LogInfo(typeof(Global), classLogger, ControllerContext, dt);

            //return result
            return dt;
        }

        /// <summary>
        /// Call Navifone to get PIN Info.  1 or many PIN can be returned.
        /// </summary>
        /// <param name="accountNumber">utility account number</param>
        public Result GetPINInfo(string accountNumber)
        {
            //connecting to II application
            dynamic iiService = new FusionService("K1APII05", Request);
            //authentication of user with given userid password
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // The action code is a char literal, not a string.
            iiService.Action = 'I';
            // The account number is passed through FillZeroAccount with no checks in this method
            // before it reaches the service.
            iiService.AccountId = Helpers.FillZeroAccount(accountNumber);
            
            //call service actions
            dynamic dt = iiService.Execute();

            //log the debug message
            FusionService.LogInfo(typeof(Global), classLogger, ControllerContext, dt);

            //return result
            return dt;
        }
    }
}
