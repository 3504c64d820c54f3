using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using NLog;
using System.Web;
using System.ServiceModel;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {
        /// <summary>
        /// 	Search License by the Additional Requirement.
        ///   All optional parameters must be passed in the FormData.
        /// </summary>
        /// <param name="formData">
        /// 	<para>key:addlReqmtCode - String, 7 Max char, Required.  Used to search by Additional Requirement Code</para>
        /// 	<para>key:AddlReqmtDocNum - String, 15 Max char, Optional.  If Additiona Requirement requires the DocNum.</para>
        /// 	<para>key:TagCode - String, 2 Optional.  If the Code requires a Tag Code</para>
        /// 	<para>key:TagNumber - String, 9, Optional. If the Code requires a Tag Number</para>
        /// 	<para>key:Classification -  String, 7, Optional.  Database's Classification Code</para>
        /// 	<para>key:rows - Numeric 4 digits, optional.  AKA pageSize, number of Rows returned per page number.  Default is 8.</para>
        /// 	<para>key:lastLicYear - 2 digit numeric year, optional.  Used for page down.  </para>
        /// 	<para>key:lastLicNum - 8 digits numeric, optional.  Used with lastLicYear for page down.</para>
        /// 	<para>key:lastDocnum - 15 char string, optional.  Used with lastLicYear for page down.</para>
        /// 	<para>key:lastTagNum - 9 digits numeric, optional.  Used with lastLicyear for page down.</para>
        /// 	<para>key:Pager - 1 char, optional.  Default is 1, the first page.  When left empty and any of lastLicYear, lastLicNum, lastDocNum or lastTagNum is given, it is N.</para>
        /// </param>
        /// <returns>
        /// Result of the license search.
        /// </returns>
        [HttpPost()]
        [Route("LicenseRequirements")]
        public Result PostSearchLicenseByRequirements([FromBody] FormDataCollection formData)
        {
            // The service object is created before Authorize runs, and the fields set on it below
            // are sent by Execute.
            dynamic nv = new FusionService("OLAPII05", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            List<string> Messages = new List<string>();
            
            // Every field is read with a "" fallback, URL-decoded and trimmed, so absent and blank
            // keys are handled the same.
            string addlReqmtCode = formData.Get("addlReqmtCode") ?? "";
            addlReqmtCode = HttpUtility.UrlDecode(addlReqmtCode).Trim();
            if (String.IsNullOrWhiteSpace(addlReqmtCode))
                Messages.Add("addlReqmtCode is required");
            else
            {
                // The length check runs before ToUpper, so the upper-cased code is only sent when
                // it fits in 7 characters.
                if (addlReqmtCode.Length > 7)
                    Messages.Add("addlReqmtCode is invalid.  Max length is 7 char");
                addlReqmtCode = addlReqmtCode.ToUpper();
            }

            // The document number is never rejected for length; anything past 15 characters is cut
            // off instead of reported.
            string addlReqmtDocNum = formData.Get("AddlReqmtDocNum") ?? "";
            addlReqmtDocNum = HttpUtility.UrlDecode(addlReqmtDocNum).Trim();
            if (String.IsNullOrWhiteSpace(addlReqmtDocNum))
                addlReqmtDocNum = "";
            else
                addlReqmtDocNum = Helpers.Truncate(addlReqmtDocNum, 15);

            string tagCode = formData.Get("TagCode") ?? "";
            tagCode = HttpUtility.UrlDecode(tagCode).Trim();
            if (String.IsNullOrWhiteSpace(tagCode))
                tagCode = "";
            else
            {
                if (tagCode.Length > 2)
                {
                    Messages.Add("TagCode is invalid.  Max of 2 char");
                }
                tagCode = tagCode.ToUpper();
            }
            string tagNumber = formData.Get("TagNumber") ?? "";
            tagNumber = HttpUtility.UrlDecode(tagNumber).Trim();
            if (String.IsNullOrWhiteSpace(tagNumber))
                tagNumber = "";
            else
            {
                if ((!Global.IsNumeric(tagNumber)) || (tagNumber.Length > 9))
                    Messages.Add("TagNumber is invalid.  Must be 9 digit numeric");
                // Padded to nine digits, e.g. "123" becomes "000000123".
                tagNumber = Helpers.FillZero(tagNumber, 9);
            }

            string classification = formData.Get("Classification") ?? "";
            classification = HttpUtility.UrlDecode(classification).Trim();
            if (String.IsNullOrWhiteSpace(classification))
                classification = "";
            else
            {
                // Classification is length-checked but not upper-cased, unlike addlReqmtCode and
                // TagCode.
                if (classification.Length > 7)
                    Messages.Add("Classification is invalid.  Max length is 7 char");
            }
            // A missing key and a blank value both fall back to the default page size of "0008".
            string rows = formData.Get("rows") ?? "0008";
            rows = HttpUtility.UrlDecode(rows).Trim();
            if (String.IsNullOrWhiteSpace(rows))
                rows = "0008";
            else
            {
                if ((!Global.IsNumeric(rows)) || (rows.Length > 4))
                    Messages.Add("rows is invalid.  Must be 4 digit numeric");
                // Zero-filled to the fixed width, e.g. "25" becomes "0025". Padding still runs
                // after a failed check, but the collected errors stop the request before the value
                // is used.
                rows = Helpers.FillZero(rows, 4);
            }


            string lastLicYear = formData.Get("lastLicYear") ?? "";
            lastLicYear = HttpUtility.UrlDecode(lastLicYear).Trim();
            if (String.IsNullOrWhiteSpace(lastLicYear))
                lastLicYear = "";
            else
            {
                // A four-digit year keeps only its last two digits, e.g. "2019" becomes "19",
                // before the two-digit check, so either form is accepted.
                if (lastLicYear.Length == 4)
                    lastLicYear = lastLicYear.Substring(2, 2);
                if ((!Global.IsNumeric(lastLicYear)) || (lastLicYear.Length > 2))
                    Messages.Add("lastLicYear is invalid.  Must be 2 digit year");
                lastLicYear = Helpers.FillZero(lastLicYear, 2);
            }
            string lastLicNum = formData.Get("lastLicNum") ?? "";
            lastLicNum = HttpUtility.UrlDecode(lastLicNum).Trim();
            if (String.IsNullOrWhiteSpace(lastLicNum))
                lastLicNum = "";
            else
            {
                if ((!Global.IsNumeric(lastLicNum)) || (lastLicNum.Length > 8))
                    Messages.Add("lastLicNum is invalid.  Must be 8 digit numeric");
                // Padded to eight digits, e.g. "42" becomes "00000042".
                lastLicNum = Helpers.FillZero(lastLicNum, 8);

            }
            // Like AddlReqmtDocNum, the page-down document number is truncated to 15 characters
            // rather than rejected.
            string lastDocNum = formData.Get("lastDocNum") ?? "";
            lastDocNum = HttpUtility.UrlDecode(lastDocNum).Trim();
            if (String.IsNullOrWhiteSpace(lastDocNum))
                lastDocNum = "";
            else
                lastDocNum = Helpers.Truncate(lastDocNum, 15);

            string lastTagNum = formData.Get("lastTagNum") ?? "";
            lastTagNum = HttpUtility.UrlDecode(lastTagNum).Trim();
            if (String.IsNullOrWhiteSpace(lastTagNum))
                lastTagNum = "";
            else
            {
                if ((!Global.IsNumeric(lastTagNum)) || (lastTagNum.Length > 9))
                    Messages.Add("lastTagNum is invalid.  Must be 9 digit numeric");
                lastTagNum = Helpers.FillZero(lastTagNum, 9);
            }
            string pager = formData.Get("Pager") ?? ""; ;
            pager = HttpUtility.UrlDecode(pager).Trim();
            if (String.IsNullOrWhiteSpace(pager))
            {
                pager = "1";
                // With no explicit Pager, any page-down key turns the request into a next-page
                // call ("N"); without them the first page ("1") is requested.
                if (lastLicYear.Length > 0 || lastLicNum.Length > 0 ||
                        lastDocNum.Length > 0 || lastTagNum.Length > 0)
                    pager = "N";
            }
            else if (pager.Length > 1)
                Messages.Add("Pager is invalid.  Must be 1 char.");

            // All field errors are gathered first and returned together as one "8888" result, so
            // the back-office program is only called when every input passed.
            if (Messages.Count > 0)
                return FusionService.ErrorResult("8888", String.Join(", ", Messages.ToArray()));

            nv.AT_AT_ADLCOD = addlReqmtCode;
            nv.AT_AT_ADLDOC = addlReqmtDocNum;
            nv.AT_AT_TAGCOD = tagCode;
            nv.AT_AT_TAGNUM = tagNumber;
            nv.AT_AT_CLASS = classification;
            nv.AT_AT_ROWS = rows;
            nv.AT_AT_PAGER = pager;
            nv.AT_AT_PAGLYR = lastLicYear;
            nv.AT_AT_PAGLNO = lastLicNum;
            nv.AT_AT_PAGDOC = lastDocNum;
            nv.AT_AT_PAGNUM = lastTagNum;

            var dr = nv.Execute();

            // The reply is logged before it is returned, so error replies from the back office are
            // logged too.
            Global.LogInfo(classLogger, ControllerContext, dr);

            return dr;
        }
    }
}
