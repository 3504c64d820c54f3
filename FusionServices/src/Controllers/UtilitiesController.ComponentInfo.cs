/*
 * Handles a POST that reads twelve form fields describing a component at a location, checks and
 * pads them, and passes them to a FusionService object built for "UTAPI145A". Each field is
 * URL-decoded and checked for presence, length and numeric form. Problems are collected in one
 * list rather than stopping at the first, and the day checks read that list, so the order of the
 * field blocks matters. Any error ends in one error result with code "8888"; otherwise the values
 * are set on the service and the result of Execute is logged and returned.
 */
using System.Collections.Generic;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using NLog;
using System;
using System.Reflection;

namespace FusionServices.Controllers
{
    public partial class UtilitiesController : ApiController
    {
        [HttpPost]
        [Route("v3/Naviline/Utilities/ComponentInfo")]
        public Result PostComponentInfo(FormDataCollection formData)
        {
            // The service is typed dynamic, so the field assignments and Execute below are bound
            // only at run time, and a misnamed member fails then rather than at build.
            dynamic svc = new FusionService("UTAPI145A", Request);
            // Authorization runs before any form field is read.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());
            var errors = new List<string>();

            // Only locationId is trimmed and null-coalesced before decoding; the other fields hand
            // the raw value, which may be null, to UrlDecode and rely on IsNullOrWhiteSpace to
            // catch it.
            string locationId = (formData.Get("locationId") ?? "").Trim();
            locationId = HttpUtility.UrlDecode(locationId);
            if (String.IsNullOrWhiteSpace(locationId))
            {
                errors.Add("locationId is required.");
            }
            else
            {
                if (!Global.IsNumeric(locationId) || locationId.Length > 9)
                {
                    errors.Add("location ID is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                // Padding runs even when the value failed the check above; the error return
                // further down keeps such a value from reaching the service.
                locationId = Helpers.FillZero(locationId, 9);
            }

            // Nothing is trimmed here, so surrounding spaces count toward the 60-character limit
            // and are passed on.
            string serviceCode = formData.Get("serviceCode");
            serviceCode = HttpUtility.UrlDecode(serviceCode);
            if (String.IsNullOrWhiteSpace(serviceCode))
            {
                errors.Add("serviceCode is required.");
            }
            else
            {
                if (serviceCode.Length > 60)
                {
                    errors.Add("serviceCode is invalid.  Max length is 60 characters.");
                }
            }

            string mode = formData.Get("mode");
            mode = HttpUtility.UrlDecode(mode);
            if (String.IsNullOrWhiteSpace(mode))
            {
                errors.Add("mode is required.");
            }
            else
            {
                if (mode.Length > 1)
                {
                    errors.Add("mode is invalid.  Max length is 1 character.");
                }
            }

            string flatRateCode = formData.Get("flatRateCode");
            flatRateCode = HttpUtility.UrlDecode(flatRateCode);
            if (String.IsNullOrWhiteSpace(flatRateCode))
            {
                errors.Add("flatRateCode is required.");
                flatRateCode = "";
            }
            else
            {
                if (flatRateCode.Length > 4)
                {
                    errors.Add("flat Rate Code is invalid. Max length is 4 digits.");
                }
            }

            // Sequence, quantity and the date parts are optional: a blank value becomes "" and
            // skips both the check and the padding.
            string sequence = formData.Get("sequence");
            sequence = HttpUtility.UrlDecode(sequence);
            if (String.IsNullOrWhiteSpace(sequence))
            {
                sequence = "";
            }
            else
            {
                if (!Global.IsNumeric(sequence) || sequence.Length > 3)
                {
                    errors.Add("sequence is invalid.  Must be numeric.  Max length is 3 digits.");
                }
                sequence = Helpers.FillZero(sequence, 3);
            }

            string quantity = formData.Get("quantity");
            quantity = HttpUtility.UrlDecode(quantity);
            if (String.IsNullOrWhiteSpace(quantity))
            {
                quantity = "";
            }
            else
            {
                if (!Global.IsNumeric(quantity) || quantity.Length > 9)
                {
                    errors.Add("quantity is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                quantity = Helpers.FillZero(quantity, 9);
            }

            string termYr = formData.Get("termYear");
            termYr = HttpUtility.UrlDecode(termYr);
            if (String.IsNullOrWhiteSpace(termYr))
            {
                termYr = "";
            }
            else
            {
                if (!Global.IsNumeric(termYr) || termYr.Length > 2)
                {
                    errors.Add("termYearVal is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                termYr = Helpers.FillZero(termYr, 2);
            }

            string termMo = formData.Get("termMonth");
            termMo = HttpUtility.UrlDecode(termMo);
            // A blank termMonth becomes "00", unlike the other optional fields, which become "",
            // and "00" serves as the marker that no month was given.
            if (String.IsNullOrWhiteSpace(termMo) || termMo == "00")
            {
                termMo = "00";
            }
            else
            {
                // IsNumeric short-circuits the conversions. There is no length check or padding
                // here, so "2" passes the 1 to 12 range and is sent as "2".
                if (!Global.IsNumeric(termMo) || Convert.ToInt32(termMo) < 1 || Convert.ToInt32(termMo) > 12)
                {
                    errors.Add("termMonth is invalid.  Must be numeric.  Max length is 2 digits.");
                }
            }

            string termDay = formData.Get("termDay");
            termDay = HttpUtility.UrlDecode(termDay);
            // A blank termDay skips every check, even when a month was given.
            if (String.IsNullOrWhiteSpace(termDay))
            {
                termDay = "";
            }
            else
            {
                // The day limit comes from the term month and a two-digit year read as 20YY, so
                // termYear "24" with termMonth "02" allows up to 29. A termMonth left at "00"
                // skips the month check, as do a bad year or month, which are reported above.
                if (!Global.IsNumeric(termDay) || Convert.ToInt32(termDay) < 1 || (errors.Count == 0 && termMo != "00" && Convert.ToInt32(termDay) > DateTime.DaysInMonth(Convert.ToInt32("20" + termYr), Convert.ToInt32(termMo))))
                {
                    errors.Add("termDay is invalid.  Must be numeric.  Max length is 2 digits.");
                }
            }

            // The start date follows the same steps as the term date, read from the startYear,
            // startMonth and startDay fields.
            string startYr = formData.Get("startYear");
            startYr = HttpUtility.UrlDecode(startYr);
            if (String.IsNullOrWhiteSpace(startYr))
            {
                startYr = "";
            }
            else
            {
                if (!Global.IsNumeric(startYr) || startYr.Length > 2)
                {
                    errors.Add("startYearVal is invalid.  Must be numeric.  Max length is 2 digits.");
                }
                startYr = Helpers.FillZero(startYr, 2);
            }

            string startMo = formData.Get("startMonth");
            startMo = HttpUtility.UrlDecode(startMo);
            // A blank startMonth stays "", and the startDay check below tests for "" instead of
            // "00".
            if (String.IsNullOrWhiteSpace(startMo))
            {
                startMo = "";
            }
            else
            {
                if (!Global.IsNumeric(startMo) || Convert.ToInt32(startMo) < 1 || Convert.ToInt32(startMo) > 12)
                {
                    errors.Add("startMonth is invalid.  Must be numeric.  Max length is 2 digits.");
                }
            }

            string startDay = formData.Get("startDay");
            startDay = HttpUtility.UrlDecode(startDay);
            if (String.IsNullOrWhiteSpace(startDay))
            {
                startDay = "";
            }
            else
            {
                // A value below 1 or above the days in the month is rejected.
                // The month check needs a good year and a startMonth, so it is skipped otherwise.
                if (!Global.IsNumeric(startDay) || Convert.ToInt32(startDay) < 1 || (errors.Count == 0 && startMo != "" && Convert.ToInt32(startDay) > DateTime.DaysInMonth(Convert.ToInt32("20" + startYr), Convert.ToInt32(startMo))))
                {
                    errors.Add("startDay is invalid.  Must be numeric.  Max length is 2 digits.");
                }
            }

            // Messages are joined in field order, so a request missing serviceCode and mode gets
            // "serviceCode is required., mode is required.".
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));
            }

            // Values are assigned only after every check has passed, so the service never sees a
            // partly checked request.
            svc.AT_AT_Mode = mode;
            svc.AT_AT_lcid = locationId;
            svc.AT_AT_svc = serviceCode;
            svc.AT_AT_frcd = flatRateCode;
            svc.AT_AT_cpsq = sequence;
            svc.AT_AT_CQTY = quantity;
            svc.AT_AT_CTYY = termYr;
            svc.AT_AT_CTMM = termMo;
            svc.AT_AT_CTDD = termDay;
            svc.AT_AT_CSYY = startYr;
            svc.AT_AT_CSMM = startMo;
            svc.AT_AT_CSDD = startDay;

            dynamic executeResult = svc.Execute();
            // The raw dynamic result is logged before it is converted.
            Global.LogInfo(classLogger, this.ControllerContext, executeResult);
            // Assigning to Result forces a run-time conversion of whatever Execute returned, and
            // it fails there if that value cannot become a Result.
            Result result = executeResult;

            return result;
        }
    }
}
