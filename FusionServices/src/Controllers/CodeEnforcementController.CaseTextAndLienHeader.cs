/*
 * Three GET endpoints look up case data by calling a named backend program through a dynamic
 * FusionService object. Each one follows the same order: create the service for its program,
 * authorize the request, URL-decode and check every path segment while collecting all errors, and
 * stop with code "8888" if any check failed. Otherwise it assigns the cleaned values to service
 * fields, executes, logs the result and returns it. The case year and case number rules are
 * repeated word for word in all three, so a change to one must be copied to the others.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Results;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Web;
using Newtonsoft.Json;
using CS_threescale;

namespace FusionServices.Controllers
{
    public partial class CodeEnforcementController : ApiController
    {
        /// <summary>
        /// Returns the text for one violation on a case, identified by year, number, violation
        /// sequence and violation code, using program "CEAPII09".
        /// </summary>
        [HttpGet, Route("CaseViolationText/{caseYear}/{caseNumber}/{violationSequence}/{violationCode}")]
        public Result GetCaseViolationText(string caseYear, string caseNumber, string violationSequence, string violationCode)
        {
            // Because svc is dynamic, the field names assigned later (CASYER, CASNBR and so on)
            // are resolved only at runtime, so the compiler does not check their spelling.
            dynamic svc = new FusionService("CEAPII09", Request);

            //Validate Access
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            //Begin Validations
            List<string> validationErrors = new List<string>();

            //validate caseYear is not null.
            string caseYearDec = caseYear.Trim();
            // Decoding happens before the checks, so a percent-encoded segment is validated and
            // sent in its plain form.
            caseYearDec = HttpUtility.UrlDecode(caseYearDec);
            if (string.IsNullOrWhiteSpace(caseYearDec))
            {
                validationErrors.Add("caseYear is required.");
            }
            else
            {   
                //Check if it's the year "2018" if so, substring it to 2 characters "18"
                if (caseYearDec.Length == 4)
                {
                    // A four-character year is cut to its last two characters, for example "2018"
                    // becomes Substring(2, 2) = "18". Other lengths pass through unchanged, so a
                    // three-character value such as "201" fails the length check below.
                    int yearLen = caseYearDec.Length;
                    caseYearDec = caseYearDec.Substring(yearLen - 2, 2);
                }
                // A failing value is still passed to FillZero on the next line, but this does no
                // harm because the error return runs before any field is set.
                if (!Global.IsNumeric(caseYearDec) || caseYearDec.Length > 2)
                {
                    validationErrors.Add("caseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                // The width given to FillZero matches the two-digit limit above.
                caseYearDec = Helpers.FillZero(caseYearDec, 2);
            }

            //validate caseNumber is not null.
            string caseNumberDec = caseNumber;
            caseNumberDec = HttpUtility.UrlDecode(caseNumberDec);
            if (string.IsNullOrWhiteSpace(caseNumberDec))
            {
                validationErrors.Add("caseNumber is required.");
            }
            else
            {
                // Leading or embedded spaces are not trimmed here as they are for caseYear, so
                // whether such input is accepted depends on Global.IsNumeric.
                if (!Global.IsNumeric(caseNumberDec) || caseNumberDec.Length > 8)
                {
                    validationErrors.Add("caseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                // The width passed to FillZero is the same as the length cap, so no accepted value
                // is longer than 8 characters going in.
                caseNumberDec = Helpers.FillZero(caseNumberDec, 8);
            }

            //validate violationSequence is not null.
            string violationSequenceDec = violationSequence;
            violationSequenceDec = HttpUtility.UrlDecode(violationSequenceDec);
            if (string.IsNullOrWhiteSpace(violationSequenceDec))
            {
                validationErrors.Add("violationSequence is required.");
            }
            else
            {
                // The sequence cap is 5 digits, so "123456" is rejected and "12" is accepted
                // before padding.
                if (!Global.IsNumeric(violationSequenceDec) || violationSequenceDec.Length > 5)
                {
                    validationErrors.Add("violationSequence is invalid.  Must be numeric.  Max length is 5 digits.");
                }
                violationSequenceDec = Helpers.FillZero(violationSequenceDec, 5);
            }

            //validate violationCode is not null.
            string violationCodeDec = violationCode;
            violationCodeDec = HttpUtility.UrlDecode(violationCodeDec);
            if (string.IsNullOrWhiteSpace(violationCodeDec))
            {
                validationErrors.Add("violationCode is required.");
            }
            else
            {
                // The violation code has no numeric check. Input longer than 25 characters is cut
                // rather than rejected, and the result is upper-cased, so "ab-1" is sent as
                // "AB-1".
                violationCodeDec = Helpers.Truncate(violationCodeDec, 25).ToUpper();
            }

            //Return any validation errors to the caller. Do not continue.
            if (validationErrors.Count > 0) { return FusionService.ErrorResult("8888", string.Join(", ", validationErrors.ToArray())); }
            //End Validations

            svc.CASYER = caseYearDec;
            // Fields are set only after every check has passed. Each field gets the normalized
            // value, not the raw route segment.
            svc.CASNBR = caseNumberDec;
            svc.VLNSEQ = violationSequenceDec;
            svc.VLNCOD = violationCodeDec;
            // Execute returns a dynamic value that is returned as this method's Result, so its
            // runtime type must convert to Result.
            dynamic results = svc.Execute();

            //Log call
            Global.LogInfo(typeof(Global), classLogger, this.ControllerContext, results);

            //Return results, throws error if present
            return results;
        }

        /// <summary>
        /// Returns case text for a case at a location, using program "CEAPII11". The location is a
        /// numeric identifier of at most 9 digits.
        /// </summary>
        [HttpGet, Route("CaseText/{caseYear}/{caseNumber}/{locationID}")]
        public Result GetCaseText(string caseYear, string caseNumber, string locationID)
        {
            // This method follows the same order as GetCaseViolationText: build the service,
            // authorize, then validate.
            dynamic svc = new FusionService("CEAPII11", Request);

            //Validate Access
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            //Begin Validations
            List<string> validationErrors = new List<string>();

            //validate caseYear is not null.
            string caseYearDec = caseYear.Trim();
            caseYearDec = HttpUtility.UrlDecode(caseYearDec);
            if (string.IsNullOrWhiteSpace(caseYearDec))
            {
                validationErrors.Add("caseYear is required.");
            }
            else
            {
                //Check if it's the year "2018" if so, substring it to 2 characters "18"
                if (caseYearDec.Length == 4)
                {
                    int yearLen = caseYearDec.Length;
                    caseYearDec = caseYearDec.Substring(yearLen - 2, 2);
                }
                // This is the same year rule as above. After the four-digit cut, only numeric
                // values of at most two characters are accepted.
                if (!Global.IsNumeric(caseYearDec) || caseYearDec.Length > 2)
                {
                    validationErrors.Add("caseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                caseYearDec = Helpers.FillZero(caseYearDec, 2);
            }

            //validate caseNumber is not null.
            string caseNumberDec = caseNumber;
            caseNumberDec = HttpUtility.UrlDecode(caseNumberDec);
            if (string.IsNullOrWhiteSpace(caseNumberDec))
            {
                validationErrors.Add("caseNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(caseNumberDec) || caseNumberDec.Length > 8)
                {
                    validationErrors.Add("caseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                caseNumberDec = Helpers.FillZero(caseNumberDec, 8);
            }

            //validate locationID is not null.
            string locationIDDec = locationID;
            locationIDDec = HttpUtility.UrlDecode(locationIDDec);
            if (string.IsNullOrWhiteSpace(locationIDDec))
            {
                validationErrors.Add("locationID is required.");
            }
            else
            {
                // The location cap is 9 digits, which is wider than the case number's 8. For
                // example, "1234567890" is rejected.
                if (!Global.IsNumeric(locationIDDec) || locationIDDec.Length > 9)
                {
                    validationErrors.Add("locationID is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                // The location is padded to the same 9-character width as its cap.
                locationIDDec = Helpers.FillZero(locationIDDec, 9);
            }

            //Return any validation errors to the caller. Do not continue.
            if (validationErrors.Count > 0) { return FusionService.ErrorResult("8888", string.Join(", ", validationErrors.ToArray())); }
            //End Validations

            svc.CASYER = caseYearDec;
            svc.CASNBR = caseNumberDec;
            // Here the location is sent in field CASLOC, while GetCaseLienHeader sends the same
            // kind of value in LOCATN.
            svc.CASLOC = locationIDDec;
            dynamic results = svc.Execute();

            //Log call
            Global.LogInfo(typeof(Global), classLogger, this.ControllerContext, results);

            //Return results, throws error if present
            return results;
        }

        /// <summary>
        /// Returns the lien header for a case at a location, using program "CEAPII14". Its inputs
        /// follow the same rules as GetCaseText, but the location segment is named caseLocation.
        /// </summary>
        [HttpGet, Route("CaseLienHeader/{caseYear}/{caseNumber}/{caseLocation}")]
        public Result GetCaseLienHeader(string caseYear, string caseNumber, string caseLocation)
        {
            // A different program name is the only thing that routes this call to its own backend.
            dynamic svc = new FusionService("CEAPII14", Request);

            //Validate Access
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            //Begin Validations
            List<string> validationErrors = new List<string>();

            //validate caseYear is not null.
            string caseYearDec = caseYear.Trim();
            caseYearDec = HttpUtility.UrlDecode(caseYearDec);
            if (string.IsNullOrWhiteSpace(caseYearDec))
            {
                validationErrors.Add("caseYear is required.");
            }
            else
            {
                //Check if it's the year "2018" if so, substring it to 2 characters "18"
                if (caseYearDec.Length == 4)
                {
                    int yearLen = caseYearDec.Length;
                    caseYearDec = caseYearDec.Substring(yearLen - 2, 2);
                }
                // This uses the same two-digit year rule as the other endpoints, so "2018" and
                // "18" both become "18".
                if (!Global.IsNumeric(caseYearDec) || caseYearDec.Length > 2)
                {
                    validationErrors.Add("caseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                caseYearDec = Helpers.FillZero(caseYearDec, 2);
            }

            //validate caseNumber is not null.
            string caseNumberDec = caseNumber;
            caseNumberDec = HttpUtility.UrlDecode(caseNumberDec);
            if (string.IsNullOrWhiteSpace(caseNumberDec))
            {
                validationErrors.Add("caseNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(caseNumberDec) || caseNumberDec.Length > 8)
                {
                    validationErrors.Add("caseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                }
                caseNumberDec = Helpers.FillZero(caseNumberDec, 8);
            }

            //validate caseLocation is not null.
            string caseLocationDec = caseLocation;
            caseLocationDec = HttpUtility.UrlDecode(caseLocationDec);
            if (string.IsNullOrWhiteSpace(caseLocationDec))
            {
                validationErrors.Add("caseLocation is required.");
            }
            else
            {
                // The location check matches GetCaseText: numeric and at most 9 digits.
                if (!Global.IsNumeric(caseLocationDec) || caseLocationDec.Length > 9)
                {
                    validationErrors.Add("caseLocation is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                caseLocationDec = Helpers.FillZero(caseLocationDec, 9);
            }

            //Return any validation errors to the caller. Do not continue.
            if (validationErrors.Count > 0) { return FusionService.ErrorResult("8888", string.Join(", ", validationErrors.ToArray())); }
            //End Validations

            svc.CASYER = caseYearDec;
            svc.CASNBR = caseNumberDec;
            // This endpoint expects the location in field LOCATN rather than CASLOC.
            svc.LOCATN = caseLocationDec;
            // The result is logged before it is returned, so failed backend calls are logged too,
            // as long as Execute returns rather than throws.
            dynamic results = svc.Execute();

            //Log call
            Global.LogInfo(typeof(Global), classLogger, this.ControllerContext, results);

            //Return results, throws error if present
            return results;
        }
    }
}
