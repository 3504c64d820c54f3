/*
 * Exposes HTTP endpoints that forward requests to named FusionService programs and return their
 * results, plus an about endpoint that reports the version and build time. Each action builds a
 * dynamic FusionService from a program name and the current request, then calls
 * FusionService.Authorize with its own method. It then sets input fields, runs Execute and logs
 * the outcome through Global.LogInfo with the shared class logger. The two PIN-validation actions
 * do not return the query rows. They compare the supplied PIN with a column of the first row and
 * return a one-entry list built by FusionService.BuildResultList.
 */
using System;
using System.Net;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;
using NLog;

namespace FusionServices.Controllers
{
    /// <summary>
    /// Web API controller whose actions are mapped by attribute routes under the v2 prefix.
    /// </summary>
    public class GeneralController : ApiController
    {
        #region Private Members

        /// <summary>
        /// Static logger shared by every action; it is handed to Global.ReportError and
        /// Global.LogInfo so entries are attributed to this class.
        /// </summary>
        private static readonly Logger classLogger = LogManager.GetCurrentClassLogger();

        #endregion Private Members

        #region Custom Action Methods

        /// <summary>Retrieves the entire contents of a file.</summary>
        /// <param name="file">File name to retrieve.</param>
        /// <returns>Fusion Result object.</returns>
        [HttpGet]
        [Route("v2/NaviLine/CodeLookup/{file}")]
        [Route("v2/NaviLine/Code/{file}")]
        public Result GetCodeLookup(string file)
        {
            dynamic fs = new FusionService("HTAPIQRY", this.Request);
            // Authorize receives the action's own MethodBase, so the check is tied to this
            // specific method rather than to the controller as a whole.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            fs.INFILE = HttpUtility.UrlDecode(file);
            fs.ACTION = 'I';

            // Only the file name BP940AP is accepted; any other route value is reported as
            // NotImplemented through Global.ReportError.
            if (file != "BP940AP")
            {
                Global.ReportError(classLogger, HttpStatusCode.NotImplemented, "only BP940AP supported", "Critical Exception", "GetCodeLookup");
            }

            // After logging, the program's result is returned to the caller as is.
            dynamic results = fs.Execute();
            Global.LogInfo(typeof(Global), classLogger, base.ControllerContext, results);
            return results;
        } // GetCodeLookup

        [HttpGet]
        [Route("v2/Naviline/General/GenericCodes/{file}")]
        public Result GetGenericCodes(string file)
        {
            dynamic fs = new FusionService("HTAPII03", this.Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            // Unlike GetCodeLookup, no file name is rejected here; whatever the decoded route
            // segment holds is passed as AT_FileName.
            fs.AT_FileName = HttpUtility.UrlDecode(file);

            dynamic results = fs.Execute();
            Global.LogInfo(typeof(Global), classLogger, base.ControllerContext, results);
            return results;
        } // GetGenericCodes

        /// <summary>
        /// Validate Master PIN using K1APII02
        /// </summary>
        /// <param name="formData">Form data holding the user (Consolidated Account Id) and pin.</param>
        /// <returns>Fusion Result object.</returns>
        [HttpPost]
        [Route("v2/NaviLine/General/C2GValidateMasterPIN")]
        public Result C2GValidateMasterPIN([FromBody] FormDataCollection formData)
        {
            dynamic fs = new FusionService("K1APII02", this.Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Null form data is reported through Global.ReportError before any field is read.
            if (formData == null)
            {
                Global.ReportError(classLogger, HttpStatusCode.NotImplemented, "Missing Post Data", "Critical Exception", "C2GValidateMasterPIN");
            }

            string Account = HttpUtility.UrlDecode(formData.Get("user"));
            string PIN = HttpUtility.UrlDecode(formData.Get("pin"));

            // A blank or whitespace-only account or PIN ends the request with 400 Bad Request
            // before the program runs.
            if (string.IsNullOrWhiteSpace(Account) || string.IsNullOrWhiteSpace(PIN))
            {
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // Only the account is sent to K1APII02; the PIN is never sent and is instead checked
            // here against the returned CONPIN column.
            fs.PXACID = Account;
            fs.AT_AT_ACTN = "I";

            dynamic results = fs.Execute();

            bool Match = false;
            // Only the first row counts, and with no rows Match stays false. Both sides are
            // right-trimmed, so a stored "1234  " matches a supplied "1234", while leading spaces
            // and letter case must match exactly.
            if (results.Rows.Count > 0)
            {
                string DBPIN = ((FusionResultRow)results.Rows[0])["CONPIN"].ToString().TrimEnd();
                if (PIN.TrimEnd() == DBPIN)
                {
                    Match = true;
                }
            }

            // The reply carries only ErrorCode: "0000" on a match and "8888" otherwise, including
            // when no row was found.
            dynamic response = FusionService.BuildResultList("ErrorCode", Match ? "0000" : "8888");
            Global.LogInfo(typeof(Global), classLogger, base.ControllerContext, response);
            return response;

        } // C2GValidateMasterPIN

        /// <summary>
        /// Retrieve Consolidated Accounts using K1APII03
        /// </summary>
        /// <param name="formData">Form data holding the user (Consolidated Account Id) and pin.</param>
        /// <returns>Fusion Result object.</returns>
        [HttpPost]
        [Route("v2/NaviLine/General/C2GConsolidatedAccounts")]
        public Result C2GConsolidatedAccounts([FromBody] FormDataCollection formData)
        {
            dynamic fs = new FusionService("K1APII03", this.Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            if (formData == null)
            {
                Global.ReportError(classLogger, HttpStatusCode.NotImplemented, "Missing Post Data", "Critical Exception", "C2GConsolidatedAccounts");
            }

            string Account = HttpUtility.UrlDecode(formData.Get("user"));
            string PIN = HttpUtility.UrlDecode(formData.Get("pin"));

            // Missing fields become empty strings instead of failing, and there is no blank check
            // here, so the program runs even with no account. The same account value fills both
            // PXACID and AT_AT_USER, and the PIN is passed as received in AT_AT_PIN_HASH.
            fs.PXACID = Account ?? "";
            fs.AT_AT_ACTN = "I";
            fs.AT_AT_PIN_HASH = PIN ?? "";
            fs.AT_AT_USER = Account ?? "";

            dynamic results = fs.Execute();
            Global.LogInfo(typeof(Global), classLogger, base.ControllerContext, results);

            return results;

        } // C2GConsolidatedAccounts

        /// <summary>
        /// Validate Account PIN using K1APII05
        /// </summary>
        /// <param name="formData">Form data holding the account and pin.</param>
        /// <returns>Fusion Result object.</returns>
        [HttpPost]
        [Route("v2/NaviLine/General/C2GValidateAccountPIN")]
        public Result C2GValidateAccountPIN([FromBody] FormDataCollection formData)
        {
            dynamic fs = new FusionService("K1APII05", this.Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            if (formData == null)
            {
                Global.ReportError(classLogger, HttpStatusCode.NotImplemented, "Missing Post Data", "Critical Exception", "C2GValidateAccountPIN");
            }

            string AccountNumber = HttpUtility.UrlDecode(formData.Get("account"));
            string PIN = HttpUtility.UrlDecode(formData.Get("pin"));

            // Unlike C2GValidateMasterPIN, blank input here goes through Global.ReportError with
            // BadRequest rather than a direct HttpResponseException.
            if (string.IsNullOrWhiteSpace(AccountNumber) || string.IsNullOrWhiteSpace(PIN))
            {
                Global.ReportError(classLogger, HttpStatusCode.BadRequest, "Account or PIN is missing", "Critical Exception", "C2GValidateAccountPIN");
            }

            fs.Action = 'I';
            // The account number is passed through Helpers.FillZeroAccount before it is sent as
            // AccountId.
            fs.AccountId = Helpers.FillZeroAccount(AccountNumber);

            dynamic results = fs.Execute();

            bool Match = false;
            if (results.Rows.Count > 0)
            {
                // This is the same right-trimmed comparison as the master PIN check, but against
                // the PIN column of the first row.
                string DBPIN = ((FusionResultRow)results.Rows[0])["PIN"].ToString().TrimEnd();
                if (PIN.TrimEnd() == DBPIN)
                {
                    Match = true;
                }
            }

            dynamic response = FusionService.BuildResultList("ErrorCode", Match ? "0000" : "8888");
            Global.LogInfo(typeof(Global), classLogger, base.ControllerContext, response);
            return response;

        } // C2GValidateAccountPIN

        /// <summary>
        /// About Info.
        /// </summary>
        /// <returns>AboutInfo</returns>
        [HttpGet]
        [Route("v2/General/About")]
        public AboutInfo GetAbout()
        {
            // Retrieve the assemblies version info
            var version = Assembly.GetExecutingAssembly().GetName().Version;

            // Calculate the assemblies build date based for our currenttime zone
            DateTime buildDate = new DateTime(2000, 1, 1).Add(new TimeSpan(
                TimeSpan.TicksPerDay * version.Build +  // days since 1 January 2000
                TimeSpan.TicksPerSecond * 2 * version.Revision));  // seconds since midnight, (multiply by 2 to get original)

            // For example, Revision 20000 gives 40000 seconds, which is 11:06:40. Subtracting the
            // base UTC offset turns that local time into UTC. ToLocalTime below treats the
            // unspecified-kind value as UTC and adds the offset back, including any daylight
            // saving shift.
            buildDate -= System.TimeZoneInfo.Local.BaseUtcOffset;

            // Version shows only Major.Minor, and BuildDate is formatted with the server's current
            // culture.
            AboutInfo info = new AboutInfo()
            {
                Version = version.Major + "." + version.Minor,
                BuildDate = buildDate.ToLocalTime().ToString()
            };

            return info;
        }

        #endregion Custom Action Methods
    } // GeneralController
} // FusionServices.Controllers
