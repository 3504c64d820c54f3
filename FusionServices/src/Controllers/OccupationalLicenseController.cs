/*
 * Exposes three GET endpoints for occupational license lookups. Each one builds a dynamic
 * FusionService for a named program, checks the request through FusionService.Authorize, then
 * validates and normalizes the route values. Every validation message goes into one list before
 * any decision, so a caller sees all problems at once as one error result with code 8888. Only
 * when the list is empty are the normalized values assigned to dynamic fields on the service
 * object and Execute called. Its result is logged through classLogger and returned as is. The two
 * detail endpoints use the same program name and differ only in the pin and flag they send.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Web;
using System.Web.Http;


namespace FusionServices.Controllers
{
    [RoutePrefix("v{id:int}/Naviline/OccupationalLicense")]
    public partial class OccupationalLicenseController : ApiController
    {

        // GET: v{id}/Naviline/OccupationalLicense/LicenseDetail/{licenseYear}/{licenseNumber}
        [HttpGet]
        [Route("LicenseDetail/{licenseYear}/{licenseNumber}")]
        public Result GetLicenseDetail(string licenseYear, string licenseNumber)
        {
            // The service object is created before authorization and before any input is read. The
            // same instance later carries the field values, so Execute has to come after every
            // assignment.
            dynamic fusionService = new FusionService("K6APII07C", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());
                        
            // Validation
            var validationErrors = new List<string>();

            // licenseYear
            licenseYear = licenseYear.Trim();
            // Trim runs before decoding here, so whitespace that only appears once the value is
            // decoded is not removed by it.
            licenseYear = HttpUtility.UrlDecode(licenseYear);
            if (string.IsNullOrWhiteSpace(licenseYear))
            {
                validationErrors.Add("licenseYear is required.");
            }
            else
            {
                // A four-character year is cut to its last two characters, so 2024 becomes 24. Any
                // other length is kept, so a three-character value such as 024 fails the length
                // test below.
                if (licenseYear.Length == 4)
                {

                    var length = licenseYear.Length;
                    licenseYear = licenseYear.Substring(length - 2, 2);
                }
                // Only values of one or two characters pass the length test. Whether the
                // characters count as numeric is left to Global.IsNumeric.
                if (!Global.IsNumeric(licenseYear) || licenseYear.Length > 2)
                {
                    validationErrors.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // Padding runs even when an error was just recorded. The value is never used in
                // that case, because the method returns before assigning any fields.
                licenseYear = Helpers.FillZero(licenseYear, 2);
            }

            // licenseNumber
            licenseNumber = HttpUtility.UrlDecode(licenseNumber);
            if (string.IsNullOrWhiteSpace(licenseNumber))
            {
                validationErrors.Add("licenseNumber is required.");
            }
            else
            {
                // Unlike the year, the license number is not trimmed. Up to eight characters are
                // accepted, and the value is then padded to width 8.
                if (!Global.IsNumeric(licenseNumber) || licenseNumber.Length > 8)
                {
                    validationErrors.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                licenseNumber = Helpers.FillZero(licenseNumber, 8);
            }

            // Messages are joined with a comma and a space. When both values are blank this gives
            // "licenseYear is required., licenseNumber is required."
            if (validationErrors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", validationErrors.ToArray()));
            }
            // This endpoint sends no pin field and sets the flag to Y.
            fusionService.AT_AT_LICYER = licenseYear;
            fusionService.AT_AT_LICNO = licenseNumber;
            fusionService.AT_AT_PINFLG = "Y";
            // The result of Execute goes back to the caller as the method's Result without any
            // further checks.
            dynamic r = fusionService.Execute();

            Global.LogInfo(classLogger, ControllerContext, r);
            return r;

        }

     

       
     
      
        // GET: v{id}/Naviline/OccupationalLicense/LicenseDetailPIN/{licenseYear}/{licenseNumber}/{pin}
        [HttpGet]
        [Route("LicenseDetailPIN/{licenseYear}/{licenseNumber}/{pin}")]
        public Result GetLicenseDetailPIN(string licenseYear, string licenseNumber, string pin)
        {
            // Same program name as the plain detail endpoint. Only the pin field and the flag
            // value of N set below differ.
            dynamic fusionService = new FusionService("K6APII07C", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            // Validation
            var validationErrors = new List<string>();

            // licenseYear
            licenseYear = licenseYear.Trim();
            licenseYear = HttpUtility.UrlDecode(licenseYear);
            if (string.IsNullOrWhiteSpace(licenseYear))
            {
                validationErrors.Add("licenseYear is required.");
            }
            else
            {
                if (licenseYear.Length == 4)
                {

                    var length = licenseYear.Length;
                    licenseYear = licenseYear.Substring(length - 2, 2);
                }
                if (!Global.IsNumeric(licenseYear) || licenseYear.Length > 2)
                {
                    validationErrors.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                licenseYear = Helpers.FillZero(licenseYear, 2);
            }

            // licenseNumber
            licenseNumber = HttpUtility.UrlDecode(licenseNumber);
            if (string.IsNullOrWhiteSpace(licenseNumber))
            {
                validationErrors.Add("licenseNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(licenseNumber) || licenseNumber.Length > 8)
                {
                    validationErrors.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                licenseNumber = Helpers.FillZero(licenseNumber, 8);
            }

            //pin
            pin = HttpUtility.UrlDecode(pin);
            // The pin gets no Trim, so surrounding whitespace left after decoding reaches the
            // numeric and length checks unchanged.
            if (string.IsNullOrWhiteSpace(pin))
            {
                validationErrors.Add("pin is required.");
            }
            else
            {
                // The pin accepts at most four characters and is padded to width 4, in the same
                // way as the number.
                if (!Global.IsNumeric(pin) || pin.Length > 4)
                {
                    validationErrors.Add("pin is invalid.  Must be numeric.  Max length is 4 digits.");
                }
                pin = Helpers.FillZero(pin, 4);

            }

            if (validationErrors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", validationErrors.ToArray()));
            }
            fusionService.AT_AT_LICYER = licenseYear;
            fusionService.AT_AT_LICNO = licenseNumber;
            fusionService.AT_AT_PIN = pin;
            // Here the flag N goes with a supplied pin, where the plain detail endpoint sends Y
            // and no pin.
            fusionService.AT_AT_PINFLG = "N";
            dynamic r = fusionService.Execute();

            Global.LogInfo(classLogger, ControllerContext, r);
            return r;

        }

        // GET: v{id}/Naviline/OccupationalLicense/RenewalInfo/{licenseYear}/{licenseNumber}/{licenseClass}
        [HttpGet]
        [Route("RenewalInfo/{licenseYear}/{licenseNumber}/{licenseClass}")]
        public Result GetLicenseRenewalInfo(string licenseYear, string licenseNumber, string licenseClass)
        {
            // A different program name is used here. The fields set later drop the AT_AT_ prefix
            // that the detail endpoints use.
            dynamic fusionService = new FusionService("K6APII08", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            // Validation
            var validationErrors = new List<string>();

            // licenseYear
            licenseYear = licenseYear.Trim();
            licenseYear = HttpUtility.UrlDecode(licenseYear);
            if (string.IsNullOrWhiteSpace(licenseYear))
            {
                validationErrors.Add("licenseYear is required.");
            }
            else
            {
                if (licenseYear.Length == 4)
                {

                    var length = licenseYear.Length;
                    licenseYear = licenseYear.Substring(length - 2, 2);
                }
                if (!Global.IsNumeric(licenseYear) || licenseYear.Length > 2)
                {
                    validationErrors.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                licenseYear = Helpers.FillZero(licenseYear, 2);
            }

            // licenseNumber
            licenseNumber = HttpUtility.UrlDecode(licenseNumber);
            if (string.IsNullOrWhiteSpace(licenseNumber))
            {
                validationErrors.Add("licenseNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(licenseNumber) || licenseNumber.Length > 8)
                {
                    validationErrors.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                licenseNumber = Helpers.FillZero(licenseNumber, 8);
            }


            // licenseClass
            licenseClass = HttpUtility.UrlDecode(licenseClass);
            // Here decoding runs before Trim, so spaces that come out of the decoded value are
            // removed before the checks.
            licenseClass = licenseClass.Trim();
            if (string.IsNullOrWhiteSpace(licenseClass))
            {
                validationErrors.Add("licenseClass is required.");
            }
            else
            {
                // The class is only length-checked, with no numeric test and no padding. It is
                // therefore sent as trimmed text of one to seven characters.
                if (licenseClass.Length > 7)
                {
                    validationErrors.Add("licenseClass is invalid.  Max length is 7 char.");
                }
            }





            if (validationErrors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", validationErrors.ToArray()));
            }
            // The year and number reach this point already cut and padded exactly as in the detail
            // endpoints, so the same inputs map to the same values across all three programs.
            fusionService.LICYER = licenseYear;
            fusionService.LICNO = licenseNumber;
            fusionService.CLASS = licenseClass;
            dynamic r = fusionService.Execute();

            Global.LogInfo(classLogger, ControllerContext, r);
            return r;

        }

    }
}
