/*
 * Searches utility account delinquencies from a POSTed form. It reads each field, URL-decodes it,
 * applies defaults and normalization (zero-padding, amount formatting, uppercasing) and collects
 * validation messages. If any message exists it returns one error result with code "8888".
 * Otherwise it copies the values onto a dynamic service object and returns whatever that object's
 * Execute call produces. Authorization runs after the service object is built and before any form
 * field is read.
 */
#region using ...
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using System.Web.Http.Description;
using System.Xml;
using System.Web;
using System.Reflection;
using NLog;
#endregion

namespace FusionServices.Controllers
{
    public partial class UtilitiesController : ApiController
    {

        #region .. controllers ..
        [HttpPost()]
        [Route("v2/Naviline/Utilities/delinquencies")]
        public Result PostSearchUtilitiesAccountDelinquencies(System.Net.Http.Formatting.FormDataCollection formData)
        {
            // The service is typed dynamic, so the property assignments and the Execute call below
            // are bound at runtime rather than checked by the compiler.
            dynamic service = new FusionService("UTAPI088D", this.Request);

            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());

            List<string> errors = new List<string>();

            // The camelCase key is tried first; only an empty or whitespace value falls back to
            // the PascalCase key. A customer number absent under both names stays empty and is
            // passed on as such.
            string customerNumber = formData.Get("customerNumber") ?? ""; customerNumber = HttpUtility.UrlDecode(customerNumber);
            if (string.IsNullOrWhiteSpace(customerNumber))
            {
                customerNumber = formData.Get("CustomerNumber") ?? ""; customerNumber = HttpUtility.UrlDecode(customerNumber);
            }
            if (!string.IsNullOrWhiteSpace(customerNumber))
            {
                // The check runs on the caller's text before padding, so the 9-digit limit applies
                // to what was sent. An invalid value is still padded, but the error list stops the
                // request before it reaches the service.
                if (!customerNumber.IsNumeric() || customerNumber.Length > 9)
                {
                    errors.Add("customerNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                customerNumber = Helpers.FillZero(customerNumber, 9);
            }

            // Follows the same lookup, fallback and padding rules as customerNumber.
            string locationNumber = formData.Get("locationNumber") ?? ""; locationNumber = HttpUtility.UrlDecode(locationNumber);
            if (string.IsNullOrWhiteSpace(locationNumber))
            {
                locationNumber = formData.Get("LocationNumber") ?? ""; locationNumber = HttpUtility.UrlDecode(locationNumber);
            }
            if (!string.IsNullOrWhiteSpace(locationNumber))
            {
                if (!locationNumber.IsNumeric() || locationNumber.Length > 9)
                {
                    errors.Add("locationNumber is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                locationNumber = Helpers.FillZero(locationNumber, 9);
            }
            // A missing key yields the zero default, which is not blank and so goes through the
            // IsAmount check below. A present but blank value is reset to zeros and skips that
            // check. Both paths end in GetAmount112.
            string minimumAmount = formData.Get("minimumAmount") ?? "00000000000"; minimumAmount = HttpUtility.UrlDecode(minimumAmount);
            if (string.IsNullOrWhiteSpace(minimumAmount))
            {
                minimumAmount = "00000000000";
                minimumAmount = minimumAmount.GetAmount112();
            }
            else
            {
                if (!minimumAmount.IsAmount())
                {
                    errors.Add("minimumAmount is invalid.  Must be a dollar amount in format: 123456789.22");
                }
                minimumAmount = minimumAmount.GetAmount112();
            }

            string dateType = formData.Get("dateType") ?? "1"; dateType = HttpUtility.UrlDecode(dateType);
            if (string.IsNullOrWhiteSpace(dateType))
            {
                dateType = "1";
            }
            else
            {
                // Only the first character is kept and then uppercased, so "c" and "Cxyz" both
                // become "C" and pass.
                if (dateType.Length > 1) { dateType = dateType.Truncate(1); }
                dateType = dateType.ToUpper();
                if ("1" != dateType && "2" != dateType && "3" != dateType && "C" != dateType)
                {
                    errors.Add("dateType is invalid.  Must be 1, 2, 3, or C");
                }
            }

            // A missing key's default date is not blank, so it is validated like a supplied date.
            string fromDate = formData.Get("fromDate") ?? "01012000"; fromDate = HttpUtility.UrlDecode(fromDate);
            if (string.IsNullOrWhiteSpace(fromDate))
            {
                fromDate = "01012000";
            }
            else
            {
                if (!Global.IsValidMMddyyyy(fromDate))
                    errors.Add("fromDate is invalid.  Must be a date in format: MMddyyyy");
            }

            string toDate = formData.Get("toDate") ?? ""; toDate = HttpUtility.UrlDecode(toDate);
            if (string.IsNullOrWhiteSpace(toDate))
            {
                // A blank or missing toDate becomes today's date on the server's local clock, in
                // MMddyyyy form.
                toDate = DateTime.Now.ToString("MMddyyyy");
            }
            else
            {
                if (!Global.IsValidMMddyyyy(toDate))
                {
                        errors.Add("toDate is invalid.  Must be a date in format: MMddyyyy");
                }
            }

            string exempt = formData.Get("exempt") ?? "";
            exempt = HttpUtility.UrlDecode(exempt);
            if (string.IsNullOrWhiteSpace(exempt))
            {
                exempt = "N";
            }
            else
            {
                // Uses the same first-character rule as dateType, so "yes" becomes "Y" and is
                // accepted.
                if (exempt.Length > 1) { exempt = exempt.Truncate(1); }
                exempt = exempt.ToUpper();
                if ("Y" != exempt && "N" != exempt)
                {
                    errors.Add("exempt is invalid.  Must be Y/N");
                }
            }

            // Every field is checked before this point, so the caller receives all problems at
            // once in one comma-joined message.
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }

            service.Customer = customerNumber;
            service.Location = locationNumber;
            service.Amount = minimumAmount;
            service.DateType = dateType;
            service.FromDate = fromDate;
            service.ToDate = toDate;
            service.Exempt = exempt;

            dynamic results = service.Execute();

            // The service's result is logged and then returned unchanged.
            Global.LogInfo(classLogger, this.ControllerContext, results);

            return results;
        }

        #endregion .. controllers ..

    }

}
