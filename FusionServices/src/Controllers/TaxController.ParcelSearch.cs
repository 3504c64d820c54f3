using System;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using SC = System.Collections.Generic;

namespace FusionServices.Controllers
{
    public partial class TaxController : ApiController
    {
        private static readonly NLog.Logger classLogger = NLog.LogManager.GetCurrentClassLogger();

        [HttpPost, Route("ParcelSearch")]
        #region public Result PostParcelSearch(FormDataCollection formBody)
        public Result PostParcelSearch(FormDataCollection formBody)
        {
            // The program name passed here selects the back-office call; every PARCELn, ROLLCDS
            // and TAXYEAR field set below is sent with that request when Execute runs.
            dynamic iSeries = new FusionService("TXAPII05F", Request);
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            SC.List<string> errorsList = new SC.List<string>();

            // A missing "parcel" field becomes an empty string, which splits into one empty
            // section that is then skipped. Sections past the tenth are ignored without an error.
            var parcelSections = HttpUtility.UrlDecode(formBody.Get("parcel") ?? "").Trim().Split('-');
            for (int i = 1; i <= 10 && i <= parcelSections.Length; i++)
            {
                string parcelNo = parcelSections[i-1];
                if (!String.IsNullOrWhiteSpace(parcelNo))
                {
                    // A section that fails this check is still truncated to 6 characters and
                    // assigned, but the error added here stops the request before Execute is
                    // reached.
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


            // The single fields parcel1 to parcel10 run after the dashed "parcel" value, so a
            // non-blank single field overwrites the matching section. These single fields are not
            // checked for digits or length.
            string paracel1 = (formBody.Get("parcel1") ?? "");
            paracel1 = HttpUtility.UrlDecode(paracel1).Trim();
            if (!String.IsNullOrWhiteSpace(paracel1))
            {
                iSeries.PARCEL1 = paracel1;
            };

            string paracel2 = (formBody.Get("parcel2") ?? "");
            paracel2 = HttpUtility.UrlDecode(paracel2).Trim();

            if (!String.IsNullOrWhiteSpace(paracel2))
            {
                iSeries.PARCEL2 = paracel2;
            };
            string paracel3 = (formBody.Get("parcel3") ?? "");
            paracel3 = HttpUtility.UrlDecode(paracel3).Trim();

            if (!String.IsNullOrWhiteSpace(paracel3))
            {
                iSeries.PARCEL3 = paracel3;
            }
            string paracel4 = (formBody.Get("parcel4") ?? "");
            paracel4 = HttpUtility.UrlDecode(paracel4).Trim();

            if (!String.IsNullOrWhiteSpace(paracel4))
            {
                iSeries.PARCEL4 = paracel4;
            }
            string paracel5 = (formBody.Get("parcel5") ?? "");
            paracel5 = HttpUtility.UrlDecode(paracel5).Trim();
            if (!String.IsNullOrWhiteSpace(paracel5))
            {
                iSeries.PARCEL5 = paracel5;
            }
            string paracel6 = (formBody.Get("parcel6") ?? "");
             paracel6 = HttpUtility.UrlDecode(paracel6).Trim();

            if (!String.IsNullOrWhiteSpace(paracel6))
            {
                iSeries.PARCEL6 = paracel6;
            }
            string paracel7 = (formBody.Get("parcel7") ?? "");
             paracel7 = HttpUtility.UrlDecode(paracel7).Trim();

            if (!String.IsNullOrWhiteSpace(paracel7))
            {
                iSeries.PARCEL7 = paracel7;
            }

            string paracel8 = (formBody.Get("parcel8") ?? "");
             paracel8 = HttpUtility.UrlDecode(paracel8).Trim();
            if (!String.IsNullOrWhiteSpace(paracel8))
            {
                iSeries.PARCEL8 = paracel8;
            }
            string paracel9 = (formBody.Get("parcel9") ?? "");
             paracel9 = HttpUtility.UrlDecode(paracel9).Trim();
            if (!String.IsNullOrWhiteSpace(paracel9))
            {
                iSeries.PARCEL9 = paracel9;
            }
            string paracel10 = (formBody.Get("parcel10") ?? "");
             paracel10 = HttpUtility.UrlDecode(paracel10).Trim();
            if (!String.IsNullOrWhiteSpace(paracel10))
            {
                iSeries.PARCEL10 = paracel10;
            }

            var rollCodes = formBody.Get("rollCodes") ?? "";
            rollCodes = HttpUtility.UrlDecode(rollCodes).Trim();
            // Roll codes are not checked; anything longer than 40 characters is cut to 40 and
            // upper-cased, and blank input is sent as an empty string.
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
             
            if (String.IsNullOrWhiteSpace(taxYear))
            {
                taxYear = "";
            }
            else
            {
                // A year that fails this check is still zero-filled, but the error stops the
                // request before the value is used.
                if (!Global.IsNumeric(taxYear) || taxYear.Length > 4)
                {
                    errorsList.Add("taxYear is invalid.  Max lenght is 4 digits.");
                }
                // The year is padded to 4 characters, so for example "21" should become "0021" if
                // FillZero pads on the left.
                taxYear = Helpers.FillZero(taxYear, 4);
            }

            // All validation errors are returned together as one message under code 8888, so the
            // caller sees every bad field in a single response.
            if (errorsList.Count > 0)
            {
                return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" },
                    new string[] { "8888", String.Join(", ", errorsList.ToArray()) });
            }


            // Roll codes and tax year are assigned only after validation passes, just before
            // Execute, so they are never set on the request when it is rejected.
            iSeries.ROLLCDS = rollCodes;
            iSeries.TAXYEAR = taxYear;
            var response = iSeries.Execute();

            Global.LogInfo(classLogger, ControllerContext, response);

            return response;
            #endregion
        }
    }
}
