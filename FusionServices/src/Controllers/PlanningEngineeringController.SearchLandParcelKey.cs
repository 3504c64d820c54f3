/*
 * Validates a form-posted land parcel search and runs it through a dynamic FusionService object.
 * The service is created and the request authorized first. Each form field is then URL-decoded and
 * trimmed, replaced by a default when blank, and checked. Every problem found is collected in
 * ErrorList instead of stopping at the first one. If any error exists, the method returns an
 * "8888" error result. Otherwise it copies the values onto the service, executes it, logs the
 * outcome and returns it as a Result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class PlanningEngineeringController : ApiController
    {

        /// <summary>
        /// Main function, we post to this thing
        /// </summary>
        /// <param name="SearchKind">Search criteria is: [M] for performing multiple page search, [S] for searching a single period. defaults to single</param>
        /// <param name="parcel">
        /// Land parcel to search for in this format
        /// up to (10) six digit fields, left padded with zeroes, each separated by a "-" sign,
        /// up to 60 digit parameter
        /// ex)
        ///            "000000-012345-123456-000000-000000-000000-000000-000000-000000-000000"
        /// </param>
        /// <param name="Rows">number of rows 4 digits default is 0010</param>
        /// <param name="ApplicationID">Application Reference  number 9</param>
        /// <param name="LocationID">Location Reference number 9</param>
        /// <param name="PageNumber">this parameter serves as the page number for multi page search default 00001</param>
        /// <param name="APLICS">Application code:
        /// Identifier of the FIS application produced at the Land Parcel-Key output GUI
        /// </param>
        /// <returns>everything</returns>
        [HttpPost]
        [Route("SearchLandParcelKey")]
        public Result PostSearchLandParcelKey(System.Net.Http.Formatting.FormDataCollection formData)
        {
            //Build the service
            dynamic svc = new FusionService("K1APII01", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            //Set static parameters
            string SCHTYP
                = "L";
            //Add list for building errors
            List<string> ErrorList = new List<string>();

            //Process parameters

            #region Process Parameters

            //Process SearchKind
            string SCHKND = formData.Get("SearchKind") ?? "";
            // The null-coalesce comes before decoding and trimming, so a missing field and a blank
            // or whitespace-only field both fall through to the default "S".
            SCHKND = System.Web.HttpUtility.UrlDecode(SCHKND).Trim();
            if (string.IsNullOrWhiteSpace(SCHKND))
                SCHKND = "S";
            else
            {
                SCHKND = SCHKND.ToUpper();
                // The value is upper-cased first, so "m" is accepted as "M". Any other value is
                // recorded as an error rather than replaced, so the request is rejected instead of
                // falling back to a single search.
                if ("S" != SCHKND && "M" != SCHKND)
                    ErrorList.Add("SearchKind must be either M=Multiple, S=Single");
            }

            //Process parcel
            string[] LocationParcel = ((formData.Get("parcel") ?? "")).Split('-');
            // Positions run 1 to 10 against a 0-based array. Segments past the tenth are ignored
            // without error. A parcel with fewer segments, or blank segments as in "12--34",
            // leaves the matching LNDK fields unassigned. The parcel is split as posted, without
            // the URL decoding and trimming applied to the other fields.
            for (int i = 1; i <= 10; i++)
            {
                if (i <= LocationParcel.Length)
                {
                    string cur = LocationParcel[i - 1];
                    if (!string.IsNullOrWhiteSpace(cur))
                    {
                        // A segment such as "1234567" adds the message "ParcelNo1 invalid". It is
                        // still cut with Helpers.Truncate to 6 and assigned. Because any error
                        // returns before Execute, that assignment never reaches a search.
                        if ((!Global.IsNumeric(cur)) || cur.Length > 6)
                        {
                            ErrorList.Add(string.Format("ParcelNo{0} invalid.  Must be numeric.  Max of 6 digits per section, separated by '-'.  Ex. 1111-222-333-44-5-66", i));
                            cur = Helpers.Truncate(cur, 6);
                        }
                        // The svc object is dynamic, so each position is mapped to its own
                        // property, LNDK01 through LNDK10. Since i stays within 1 to 10, the
                        // default branch is never taken.
                        switch (i)
                        {
                            case 1:
                                svc.LNDK01 = cur;
                                break;
                            case 2:
                                svc.LNDK02 = cur;
                                break;
                            case 3:
                                svc.LNDK03 = cur;
                                break;
                            case 4:
                                svc.LNDK04 = cur;
                                break;
                            case 5:
                                svc.LNDK05 = cur;
                                break;
                            case 6:
                                svc.LNDK06 = cur;
                                break;
                            case 7:
                                svc.LNDK07 = cur;
                                break;
                            case 8:
                                svc.LNDK08 = cur;
                                break;
                            case 9:
                                svc.LNDK09 = cur;
                                break;
                            case 10:
                                svc.LNDK10 = cur;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            //Process Rows
            string ROWSNU = formData.Get("Rows") ?? "0010";
            ROWSNU = System.Web.HttpUtility.UrlDecode(ROWSNU).Trim();
            if (string.IsNullOrWhiteSpace(ROWSNU))
                ROWSNU = "0010";
            else
            {
                // A bad value is logged but still passed to FillZero. This is harmless, because
                // the error check below returns before ROWSNU is used. Width 4 matches the default
                // "0010".
                if ((!Global.IsNumeric(ROWSNU)) || ROWSNU.Length > 4)
                {
                    ErrorList.Add("rows is invalid.  Must be 4 digit numeric");
                }
                ROWSNU = Helpers.FillZero(ROWSNU, 4);
            }

            //Process AppID
            string APPLID = formData.Get("ApplicationID") ?? "000000000";
            APPLID = System.Web.HttpUtility.UrlDecode(APPLID).Trim();
            if (string.IsNullOrWhiteSpace(APPLID))
                APPLID = "000000000";
            else
            {
                // ApplicationID follows the same pattern as Rows, but with a 9-character limit
                // matching the "000000000" default.
                if ((!Global.IsNumeric(APPLID)) || APPLID.Length > 9)
                {
                    ErrorList.Add("ApplicationID is invalid.  Must be 9 digit numeric");
                }
                APPLID = Helpers.FillZero(APPLID, 9);
            }

            //Process LocID
            string LOCAID = formData.Get("LocationID") ?? "000000000";
            LOCAID = System.Web.HttpUtility.UrlDecode(LOCAID).Trim();
            if (string.IsNullOrWhiteSpace(LOCAID))
                LOCAID = "000000000";
            else
            {
                // LocationID uses the same 9-character rule and the same default as ApplicationID.
                if ((!Global.IsNumeric(LOCAID)) || LOCAID.Length > 9)
                {
                    ErrorList.Add("LocationID is invalid.  Must be 9 digit numeric");
                }
                LOCAID = Helpers.FillZero(LOCAID, 9);
            }

            //Process PGNUM
            string PAGNUM = formData.Get("PageNumber") ?? "00001";
            PAGNUM = System.Web.HttpUtility.UrlDecode(PAGNUM).Trim();
            if (string.IsNullOrWhiteSpace(PAGNUM))
                PAGNUM = "00001";
            else
            {
                // PageNumber is limited to 5 characters, matching the "00001" default used when
                // the field is blank or absent.
                if ((!Global.IsNumeric(PAGNUM)) || PAGNUM.Length > 5)
                {
                    ErrorList.Add("PageNumber is invalid.  Max of 5 digits.");
                }
                PAGNUM = Helpers.FillZero(PAGNUM, 5);
            }

            //Process APLICS
            string APLICS = formData.Get("APLICS") ?? "K7";
            APLICS = System.Web.HttpUtility.UrlDecode(APLICS).Trim();
            if (string.IsNullOrWhiteSpace(APLICS))
                APLICS = "K7";
            else
            {
                // APLICS is checked only for length, not for being numeric. Any one- or
                // two-character code is upper-cased and passed on, with "K7" used when it is
                // blank.
                if ((APLICS.Length > 2))
                {
                    ErrorList.Add("APLICS is invalid.  Max length is 2 char");
                }
                APLICS = APLICS.ToUpper();
            }
            #endregion

            // Validation of every field finishes before this check, so the caller sees all
            // problems at once, joined with ", ". For example, a bad SearchKind and a bad Rows
            // give "SearchKind must be either M=Multiple, S=Single, rows is invalid.  Must be 4
            // digit numeric". In that case the service is never executed.
            if (ErrorList.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", ErrorList.ToArray()));
            }
            //Set Vars
            svc.SCHTYP = SCHTYP;
            // These properties are set only after validation passes, so the service never runs
            // with a value that produced an error.
            svc.SCHKND = SCHKND;
            svc.APLICS = APLICS;
            svc.PAGNUM = PAGNUM;
            svc.ROWSNU = ROWSNU;
            svc.LOCAID = LOCAID;
            svc.APPLID = APPLID;

            // MAXROW is fixed at "9999" and cannot be set by the caller. It is separate from
            // ROWSNU, which comes from the Rows field.
            svc.MAXROW = "9999";

            //run it
            dynamic result = svc.Execute();

            //Log it
            Global.LogInfo(classLogger, ControllerContext, result);
            //Return result
            return (Result)result;
        }
    }

}
