/*
 * Handles a POST that looks up business records by phone number. Each form field is URL-decoded,
 * checked and normalized, and every problem is collected into one error list. Optional cursor
 * fields and a Pager code become two paging keys. All values are then set as AT_AT_* fields on a
 * dynamic FusionService bound to "OLAPII01", which is executed, logged and returned. A non-numeric
 * areaCode is the only input that ends the request before the other fields are checked.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;
using NLog;
using IBM.Data.DB2.iSeries;
using FusionServices;
using System.Xml;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {
        [HttpPost]
        [Route("SearchBusinessByPhone")]
        public Result PostSearchBusinessByPhone([FromBody] System.Net.Http.Formatting.FormDataCollection formData)
        {
            // Declared dynamic, so the AT_AT_* assignments and Execute below are resolved at run
            // time, not checked by the compiler.
            dynamic fusion = new FusionService("OLAPII01", this.Request);
            // Its return value is not used.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            // Validation messages gather here so that all of them are reported together after
            // every field has been checked.
            List<String> errors = new List<string>();

            string areaCode = formData.Get("areaCode") ?? "";
            areaCode = HttpUtility.UrlDecode(areaCode);
            // An empty areaCode is allowed and stays empty unless a 10-digit phone supplies one.
            if (areaCode.Length > 0)
            {
                if (!Global.IsNumeric(areaCode))
                {
                    return FusionService.ErrorResult("8888", "areaCode must be numeric");
                }
                areaCode = Helpers.Truncate(areaCode, 3);
            }

            string phone = formData.Get("phone") ?? "";
            phone = HttpUtility.UrlDecode(phone);
            if (String.IsNullOrWhiteSpace(phone))
            {
                errors.Add("phone is required.");
            }
            else
            {
                // Formatting characters are stripped before the numeric check, so "(850) 555-1234"
                // becomes "8505551234".
                phone = phone.Replace("-", "");
                phone = phone.Replace("(", "");
                phone = phone.Replace(")", "");
                phone = phone.Replace(" ", "");
                // The error is recorded but processing continues, so the split and Truncate below
                // still run on the rejected value.
                if (!Global.IsNumeric(phone))
                {
                    errors.Add("phone must be numeric");
                }
                // A 10-digit phone carries its own area code and overrides the areaCode field:
                // "8505551234" gives areaCode "850" and phone "5551234". Other lengths, such as 11
                // digits, are not split.
                if (phone.Length == 10)
                {
                    areaCode = phone.Substring(0, 3);
                    phone = phone.Substring(3, 7);
                }
                phone = Helpers.Truncate(phone, 7);
            }

            // "0008" is used when the field is absent or blank after trimming.
            string rows = formData.Get("rows") ?? "0008";
            rows = HttpUtility.UrlDecode(rows).Trim();
            if (String.IsNullOrWhiteSpace(rows))
            {
                rows = "0008";
            }
            else
            {
                // Any value longer than 4 characters is rejected. A shorter numeric value such as
                // "8" goes to FillZero with width 4.
                if (!Global.IsNumeric(rows) || (rows.Length > 4))
                {
                    errors.Add("rows is invalid.  Must be 4 digit numeric");
                }
                rows = Helpers.FillZero(rows, 4);
            }
            
            // The First and Last cursor fields are optional. Each must be blank or numeric within
            // a fixed width: 7 for business control and 9 for location ID.
            string FirstBizControl = formData.Get("FirstBizControl") ?? "";
            FirstBizControl = HttpUtility.UrlDecode(FirstBizControl).Trim();
            if (String.IsNullOrWhiteSpace(FirstBizControl))
            {
                FirstBizControl = "";
            }
            else
            {
                if (!Global.IsNumeric(FirstBizControl) || (FirstBizControl.Length > 7))
                {
                    errors.Add("FirstBizControl is invalid.  Must be 7 digit numeric");
                }
                FirstBizControl = Helpers.FillZero(FirstBizControl, 7);
            }
            
            string FirstLocID = formData.Get("FirstLocID") ?? "";
            FirstLocID = HttpUtility.UrlDecode(FirstLocID).Trim();
            if (String.IsNullOrWhiteSpace(FirstLocID))
            {
                FirstLocID = "";
            }
            else
            {
                if (!Global.IsNumeric(FirstLocID) || (FirstLocID.Length > 9))
                {
                    errors.Add("FirstLocID is invalid.  Must be 9 digit numeric");
                }
                FirstLocID = Helpers.FillZero(FirstLocID, 9);
            }
                       
            string LastBizControl = formData.Get("LastBizControl") ?? "";
            LastBizControl = HttpUtility.UrlDecode(LastBizControl).Trim();
            if (String.IsNullOrWhiteSpace(LastBizControl))
            {
                LastBizControl = "";
            }
            else
            {
                if (!Global.IsNumeric(LastBizControl) || (LastBizControl.Length > 7))
                {
                    errors.Add("LastBizControl is invalid.  Must be 7 digit numeric");
                }
                LastBizControl = Helpers.FillZero(LastBizControl, 7);
            }

            string LastLocID = formData.Get("LastLocID") ?? "";
            LastLocID = HttpUtility.UrlDecode(LastLocID).Trim();
            if (String.IsNullOrWhiteSpace(LastLocID))
            {
                LastLocID = "";
            }
            else
            {
                if (!Global.IsNumeric(LastLocID) || (LastLocID.Length > 9))
                {
                    errors.Add("LastLocID is invalid.  Must be 9 digit numeric");
                }
                LastLocID = Helpers.FillZero(LastLocID, 9);
            }

            string Pager = formData.Get("Pager") ?? "";
            Pager = HttpUtility.UrlDecode(Pager).Trim();
            // A missing Pager defaults to "1". It becomes "N" instead when either First cursor
            // field was supplied.
            if (String.IsNullOrWhiteSpace(Pager))
            {
                Pager = "1";
                if ((FirstLocID.Length > 0) || (FirstBizControl.Length > 0))
                {
                    Pager = "N";
                }
            }
            else
            {
                // Any single character passes this check. Only "N" and "P" select cursor values
                // below; any other value leaves both paging keys at "0".
                if (Pager.Length > 1)
                {
                    errors.Add("Pager is invalid.  Must be 1 char.");
                }
            }

            string pagerBus = "0";
            string pagerLoc = "0";
            // "N" takes the Last pair and "P" takes the First pair. A blank selected cursor gives
            // an empty key here.
            if ("N" == Pager)
            {
                pagerBus = LastBizControl;
                pagerLoc = LastLocID;
            }
            if ("P" == Pager)
            {
                pagerBus = FirstBizControl;
                pagerLoc = FirstLocID;
            }

            // FillZero is applied to both keys with widths 7 and 9, whether they hold the "0"
            // default, a cursor value or an empty string.
            pagerBus = Helpers.FillZero(pagerBus, 7);
            pagerLoc = Helpers.FillZero(pagerLoc, 9);

            if (errors.Count > 0)
            {
                // For example, a request with no phone and rows "12345" produces "phone is
                // required., rows is invalid.  Must be 4 digit numeric".
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));

            }
            // All four First and Last cursor fields are sent, even when Pager does not select them
            // as paging keys.
            fusion.AT_AT_BUSAC = areaCode;
            fusion.AT_AT_BUSPHN = phone;
            fusion.AT_AT_ROWS = rows;
            fusion.AT_AT_PAGER = Pager;
            fusion.AT_AT_PAGBUS = pagerBus;
            fusion.AT_AT_PAGLOC = pagerLoc;
            fusion.AT_AT_FSTBUS = FirstBizControl;
            fusion.AT_AT_FSTLOC = FirstLocID;
            fusion.AT_AT_LSTBUS = LastBizControl;
            fusion.AT_AT_LSTLOC = LastLocID;
            dynamic fusionResults = fusion.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, fusionResults);
            return fusionResults;
        }
    }
}
