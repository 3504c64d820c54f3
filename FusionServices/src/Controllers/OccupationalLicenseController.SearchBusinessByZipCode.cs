/*
 * Web API POST endpoint for a business search by zip code. It reads each form field, URL-decodes
 * and trims it, and checks it, collecting every problem before rejecting anything. Numeric key
 * fields are widened to fixed lengths with FillZero. The Pager value decides which pair of keys
 * feeds the paging fields. Only if no errors were recorded are the values set on the "OLAPII01"
 * FusionService and executed, and that result is logged and returned.
 */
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
            // Authorization runs after the service object is built but before any form field is
            // read.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());
            List<string> errors = new List<string>();

            // A missing field becomes "", so a blank or absent zip code gives the "required"
            // error. Only length is checked here, so any characters of up to 9 are accepted.
            string zipcode = formData.Get("ZipCode") ?? ""; zipcode = HttpUtility.UrlDecode(zipcode).Trim();
            if (String.IsNullOrWhiteSpace(zipcode))
            {
                errors.Add("ZipCode is required");
            }
            else if (zipcode.Length > 9)
            {
                errors.Add("ZipCode is invalid.  Max length is 9 char");
            }

            // An absent or blank rows takes the default "0008", which skips the numeric and length
            // checks.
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
                // Padding runs even after an error is recorded; the error check further down still
                // stops the request before the value is used.
                rows = rows.FillZero(4);
            }

            // The four first/last key fields share one rule: blank stays "" and is not padded;
            // otherwise it must be numeric and no longer than its width (7 or 9) before FillZero
            // widens it.
            string firstBizControl = formData.Get("FirstBizControl") ?? ""; firstBizControl = HttpUtility.UrlDecode(firstBizControl).Trim();
            if (String.IsNullOrWhiteSpace(firstBizControl))
            {
                firstBizControl = "";
            }
            else
            {
                if (!Global.IsNumeric(firstBizControl) || firstBizControl.Length > 7)
                {
                    errors.Add("FirstBizControl is invalid.  Must be 7 digit numeric");
                }
                firstBizControl = firstBizControl.FillZero(7);
            }


            string firstLocId = formData.Get("FirstLocID") ?? ""; firstLocId = HttpUtility.UrlDecode(firstLocId).Trim();
            if (String.IsNullOrWhiteSpace(firstLocId))
            {
                firstLocId = "";
            }
            else
            {
                if (!Global.IsNumeric(firstLocId) || firstLocId.Length > 9)
                {
                    errors.Add("FirstLocID is invalid.  Must be 9 digit numeric");
                }
                firstLocId = firstLocId.FillZero(9);
            }



            string lastBizControl = formData.Get("LastBizControl") ?? ""; lastBizControl = HttpUtility.UrlDecode(lastBizControl).Trim();
            if (String.IsNullOrWhiteSpace(lastBizControl))
            {
                lastBizControl = "";
            }
            else
            {
                if (!Global.IsNumeric(lastBizControl) || lastBizControl.Length > 7)
                {
                    errors.Add("LastBizControl is invalid.  Must be 7 digit numeric");
                }
                lastBizControl = lastBizControl.FillZero(7);
            }


            string lastLocId = formData.Get("LastLocID") ?? ""; lastLocId = HttpUtility.UrlDecode(lastLocId).Trim();
            if (String.IsNullOrWhiteSpace(lastLocId))
            {
                lastLocId = "";
            }
            else
            {
                if (!Global.IsNumeric(lastLocId) || lastLocId.Length > 9)
                {
                    errors.Add("LastLocID is invalid.  Must be 9 digit numeric");
                }
                lastLocId = lastLocId.FillZero(9);
            }

            string pager = formData.Get("Pager") ?? ""; pager = HttpUtility.UrlDecode(pager).Trim();
            if (String.IsNullOrWhiteSpace(pager))
            {
                pager = "1";
                // A blank Pager becomes "N" when a first key was sent, so no Pager with FirstLocID
                // "5" sends the last keys as the paging keys. Otherwise it becomes "1".
                if (firstLocId.Length > 0 || firstBizControl.Length > 0)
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
                pagbus = lastBizControl;
                pagloc = lastLocId;
            }

            //pager = P means paging. Need to set the page bus and page loc
            if ("P" == pager)
            {
                pagbus = firstBizControl;
                pagloc = firstLocId;
            }

            //set the default values. Pagebus is 7 zeros, and pagloc is 9 zeros
            pagbus = pagbus.FillZero(7);
            pagloc = pagloc.FillZero(9);


            // All messages are joined with ", " into one error result, and no field is set on the
            // service.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            fusion.AT_AT_ZIPCDE = zipcode;
            fusion.AT_AT_ROWS = rows;
            fusion.AT_AT_PAGER = pager;
            fusion.AT_AT_PAGBUS = pagbus;
            fusion.AT_AT_PAGLOC = pagloc;
            // The first and last keys are passed as validated, so blank ones go through as ""
            // rather than padded.
            fusion.AT_AT_FSTBUS = firstBizControl;
            fusion.AT_AT_FSTLOC = firstLocId;
            fusion.AT_AT_LSTBUS = lastBizControl;
            fusion.AT_AT_LSTLOC = lastLocId;
            // The dynamic result of Execute is logged, then converted to Result at run time on
            // return.
            dynamic result = fusion.Execute();
            Global.LogInfo(classLogger, ControllerContext, result);

            return result;
        }
    }
}
