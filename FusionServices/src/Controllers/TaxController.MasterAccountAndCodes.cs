/*
 * Exposes three tax endpoints. Each builds a dynamic FusionService object for a named program,
 * calls Authorize, sets fields on the object and executes it, then logs and returns the Result.
 * PostMasterAccount URL-decodes and trims six form fields, fills in defaults or checks them, and
 * collects every failure before touching the service. Only a request with no errors has its values
 * copied onto the db fields and executed.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Http;
using System.Net.Http.Formatting;
using System.Reflection;

namespace FusionServices.Controllers
{
    public partial class TaxController : ApiController
    {


        [HttpPost]
        [Route("MasterAccount")]
        public Result PostMasterAccount(FormDataCollection formBody)
        {
            dynamic db = new FusionService("TXAPII16", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            //process data
            var errors = new List<string>();


            //master is required
            string masterID = formBody.Get("masterID") ?? "";
            masterID = HttpUtility.UrlDecode(masterID).Trim();

            if (string.IsNullOrWhiteSpace(masterID))
            {
                errors.Add("masterID is required.");
            }
            else
            {
                // The checks run on the trimmed text before padding, so a 10-digit value is
                // rejected here.
                if (!Global.IsNumeric(masterID) || masterID.Length > 9)
                {
                    errors.Add("masterID must be numeric.  Max of 9 digits.");
                }
                // FillZero runs even when the check above failed. The early error return keeps
                // such a value from ever reaching the db assignment.
                masterID = Helpers.FillZero(masterID, 9);
            }


            string rollCodes = formBody.Get("rollCodes") ?? "";
            rollCodes = HttpUtility.UrlDecode(rollCodes).Trim();

            if (string.IsNullOrWhiteSpace(rollCodes))
            {
                // rollCodes is optional and has no format check. A blank value becomes an empty
                // string, so the service never receives null.
                rollCodes = "";
            }
            else
            {
                rollCodes = Helpers.Truncate(rollCodes, 40);
            }


            string priorNext = formBody.Get("priorNext") ?? "";
            priorNext = HttpUtility.UrlDecode(priorNext).Trim();
            if (string.IsNullOrWhiteSpace(priorNext))
            {
                // A missing or blank value defaults to "N". Longer values are reported but still
                // uppercased, so "n" and "N" send the same value.
                priorNext = "N";
            }
            else
            {
                if (priorNext.Length > 1)
                {
                    errors.Add("priorNext is invalid.  Max of 1 char.");
                }
                priorNext = priorNext.ToUpper();
            }


            // "9999" is used both when the field is absent and, below, when it decodes to blank.
            string rows = formBody.Get("rows") ?? "9999";
            rows = HttpUtility.UrlDecode(rows).Trim();

            if (string.IsNullOrWhiteSpace(rows))
            {
                rows = "9999";
            }
            else
            {
                if (!Global.IsNumeric(rows) || rows.Length > 4)
                {
                    errors.Add("rows must be numeric.  Max of 4 digits.");
                }
                rows = Helpers.FillZero(rows, 4);
            }


            string first = formBody.Get("first") ?? "";
            first = HttpUtility.UrlDecode(first).Trim();

            if (string.IsNullOrWhiteSpace(first))
            {
                // Blank first and last default to nine zeros, the same width used for supplied
                // values.
                first = "000000000";
            }
            else
            {
                if (!Global.IsNumeric(first) || first.Length > 9)
                {
                    errors.Add("first is invalid.  Max lenght is 9 digits.");
                }
                first = Helpers.FillZero(first, 9);
            }


            string last = formBody.Get("last") ?? "";
            last = HttpUtility.UrlDecode(last).Trim();

            if (string.IsNullOrWhiteSpace(last))
            {
                last = "000000000";
            }
            else
            {
                if (!Global.IsNumeric(last) || last.Length > 9)
                {
                    errors.Add("last is invalid.  Max lenght is 9 digits.");
                }
                last = Helpers.FillZero(last, 9);
            }


            if (errors.Count > 0)
            {
                // All messages are joined with ", " under code "8888", so the caller sees every
                // problem at once, e.g. "masterID is required., rows must be numeric.  Max of 4
                // digits."
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }


            // Assignments on the dynamic object are resolved at run time, so a misspelled field
            // name compiles without error. Note the pairing of first, last and rows with FIRSTSA,
            // LASTSA and ROWSA.
            db.MASTERID = masterID;
            db.ROLLCODES = rollCodes;
            db.PRIORNEXT = priorNext;
            db.FIRSTSA = first;
            db.LASTSA = last;
            db.ROWSA = rows;
            var result = db.Execute();

            // ####################################
            // Log Details
            // ####################################
            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }


        [HttpGet]
        [Route("AdjustmentCodes")]
        public Result GetAdjustmentCodes()
        {
            dynamic db = new FusionService("HTAPII03", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            // The file name keeps its trailing space, for eight characters in all. GetEntityCodes
            // calls the same program with a different file name.
            db.AT_FileName = "TX812AP ";
            var result = db.Execute();

            // ####################################
            // Log Details
            // ####################################
            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }


        [HttpGet]
        [Route("EntityCodes")]
        public Result GetEntityCodes()
        {
            dynamic db = new FusionService("HTAPII03", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            db.AT_FileName = "TX805AP ";
            var result = db.Execute();

            // ####################################
            // Log Details
            // ####################################
            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
    }
}
