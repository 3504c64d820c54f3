using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {
        [Route("SearchBusinessByZipCode")]
        [HttpPost]
        public Result PostSearchBusinessByZipCode([FromBody]FormDataCollection formData)
        {
            dynamic fusion = new FusionService("OLAPII01", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());
            List<string> errors = new List<string>();

            // A missing ZipCode becomes empty so the required check below reports it instead of
            // throwing on null.
            string zipcode = formData.Get("ZipCode") ?? ""; zipcode = HttpUtility.UrlDecode(zipcode).Trim();
            if (String.IsNullOrWhiteSpace(zipcode))
            {
                errors.Add("ZipCode is required");
            }
            else if (zipcode.Length > 9)
            {
                errors.Add("ZipCode is invalid.  Max length is 9 char");
            }

            // An absent or blank rows value falls back to a page size of "0008".
            string rows = formData.Get("rows") ?? "0008"; rows = HttpUtility.UrlDecode(rows).Trim();
            if (String.IsNullOrWhiteSpace(rows))
            {
                rows = "0008";
            }
            else
            {
                if (!Global.IsNumeric(rows) || rows.Length > 4)
                {
                    errors.Add("rows is invalid.  Must be 4 digit numeric");
                }
                // Padding runs even when the value failed validation; the error list still stops
                // the call below. For example "8" becomes "0008".
                rows = rows.FillZero(4);
            }

            string fsta = formData.Get("FirstBizControl") ?? ""; fsta = HttpUtility.UrlDecode(fsta).Trim();
            if (String.IsNullOrWhiteSpace(fsta))
            {
                // Blank markers stay empty rather than zero-filled, so the FST/LST fields sent to
                // the backend are empty when not supplied.
                fsta = "";
            }
            else
            {
                if (!Global.IsNumeric(fsta) || fsta.Length > 7)
                {
                    errors.Add("FirstBizControl is invalid.  Must be 7 digit numeric");
                }
                fsta = fsta.FillZero(7);
            }


            string fstla = formData.Get("FirstLocID") ?? ""; fstla = HttpUtility.UrlDecode(fstla).Trim();
            if (String.IsNullOrWhiteSpace(fstla))
            {
                fstla = "";
            }
            else
            {
                if (!Global.IsNumeric(fstla) || fstla.Length > 9)
                {
                    errors.Add("FirstLocID is invalid.  Must be 9 digit numeric");
                }
                fstla = fstla.FillZero(9);
            }



            string lsta = formData.Get("LastBizControl") ?? ""; lsta = HttpUtility.UrlDecode(lsta).Trim();
            if (String.IsNullOrWhiteSpace(lsta))
            {
                lsta = "";
            }
            else
            {
                if (!Global.IsNumeric(lsta) || lsta.Length > 7)
                {
                    errors.Add("LastBizControl is invalid.  Must be 7 digit numeric");
                }
                lsta = lsta.FillZero(7);
            }


            string lstla = formData.Get("LastLocID") ?? ""; lstla = HttpUtility.UrlDecode(lstla).Trim();
            if (String.IsNullOrWhiteSpace(lstla))
            {
                lstla = "";
            }
            else
            {
                if (!Global.IsNumeric(lstla) || lstla.Length > 9)
                {
                    errors.Add("LastLocID is invalid.  Must be 9 digit numeric");
                }
                lstla = lstla.FillZero(9);
            }

            string pager = formData.Get("Pager") ?? ""; pager = HttpUtility.UrlDecode(pager).Trim();
            if (String.IsNullOrWhiteSpace(pager))
            {
                pager = "1";
                // With no Pager given, supplying either first marker switches to "N" paging;
                // otherwise the default is "1".
                if (fstla.Length > 0 || fsta.Length > 0)
                {
                    pager = "N";
                }
            }
            else if (pager.Length > 1)
            {
                errors.Add("Pager is invalid.  Must be 1 char.");
            }


            string pagbus = "0";
            string pagloc = "0";

            //pager = N means first / last parameters is set. Need to set the pagebus and pagloc params
            if ("N" == pager)
            {
                // For "N" the page position comes from the Last markers, so an empty
                // LastBizControl or LastLocID falls through to all zeros below.
                pagbus = lsta;
                pagloc = lstla;
            }

            //pager = P means paging. Need to set the page bus and page loc
            if ("P" == pager)
            {
                // For "P" the page position comes from the First markers instead.
                pagbus = fsta;
                pagloc = fstla;
            }

            //set the default values. Pagebus is 7 zeros, and pagloc is 9 zeros
            pagbus = pagbus.FillZero(7);
            // Any other pager value, including "1" or an unrecognised single character, leaves
            // pagbus and pagloc as zeros here.
            pagloc = pagloc.FillZero(9);


            // Every field is checked before returning, so the caller gets all problems joined in
            // one "8888" error rather than only the first.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            fusion.AT_AT_ZIPCDE = zipcode;
            fusion.AT_AT_ROWS = rows;
            fusion.AT_AT_PAGER = pager;
            fusion.AT_AT_PAGBUS = pagbus;
            fusion.AT_AT_PAGLOC = pagloc;
            // The raw First and Last markers are still sent alongside the derived page position.
            fusion.AT_AT_FSTBUS = fsta;
            fusion.AT_AT_FSTLOC = fstla;
            fusion.AT_AT_LSTBUS = lsta;
            fusion.AT_AT_LSTLOC = lstla;
            dynamic result = fusion.Execute();
            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
    }
}
