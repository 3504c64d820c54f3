/*
 * Runs a parcel search by reading form fields, checking them and copying them onto a dynamic
 * FusionService call object, then executing that call and returning its result. Parcel sections
 * come first from a dash-separated "parcel" field. Separate parcel1 to parcel10 fields, assigned
 * afterward, can then replace them. Roll codes and tax year are read next. If any check failed, an
 * 8888 error result is returned before the service call ever runs.
 */
using System;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using SC = System.Collections.Generic;

namespace FusionServices.Controllers
{
    public partial class TaxController : ApiController
    {
        /// <summary>
        /// Shared by every controller instance; used only to log the service response at the end of
        /// PostParcelSearch.
        /// </summary>
        private static readonly NLog.Logger classLogger = NLog.LogManager.GetCurrentClassLogger();

        [HttpPost, Route("ParcelSearch")]
        #region public Result PostParcelSearch(FormDataCollection formBody)
        public Result PostParcelSearch(FormDataCollection formBody)
        {
            dynamic iSeries = new FusionService("TXAPII05F", Request);
            // Called before any form data is read, so it runs ahead of all parsing and validation.
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            SC.List<string> errorsList = new SC.List<string>();

            // A missing "parcel" field becomes "", which splits into one empty section that the
            // blank check skips. For example, "1111-222-33" gives three sections that fill PARCEL1
            // to PARCEL3.
            var parcelSections = HttpUtility.UrlDecode(formBody.Get("parcel") ?? "").Trim().Split('-');
            // The index i is 1-based so it can be used directly in the error text and the switch.
            // Sections beyond the tenth are ignored without an error.
            for (int i = 1; i <= 10 && i <= parcelSections.Length; i++)
            {
                string parcelNo = parcelSections[i-1];
                if (!String.IsNullOrWhiteSpace(parcelNo))
                {
                    // A section fails if it is not numeric or longer than 6 characters. It is
                    // still truncated and assigned, but the recorded error makes the method return
                    // before Execute.
                    if (!Global.IsNumeric(parcelNo) || parcelNo.Length > 6)
                    {
                        errorsList.Add("ParcelNo" + i + " invalid.  Must be numeric.  Max of 6 digits per section, separated by '-'.  Ex. 1111-222-333-44-5-66");
                        parcelNo = Helpers.Truncate(parcelNo, 6);

                    }
                    switch (i)
                    {
                        case 1: iSeries.PARCEL1 = parcelNo; break;
                        case 2: iSeries.PARCEL2 = parcelNo; break;
                        case 3: iSeries.PARCEL3 = parcelNo; break;
                        case 4: iSeries.PARCEL4 = parcelNo; break;
                        case 5: iSeries.PARCEL5 = parcelNo; break;
                        case 6: iSeries.PARCEL6 = parcelNo; break;
                        case 7: iSeries.PARCEL7 = parcelNo; break;
                        case 8: iSeries.PARCEL8 = parcelNo; break;
                        case 9: iSeries.PARCEL9 = parcelNo; break;
                        case 10: iSeries.PARCEL10 = parcelNo; break;
                    }
                }
            }


            // These fields are applied after the split loop, so any non-blank parcelN replaces the
            // section taken from "parcel". Unlike the split sections, they are not checked for
            // digits or length.
            string parcel1 = (formBody.Get("parcel1") ?? "");
            parcel1 = HttpUtility.UrlDecode(parcel1).Trim();
            if (!String.IsNullOrWhiteSpace(parcel1))
            {
                iSeries.PARCEL1 = parcel1;
            };

            string parcel2 = (formBody.Get("parcel2") ?? "");
            parcel2 = HttpUtility.UrlDecode(parcel2).Trim();

            if (!String.IsNullOrWhiteSpace(parcel2))
            {
                iSeries.PARCEL2 = parcel2;
            };
            string parcel3 = (formBody.Get("parcel3") ?? "");
            parcel3 = HttpUtility.UrlDecode(parcel3).Trim();

            if (!String.IsNullOrWhiteSpace(parcel3))
            {
                iSeries.PARCEL3 = parcel3;
            }
            string parcel4 = (formBody.Get("parcel4") ?? "");
            parcel4 = HttpUtility.UrlDecode(parcel4).Trim();

            if (!String.IsNullOrWhiteSpace(parcel4))
            {
                iSeries.PARCEL4 = parcel4;
            }
            string parcel5 = (formBody.Get("parcel5") ?? "");
            parcel5 = HttpUtility.UrlDecode(parcel5).Trim();
            if (!String.IsNullOrWhiteSpace(parcel5))
            {
                iSeries.PARCEL5 = parcel5;
            }
            string parcel6 = (formBody.Get("parcel6") ?? "");
             parcel6 = HttpUtility.UrlDecode(parcel6).Trim();

            if (!String.IsNullOrWhiteSpace(parcel6))
            {
                iSeries.PARCEL6 = parcel6;
            }
            string parcel7 = (formBody.Get("parcel7") ?? "");
             parcel7 = HttpUtility.UrlDecode(parcel7).Trim();

            if (!String.IsNullOrWhiteSpace(parcel7))
            {
                iSeries.PARCEL7 = parcel7;
            }

            string parcel8 = (formBody.Get("parcel8") ?? "");
             parcel8 = HttpUtility.UrlDecode(parcel8).Trim();
            if (!String.IsNullOrWhiteSpace(parcel8))
            {
                iSeries.PARCEL8 = parcel8;
            }
            string parcel9 = (formBody.Get("parcel9") ?? "");
             parcel9 = HttpUtility.UrlDecode(parcel9).Trim();
            if (!String.IsNullOrWhiteSpace(parcel9))
            {
                iSeries.PARCEL9 = parcel9;
            }
            string parcel10 = (formBody.Get("parcel10") ?? "");
             parcel10 = HttpUtility.UrlDecode(parcel10).Trim();
            if (!String.IsNullOrWhiteSpace(parcel10))
            {
                iSeries.PARCEL10 = parcel10;
            }

            // Roll codes are never added to errorsList. Non-blank input is cut to 40 characters
            // and upper-cased.
            var rollCodes = formBody.Get("rollCodes") ?? "";
            rollCodes = HttpUtility.UrlDecode(rollCodes).Trim();
            if (String.IsNullOrWhiteSpace(rollCodes))
            {
                rollCodes = "";
            }
            else
            {
                rollCodes = Helpers.Truncate(rollCodes, 40).ToUpper();
            }

            var taxYear = formBody.Get("taxYear") ?? "";
            taxYear = HttpUtility.UrlDecode(taxYear).Trim();
             
            // A blank tax year skips validation and is sent as an empty string.
            if (String.IsNullOrWhiteSpace(taxYear))
            {
                taxYear = "";
            }
            else
            {
                // A bad year records an error but still goes through FillZero with width 4. That
                // value is discarded because the error check below returns first.
                if (!Global.IsNumeric(taxYear) || taxYear.Length > 4)
                {
                    errorsList.Add("taxYear is invalid.  Max lenght is 4 digits.");
                }
                taxYear = Helpers.FillZero(taxYear, 4);
            }

            // All collected messages are joined with ", " into one ErrorMessage under code 8888,
            // so the caller sees every invalid field at once.
            if (errorsList.Count > 0)
            {
                return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" },
                    new string[] { "8888", String.Join(", ", errorsList.ToArray()) });
            }


            // These are set only after validation passes, so an error result leaves them unset on
            // iSeries.
            iSeries.ROLLCDS = rollCodes;
            iSeries.TAXYEAR = taxYear;
            var response = iSeries.Execute();

            // The log entry records the response together with the controller context before the
            // response goes back unchanged.
            Global.LogInfo(classLogger, ControllerContext, response);

            return response;
            #endregion
        }
    }
}
