using Microsoft.CSharp.RuntimeBinder;
using NLog;
using System;
using System.Collections.Generic;
using System.Dynamic;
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
        // The license tag is the license code.
        // licenseCode - The code that you want to search on. OQ_LICSEN.TAGCOD 
        // licenseNumber - The license number that you want to search on. OQ_LICSEN.TAGNUM
        // licenseClassCode - The License Class code.  OQ_LICSEN.CLSPOL
        // lastLicenseYear -  This is used for Pagination.
        //                    This is the last License year of the previous request returned. OQ_LICSEN.YEAR
        // lastLicenseNumber - This is used for Pagination.
        //                     This is the last License number of the previous request returned. OQ_LICSEN.LICNUM
        // lastDocumentNumber - This is used for Pagination.
        //                      This is the last Document number of the previous request returned. OQ_LICSEN.DOCNR
        // lastLicenseTagNumber - This is used for Pagination.
        //                        This is the last License Tag of the previous request returned. OQ_LICSEN.TAGNUM
        // rows - This is used for Pagination. Number of records to be returned.  OQ_LICSEN.COUNT
        // Pager - This is used for Pagination. Set to Y to get next page based on LastLicenyear, LastLicNum, LastDocNum and LastTagNum(only if valid value is entered).
        // Pager - This is used for Pagination. Set to N to get previous page based on LastLicenyear, LastLicNum, LastDocNum and LastTagNum(only if valid value is entered).

        [HttpPost]
        [Route("LicenseTag")]
        public Result PostSearchLicenseByTag([FromBody]FormDataCollection formData)
        {
            // The service object is built before authorization runs, so a rejected caller still
            // constructs it; both take the same request.
            dynamic service = new FusionService("OLAPII05", this.Request);
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());
            List<string> errMsg = new List<string>();

            string  TagCode = formData.Get("TagCode") ?? "";
            TagCode = HttpUtility.UrlDecode(TagCode).Trim();
            if (string.IsNullOrWhiteSpace(TagCode))  TagCode = "";
            else
            {
                if (TagCode.Length > 2)
                {
                    errMsg.Add("TagCode is invalid.  Max of 2 char");
                }
                // Uppercasing comes after the length check, so the two-character limit applies to
                // the trimmed input.
                TagCode     = TagCode.ToUpper();
            }

            string  TagNum = formData.Get("TagNumber") ?? "";
            TagNum = HttpUtility.UrlDecode(TagNum).Trim();
            if (string.IsNullOrWhiteSpace(TagNum))  TagNum = "";
            else
            {
                // Fails on non-digits or more than nine characters; a shorter numeric value is
                // accepted and padded below.
                if (Global.IsNumeric(TagNum) == false || TagNum.Length > 9)
                {
                    errMsg.Add("TagNumber is invalid.  Must be 9 digit numeric"); 
                }
                // Left-pads with zeros to nine characters, e.g. "4521" becomes "000004521". The
                // padding runs even when the value was flagged invalid, but the collected errors
                // return before it is used.
                TagNum      = Helpers.FillZero(TagNum, 9);
            }

            // Classification alone is not enough to search; at least one of the two tag fields
            // must be non-empty after trimming.
            if (TagCode.Length == 0 && TagNum.Length == 0)
            {
                errMsg.Add("Either TagCode or TagNumber is required");
            }

            string  classCode = formData.Get("Classification") ?? "";
            classCode = HttpUtility.UrlDecode(classCode).Trim();
            if (string.IsNullOrWhiteSpace(classCode)) classCode = "";
            else if (classCode.Length > 7)
	        {
                errMsg.Add("Classification is invalid.  Max length is 7 char"); 
	        }

            // The default of "0008" is already four digits; a supplied value is padded to match,
            // e.g. "20" becomes "0020".
            string  rows = formData.Get("rows") ?? "0008";
            rows = HttpUtility.UrlDecode(rows).Trim();
            if (string.IsNullOrWhiteSpace(rows))  rows = "0008";
            else
            {
                if (Global.IsNumeric(rows) == false || rows.Length > 4)
                {
                    errMsg.Add("rows is invalid.  Must be 4 digit numeric"); 
                }
                rows       = Helpers.FillZero(rows, 4);
            }

            // Should be <= 2 digits
            string  lastLicyear = formData.Get("lastLicYear") ?? "";
            lastLicyear = HttpUtility.UrlDecode(lastLicyear).Trim();
            if (string.IsNullOrWhiteSpace(lastLicyear)) lastLicyear = "";
            else
            {
                // A four-digit year keeps only its last two digits, e.g. "2019" becomes "19"; any
                // other length is checked as given.
                if (lastLicyear.Length == 4) lastLicyear = lastLicyear.Substring(2,2);
                if (Global.IsNumeric(lastLicyear) == false || lastLicyear.Length > 2)
                {
                    errMsg.Add("lastLicYear is invalid.  Must be 2 digit year"); 
                }
                lastLicyear = Helpers.FillZero(lastLicyear, 2);
            }

            string  lastLicnum = formData.Get("lastLicNum") ?? "";
            lastLicnum = HttpUtility.UrlDecode(lastLicnum).Trim();
            if (string.IsNullOrWhiteSpace(lastLicnum)) lastLicnum = "";
            else
            {
                if (Global.IsNumeric(lastLicnum) == false || lastLicnum.Length > 8)
                {
                    errMsg.Add("lastLicNum is invalid.  Must be 8 digit numeric"); 
                }
                lastLicnum = Helpers.FillZero(lastLicnum, 8);
            }

            string  lastDocnum = formData.Get("lastDocNum") ?? "";
            lastDocnum = HttpUtility.UrlDecode(lastDocnum).Trim();
            if (string.IsNullOrWhiteSpace(lastDocnum)) lastDocnum = "";
            else
            {
                // The document number is cut to 15 characters instead of being rejected, so an
                // over-long value still pages silently.
                lastDocnum = Helpers.Truncate(lastDocnum, 15);
            }

            string  lastTagnum = formData.Get("lastTagNum") ?? "";
            lastTagnum = HttpUtility.UrlDecode(lastTagnum).Trim();
            if (string.IsNullOrWhiteSpace(lastTagnum)) lastTagnum = "";
            else
            {
                if (Global.IsNumeric(lastTagnum) == false || lastTagnum.Length > 9)
                {
                    errMsg.Add("lastTagNum is invalid.  Must be 9 digit numeric"); 
                }
                lastTagnum = Helpers.FillZero(lastTagnum, 9);
            }

            string  pager = formData.Get("Pager") ?? "";
            pager = HttpUtility.UrlDecode(pager).Trim();
            if (string.IsNullOrWhiteSpace(pager))
            {
                // With no paging keys, "1" marks a fresh search rather than a forward or backward
                // page.
                pager = "1";

                // If any of the paging fields are populated and the pager field was not populated then assume that 
                // the user is trying to page natural search and default to "back" page
                if (lastLicyear.Length > 0 || lastLicnum.Length > 0 || lastDocnum.Length > 0 || lastTagnum.Length > 0)
                {
                    pager = "N";
                }
            }
            else if (pager.Length > 1)
	        {
                errMsg.Add("Pager is invalid.  Must be 1 char."); 
	        }

            // All field errors are gathered first so the caller gets every problem in one "8888"
            // reply, joined by ", ". Nothing is sent to the service while any error exists.
            if (errMsg.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errMsg.ToArray()));
            }

            // Each field is sent as an empty string when the caller left it blank, never as null.
            service.AT_AT_TAGCOD  = TagCode;
            service.AT_AT_TAGNUM  = TagNum;
            service.AT_AT_CLASS   = classCode;
            service.AT_AT_ROWS    = rows;
            service.AT_AT_PAGER   = pager;
            service.AT_AT_PAGLYR  = lastLicyear;
            service.AT_AT_PAGLNO  = lastLicnum;
            service.AT_AT_PAGDOC  = lastDocnum;
            service.AT_AT_PAGNUM  = lastTagnum;

            dynamic result = service.Execute();

            // The result is logged before it is returned, for success and service errors alike;
            // the early "8888" returns above are not logged.
            Global.LogInfo(classLogger, this.ControllerContext, result);
            return result;
        }


        // This service returns the available Occupational Tag codes for the license classes passed by caller
        // The classes are internally assigned by Municipality based on convention agreed upon with doing business
        // (BU_OLBZCL) and OU (OQ_CLSPOL).  Some codes will only apply to one while some will apply to both

        // licenseType = "BUS" for Business Tag Codes
        // licenseType = "OCP" for "Occupational Tag Codes"
        // licenseType = "PMT' for Permit Tag Codes"

        [HttpGet]
        [Route("LicenseCodes/{licenseType}")]
        public Result GetLicenseCodes(string licenseType)
        {
            dynamic service = new FusionService("OLAPII06", this.Request);
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());

            // The type is passed on as decoded, with no trimming or checking here, so unknown
            // types are left to the service to handle.
            service.AT_AT_INTYPE = HttpUtility.UrlDecode(licenseType);

            dynamic result = service.Execute();

            Global.LogInfo(classLogger, this.ControllerContext, result);
            return result;
        }


        // This service returns the available Additional Requirement codes records that are flagged for use in
        // Occupational License Tag Applications

        [HttpGet]
        [Route("AddtlReqCodes")]
        public Result GetAddtlReqCodes()
        {
            dynamic service = new FusionService("OLAPII06", this.Request);
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());

            // Set type to REQ (Additional Requirements)
            service.AT_AT_INTYPE = "REQ";

            dynamic result = service.Execute();

            Global.LogInfo(classLogger, this.ControllerContext, result);
            return result;
        }
    }
}
