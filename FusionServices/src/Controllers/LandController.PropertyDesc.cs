#region Namespaces

using CS_threescale;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Http;

#endregion Namespaces

namespace FusionServices.Controllers
{
    #region Public Classes

    public partial class LandController : ApiController
    {
        #region Public Methods

        [HttpPost]
        [Route("MaintainPropertyDesc")]
        public Result PostMaintainPropertyDesc(FormDataCollection formData)
        {
            #region API Services Call Block

            // Populate Input Object with data passed from Swagger client form POST.
            dynamic NavilineService = new FusionService("LMAPI070F", Request);

            // Authorize 3Scale transaction
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            #endregion API Services Call Block

            List<String> dataErrors = new List<string>();

            #region Process Input

            // A field that is missing becomes "" before decoding, and is then handled the same as
            // a blank field.
            string FUNCTION = formData.Get("function") ?? "";
            FUNCTION = HttpUtility.UrlDecode(FUNCTION);

            if (String.IsNullOrWhiteSpace(FUNCTION))
            {
                dataErrors.Add("function required.");
            }
            else
            {
                // FUNCTION is trimmed and upper-cased before its length check, so " c " is
                // accepted as "C".
                FUNCTION = FUNCTION.Trim().ToUpper();

                if (FUNCTION.Length > 1)
                {
                    dataErrors.Add("function is invalid.  Max of 1 char.");
                }
            }

            string LOCATION_ID = formData.Get("locationID") ?? "";
            LOCATION_ID = HttpUtility.UrlDecode(LOCATION_ID);

            if (String.IsNullOrWhiteSpace(LOCATION_ID))
            {
                dataErrors.Add("locationID is required.");
            }
            else
            {
                // The length is checked before padding, so "12345" passes and is padded to 9
                // digits, while a 10-digit value is rejected.
                if (!Global.IsNumeric(LOCATION_ID) || LOCATION_ID.Length > 9)
                {
                    dataErrors.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                // Padding runs even when the value has failed validation, but the collected errors
                // return before any call is made, so only valid values reach the host.
                LOCATION_ID = Helpers.FillZero(LOCATION_ID, 9);
            }

            string YEAR = formData.Get("year") ?? "";
            YEAR = HttpUtility.UrlDecode(YEAR);

            if (String.IsNullOrWhiteSpace(YEAR))
            {
                switch (IsPropertyYearRequired())
                {
                    case true:
                        // A blank year becomes the current year on the server clock when the flag
                        // is required. For example, a request made during 2024 sends "2024".
                        YEAR = DateTime.Now.ToString("yyyy");
                        break;

                    default:
                        YEAR = "";
                        break;
                }
            }
            else
            {
                YEAR = YEAR.Trim();

                // The length is checked but the size of the number is not, so a year such as "12"
                // passes and is sent unpadded.
                if (!Global.IsNumeric(YEAR) || YEAR.Length > 4)
                {
                    dataErrors.Add("year is invalid.  Max of 4 digits.");
                }
            }

            string LEGAL_DESC = formData.Get("legalDesc") ?? "";
            LEGAL_DESC = HttpUtility.UrlDecode(LEGAL_DESC);

            if (String.IsNullOrWhiteSpace(LEGAL_DESC))
            {
                LEGAL_DESC = "";
            }
            else
            {
                LEGAL_DESC = LEGAL_DESC.Trim();
                // A legal description that is too long is cut to 30 characters with no error
                // added. A blank description is sent as an empty string.
                LEGAL_DESC = Helpers.Truncate(LEGAL_DESC, 30);
            }

            string RECORD_NUMBER = formData.Get("recordNumber") ?? "";
            RECORD_NUMBER = HttpUtility.UrlDecode(RECORD_NUMBER);

            if (String.IsNullOrWhiteSpace(RECORD_NUMBER))
            {
                RECORD_NUMBER = "";
            }
            else
            {
                // Unlike locationID, recordNumber is not trimmed before this check, so a value
                // with spaces around it depends on how Global.IsNumeric treats spaces.
                if (!Global.IsNumeric(RECORD_NUMBER) || RECORD_NUMBER.Length > 9)
                {
                    dataErrors.Add("recordNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }

                // A value of up to 9 digits is padded to 9, for example "42" becomes "000000042".
                // A blank value stays empty.
                RECORD_NUMBER = Helpers.FillZero(RECORD_NUMBER, 9);
            }

            // Check for errors
            if (dataErrors.Count > 0)
            {
                // All errors are joined with ", " into one "8888" result, so the caller sees every
                // bad field at once.
                return FusionService.ErrorResult("8888", string.Join(", ", dataErrors.ToArray()));
            }

            #endregion Process Input

            #region Call Navi Wrapper

            // Set method call parameters
            NavilineService.AT_AT_TRTYPE = FUNCTION;
            // Values are sent already padded, trimmed or truncated as above.
            NavilineService.AT_AT_LMLCID = LOCATION_ID;
            NavilineService.AT_AT_LMLGDS = LEGAL_DESC;
            NavilineService.AT_AT_DBRRNX = RECORD_NUMBER;
            NavilineService.AT_AT_YEAR4 = YEAR;

            // Call method and retrieve result object
            var serviceResult = NavilineService.Execute();

            #endregion Call Navi Wrapper

            // Log service call
            Global.LogInfo(classLogger, ControllerContext, serviceResult);

            // Return result object
            return serviceResult;
        }

        // GET: GetPropertyDesc/{locationID}/{year}
        [HttpGet]
        [Route("GetPropertyDesc/{locationID}/{year}")]
        public Result GetPropertyDesc(string locationID, string year)
        {
            #region API Services Call Block

            // Populate Input Object with data passed from Swagger client form POST.
            dynamic NavilineService = new FusionService("LMAPI070F", Request);

            // Authorize 3Scale transaction
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            #endregion API Services Call Block

            #region Process Input

            #region Process Input

            var dataErrors = new List<string>();

            // locationID
            var LOCATION_ID = locationID;
            // decode the parameter
            LOCATION_ID = HttpUtility.UrlDecode(LOCATION_ID);

            if (String.IsNullOrWhiteSpace(LOCATION_ID))
            {
                dataErrors.Add("locationID required.");
            }
            else
            {
                // Trimming happens before the numeric and length checks so that surrounding spaces
                // are not counted.
                LOCATION_ID = LOCATION_ID.Trim();

                // Check for invalid characters
                if (!Global.IsNumeric(LOCATION_ID) || LOCATION_ID.Length > 9)
                {
                    dataErrors.Add("locationID is invalid.  Max of 9 digits.");
                }

                LOCATION_ID = Helpers.FillZero(LOCATION_ID, 9);
            }

            // Year
            var YEAR = year;
            // decode the parameter
            YEAR = HttpUtility.UrlDecode(YEAR);

            if (String.IsNullOrWhiteSpace(YEAR))
            {
                switch (IsPropertyYearRequired())
                {
                    case true:
                        YEAR = DateTime.Now.ToString("yyyy");
                        break;

                    default:
                        YEAR = "";
                        break;
                }
            }
            else
            {
                YEAR = YEAR.Trim();

                // Check for invalid characters
                if (!Global.IsNumeric(YEAR) || YEAR.Length > 4)
                {
                    dataErrors.Add("year is invalid.  Max of 4 digits.");
                }
            }

            // Check for errors
            if (dataErrors.Count > 0)
            {
                // The GET action builds its error result with BuildResultList, while the POST
                // action uses ErrorResult; both use the code "8888".
                return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" },
                    new string[] { "8888", string.Join(", ", dataErrors.ToArray()) });
            }

            #endregion Process Input

            #endregion Process Input

            // Start a stopwatch here to track TRAN server-side processing time.
            var tranStopWatch = new Stopwatch();
            // The time spans all host calls, but it is stored only when at least one description
            // is found.
            tranStopWatch.Start();

            #region Call Navi Wrapper

            // This stays null only if the first call fails to return a result; otherwise the first
            // call's result object is reused as the response.
            Result serviceResult                = null;
            List<string> landDescriptions       = new List<string>();

            // Use inquiry mode to retrieve properties 
            NavilineService.AT_AT_TRTYPE = "C";
            NavilineService.AT_AT_LMLCID = LOCATION_ID;
            NavilineService.AT_AT_YEAR4 = YEAR;

            // Call method and retrieve result object
            serviceResult           = NavilineService.Execute();

            // The first call runs in "C" mode and its ErrorCode decides the rest; "0" means a
            // first description was found. Any other code returns the first call's result as it
            // stands, with its own rows and no elapsed time set.
            string errorCode        = serviceResult.OutputParms["ErrorCode"].ToString().Trim();

            if (errorCode == "0")
            {
                // Insert the first record into the results data table.
                string desc         = serviceResult.OutputParms["LegalDescription"].ToString().Trim();
                landDescriptions.Add(desc);

                // Use READ NEXT mode to retrieve additional properties
                NavilineService.AT_AT_TRTYPE = "R";

                // Each "R" call reads one more description; the loop ends on the first non-"0"
                // code, so an end-of-data code and a real failure both stop it the same way, and
                // the descriptions already read are kept.
                while (errorCode == "0")
                {
                    // Call method and retrieve result object
                    Result nextResult   = NavilineService.Execute();

                    // if everything is OK, we insert the results into the collection.
                    errorCode           = nextResult.OutputParms["ErrorCode"].ToString().Trim();

                    // if there is an error, we just ignore it and leave the result as it stands.
                    if (errorCode == "0")
                    {
                        // Insert the next record into the results data table.
                        desc            = nextResult.OutputParms["LegalDescription"].ToString().Trim();
                        landDescriptions.Add(desc);
                    }
                }

                // Release the RPG program
                NavilineService.AT_AT_TRTYPE    = "C";
                // A final "C" call is made after the read loop ends, and its result is not used.
                // Nothing in this method depends on its outcome.
                Result terminatorResult         = NavilineService.Execute();

                #region Build LandDescriptions Array

                // Build our results array.
                var results                     = new List<FusionResultRow>(landDescriptions.Count);

                // Create a column and add it to a DataTable in order to display results.
                var mainTable                   = new DataTable();
                var descriptionColumn           = "Description";
                mainTable.Columns.Add(descriptionColumn);

                // Iterate through our collection and coerce each item into a "row" with the one field,
                // "Description", and then specify that the row be added to the results array.
                foreach (var item in landDescriptions)
                {
                    // Need a param object to use NewRow method.
                    DataRow workRow = mainTable.NewRow();

                    // Use a string builder to assemble our debug output.
                    var keyvalsb = new StringBuilder();

                    // Add each item to the row designating the parent result description set as the key and the individual item as the corresponding value.
                    var val = item;
                    workRow[descriptionColumn] = val;
                    keyvalsb.Append(descriptionColumn).Append("=").Append(val.TrimEnd()).Append(";");

                    // Log the BuildResultList
                    NLog.LogManager.GetCurrentClassLogger().Trace("BuildResultList: {0}", keyvalsb.ToString());
                    // Each row carries one "Description" column; the list keeps the order in which
                    // the host returned the rows.
                    var ch                  = new FusionResultRow(workRow);
                    results.Add(ch);
                }

                // Set the rows of the final result output.
                serviceResult.Rows          = results;

                #endregion Build LandDescriptions Array

                // Stop stopwatch
                tranStopWatch.Stop();

                // Log elapsed time for transaction
                serviceResult.ServerElapsedTime = tranStopWatch.Elapsed;
            }

            #endregion Call Navi Wrapper

            // Log service call
            Global.LogInfo(classLogger, ControllerContext, serviceResult);

            // Return result object
            return serviceResult;
        }

        [HttpGet]
        [Route("GetPropertyYearRequired")]
        public Result GetPropertyYearRequired()
        {
            #region API Services Call Block

            // Populate Input Object with data passed from Swagger client form POST.
            dynamic NavilineService = new FusionService("HTAPII03", Request);

            // Authorize 3Scale transaction
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            #endregion API Services Call Block

            #region Call Navi Wrapper

            // Set the file to read
            NavilineService.AT_FileName = "LMAYCPP ";

            // Call method and retrieve result object
            Result serviceResult = NavilineService.Execute();

            string ERROR_CODE = "0000";
            string ERROR_MESSAGE = "";
            string PropertyYearRequired = "N";

            try
            {
                if (serviceResult.Rows.Count >= 1)
                {
                    // Only the first row is read; any further rows are ignored. The value is
                    // trimmed and upper-cased, so " y " counts as "Y".
                    PropertyYearRequired = serviceResult.Rows[0]["AYPRYR"].ToString().Trim().ToUpper();
                }
                else
                {
                    // No configuration row was read, so the flag stays "N" and callers that check
                    // for "0000" treat the year as not required.
                    ERROR_CODE = "0001";
                }
            }
            catch (Exception ex)
            {
                ERROR_CODE = "0001";
                ERROR_MESSAGE = ex.Message;
            }

            // Build object containing our (new) output parameters
            DataTable outputParmsTable = new DataTable();
            DataRow outputParmsRow = outputParmsTable.NewRow();

            outputParmsTable.Columns.Add("ErrorCode");
            outputParmsRow["ErrorCode"] = ERROR_CODE;

            outputParmsTable.Columns.Add("ErrorMessage");
            outputParmsRow["ErrorMessage"] = ERROR_MESSAGE;

            outputParmsTable.Columns.Add("PropertyYearRequired");
            outputParmsRow["PropertyYearRequired"] = PropertyYearRequired;

            FusionResult outputParms = new FusionResult(outputParmsRow);

            // Set returned OutputParms, blank out Rows
            serviceResult.OutputParms = outputParms;
            // Rows are cleared so the caller sees only the three output parameters built above,
            // not the raw rows of the file read.
            serviceResult.Rows = null;

            #endregion Call Navi Wrapper

            // Log service call
            Global.LogInfo(classLogger, ControllerContext, serviceResult);

            // Return result object
            return serviceResult;
        }

        /// <summary>
        /// Returns true only when the lookup reports "0000" and the flag is "Y". Any other code,
        /// any other flag value, or an exception gives false, so a blank year is then sent as
        /// blank.
        /// </summary>
        private bool IsPropertyYearRequired()
        {
            bool result = false;

            try
            {
                // This runs the full public action, including its authorization and logging, once
                // for each request that arrives without a year.
                var outputParm = GetPropertyYearRequired();

                //Get the errorcode and propertyyearrequired
                string errorCode = outputParm.OutputParms["ErrorCode"].ToString();
                string propertyYearRequired = outputParm.OutputParms["PropertyYearRequired"].ToString().ToUpper();

                if ("0000" == errorCode)
                {
                    if ("Y" == propertyYearRequired)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so a failed lookup is treated the same as
                // "year not required".
                if (classLogger != null) classLogger.Error("Error in IsPropertyYearRequired: " + e.Message);
            }

            return result;
        }

        #endregion Public Methods
    }

    #endregion Public Classes
}
