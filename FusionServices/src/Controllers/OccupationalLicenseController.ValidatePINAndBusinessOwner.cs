/*
 * Exposes two GET endpoints: one checks a license year, number and PIN, and one looks up a
 * business owner by control number. Each endpoint decodes its route values and checks that each is
 * numeric and within a maximum length. It collects every failure in one list, so a single response
 * reports all problems, and any failure returns error code "8888" with the messages joined by
 * commas. Valid values go through FillZero and are set as fields on a dynamic FusionService built
 * for that endpoint. The result of the service's Execute is logged and returned.
 */
using FusionServices;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Http;
using System.Linq;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {
        [HttpGet, Route("ValidatePIN/{licenseYear}/{licenseNumber}/{licensePIN}")]
        public Result GetValidatePIN(string licenseYear, string licenseNumber, string licensePIN)
        {
            dynamic service = new FusionService("OLAPII11", Request);
            //BEFORE DO ANY THING ELSE, CHECK WHO WE ARE:
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            //VALIDATE/LOAD and DO WORK WITH ARGUMENTS PROVIDED
            List<string> validationMessages = new List<string>();
            // Only the year is trimmed, and the trim comes before decoding, so whitespace produced
            // by decoding stays in the value.
            var licYear = licenseYear.Trim();
            licYear = HttpUtility.UrlDecode(licYear);
            if (string.IsNullOrWhiteSpace(licYear))
            {
                validationMessages.Add("licenseYear is required.");
            }
            else
            {
                // A four-digit year keeps its last two characters, so "2024" becomes "24" and
                // passes the two-digit check below; other lengths are left unchanged, so "202"
                // fails.
                if (licYear.Length == 4)
                {
                    int strLen = licYear.Length;
                    licYear = licYear.Substring(strLen - 2, 2);  //YYYY 'remove first 2 digits 20 since we dont need
                }
                if (!Global.IsNumeric(licYear) || licYear.Length > 2)
                {
                    validationMessages.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // FillZero runs even on a value flagged invalid above, but that value is never
                // used because the error return comes first.
                licYear = Helpers.FillZero(licYear, 2);
            }
            string licNo = licenseNumber;
            licNo = HttpUtility.UrlDecode(licNo);
            if (string.IsNullOrWhiteSpace(licNo))
            {
                validationMessages.Add("licenseNumber is required.");
            }
            else
            {
                // Unlike the year, the license number is not trimmed, so surrounding spaces reach
                // IsNumeric unchanged.
                if (!Global.IsNumeric(licNo) || licNo.Length > 8)
                {
                    validationMessages.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                licNo = Helpers.FillZero(licNo, 8);
            }
            string pin = licensePIN;
            pin = HttpUtility.UrlDecode(pin);
            if (string.IsNullOrWhiteSpace(pin))
            {
                validationMessages.Add("pin is required.");
            }
            else
            {
                if (!Global.IsNumeric(pin) || pin.Length > 4)
                {
                    validationMessages.Add("pin is invalid.  Must be numeric.  Max length is 4 digits.");
                }
                pin = Helpers.FillZero(pin, 4);
            }
            // All three arguments are checked before this point, so one reply can carry several
            // messages, e.g. "licenseNumber is required., pin is required.".
            if (validationMessages.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", validationMessages.ToArray()));
            }
            // The service is dynamic, so these field names are bound at runtime, and a misspelt
            // name is not caught by the compiler.
            service.LICYER = licYear;
            service.LICNO = licNo;
            service.PIN = pin;
            dynamic result = service.Execute();
            // The result is logged and returned whatever Execute produced; only argument
            // validation produces the "8888" error here.
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }

        [HttpGet, Route("BusinessOwner/{controlNumber}")]
        public Result GetBusinessOwner(string controlNumber)
        {
            dynamic service = new FusionService("OLAPII13", Request);
            //BEFORE DO ANY THING ELSE, CHECK WHO WE ARE:
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            //VALIDATE/LOAD and DO WORK WITH ARGUMENTS PROVIDED
            List<string> validationMessages = new List<string>();


            string valControlNumber = controlNumber;
            valControlNumber = HttpUtility.UrlDecode(valControlNumber);
            if (string.IsNullOrWhiteSpace(valControlNumber))
            {
                validationMessages.Add("controlNumber is required.");
            }
            else
            {
                // The control number allows at most 7 digits, and the same collect-then-return
                // pattern as the PIN endpoint follows.
                if (!Global.IsNumeric(valControlNumber) || valControlNumber.Length > 7)
                {
                    validationMessages.Add("controlNumber is invalid.  Must be numeric.  Max length is 7 digits.");
                }
                valControlNumber = Helpers.FillZero(valControlNumber, 7);
            }
            if (validationMessages.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", validationMessages.ToArray()));
            }

            service.AT_AT_CTLNBR = valControlNumber;
            dynamic result = service.Execute();
            Global.LogInfo(classLogger, ControllerContext, result);
            return result;
        }


    }
}
