/*
 * Checks and normalizes the general-information fields of a permit application posted as form
 * data, then hands them to a FusionService call. Each field is read, URL-decoded, and checked for
 * length or digits. Numeric fields pass through Helpers.FillLeft with '0' and 9, and free text is
 * cut with Helpers.Truncate. Every problem goes into one list, so a single response reports them
 * all. If any error was found, the service is never filled or executed. Otherwise the cleaned
 * strings are copied onto the dynamic service object and its Execute result is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Http.ModelBinding;

namespace FusionServices.Controllers
{
    public partial class PermitController : ApiController
    {
        [HttpPost, Route("Application/GeneralInfo")]
        public Result PostGeneralInfo([FromBody]System.Net.Http.Formatting.FormDataCollection formData)
        {
            // The service object is created before Authorize runs. Authorize gets the request and
            // this method's MethodBase from reflection.
            dynamic service = new FusionService("K3APII55A", Request);//required for all API calls
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());

            List<string> errorList = new List<string>();

            //Validate/clean incoming params

            string type = formData.Get("type") ?? "P";
            // Get returns null only when the key is absent, and then type defaults to "P". A key
            // sent with an empty value stays empty and is reported as required.
            type = HttpUtility.UrlDecode(type);
            if (String.IsNullOrWhiteSpace(type))
            {
                errorList.Add("type is required.");
            }
            else if (type.Length > 1)
            {
                errorList.Add("type is invalid.  Max length is 1 char.");
            }

            string sessionNumber = formData.Get("sessionNumber") ?? "";
            sessionNumber = HttpUtility.UrlDecode(sessionNumber);
            if (String.IsNullOrWhiteSpace(sessionNumber))
            {
                // Only an exact, case-sensitive "N" lifts the required rule for sessionNumber,
                // locationID and applicationType. A blank value then passes on unchanged.
                if (type != "N")
                {
                    errorList.Add("sessionNumber is required.");
                }
            }
            else if (!Global.IsNumeric(sessionNumber) || sessionNumber.Length > 9)
            {
                // Digits are checked by Global.IsNumeric and the length limit is applied to the
                // decoded text. A 10-character value fails even if it is numeric.
                errorList.Add("sessionNumber is invalid.  Must be numeric, max of 9 digits.");
            }
            else
            {
                sessionNumber = Helpers.FillLeft(sessionNumber, '0', 9);
            }

            string locationID = formData.Get("locationID") ?? "";
            if (string.IsNullOrWhiteSpace(locationID)) {
                // landIdNumber is read only when locationID is missing or blank. The decode and
                // checks below then apply to whichever value was picked.
                locationID = formData.Get("landIdNumber") ?? "";
            }
            
            locationID = HttpUtility.UrlDecode(locationID);
            if (String.IsNullOrWhiteSpace(locationID))
            {
                if (type != "N")
                {
                    errorList.Add("locationID is required.");
                }
            }
            else if (!Global.IsNumeric(locationID) || locationID.Length > 9)
            {
                errorList.Add("LocationID is invalid.  Must be numeric, max of 9 digits.");
            }
            else
            {
                locationID = Helpers.FillLeft(locationID, '0', 9);
            }

            string tenantNumber = formData.Get("tenantNumber") ?? "";
            tenantNumber = HttpUtility.UrlDecode(tenantNumber);
            if (!String.IsNullOrWhiteSpace(tenantNumber) && tenantNumber.Length > 5)
            {
                // tenantNumber is optional. Only its length is checked, so any characters up to 5
                // are accepted.
                errorList.Add("tenantNumber is invalid.  Max length is 5 char.");
            }

            string applicationType = formData.Get("applicationType") ?? "";
            applicationType = HttpUtility.UrlDecode(applicationType);
            if (String.IsNullOrWhiteSpace(applicationType))
            {
                if (type != "N")
                {
                    errorList.Add("applicationType is required.");
                }
            }
            else if (applicationType.Length > 4)
            {
                errorList.Add("applicationType is invalid.  Max length is 4 char.");
            }

            string tenantName = formData.Get("tenantName") ?? "";
            tenantName = HttpUtility.UrlDecode(tenantName);
            if (!string.IsNullOrWhiteSpace(tenantName))
            {
                // Free text is never rejected; it is only cut, to 25 characters here and to 50 for
                // appDescription.
                tenantName = Helpers.Truncate(tenantName, 25);
            }

            string estimatedValue = formData.Get("estimatedValue") ?? "";
            estimatedValue = HttpUtility.UrlDecode(estimatedValue);
            if (!String.IsNullOrWhiteSpace(estimatedValue))
            {
                if (!Global.IsNumeric(estimatedValue) || estimatedValue.Length > 9)
                {
                    errorList.Add("estimatedValue is invalid.  Must be numeric, max of 9 digits.");
                }
                else
                {
                    // estimatedValue and squareFootage are optional. When present, they get the
                    // same digit, 9-character and FillLeft treatment as sessionNumber.
                    estimatedValue = Helpers.FillLeft(estimatedValue, '0', 9);
                }
            }

            string publicBldgFlag = formData.Get("publicBldgFlag") ?? "";
            publicBldgFlag = HttpUtility.UrlDecode(publicBldgFlag);
            if (!string.IsNullOrWhiteSpace(publicBldgFlag) && publicBldgFlag.Length > 1)
            {
                // The message mentions Y/N, but only the length is checked, so any single
                // character passes.
                errorList.Add("publicBldgFlag is invalid.  Max length is 1 char. Y/N");
            }

            string squareFootage = formData.Get("squareFootage") ?? "";
            squareFootage = HttpUtility.UrlDecode(squareFootage);
            if (!string.IsNullOrWhiteSpace(squareFootage))
            {
                if (!Global.IsNumeric(squareFootage) || squareFootage.Length > 9)
                {
                    errorList.Add("squareFootage is invalid.  Must be numeric, max of 9 digits.");
                }
                else
                {
                    squareFootage = Helpers.FillLeft(squareFootage, '0', 9);
                }
            }

            string appDescription = formData.Get("appDescription") ?? "";
            appDescription = HttpUtility.UrlDecode(appDescription);
            if (!String.IsNullOrWhiteSpace(appDescription))
            {
                appDescription = Helpers.Truncate(appDescription, 50);
            }

            string contractorTypeFlag = formData.Get("contractorTypeFlag") ?? "";
            contractorTypeFlag = HttpUtility.UrlDecode(contractorTypeFlag);
            if (!string.IsNullOrWhiteSpace(contractorTypeFlag) && contractorTypeFlag.Length > 1)
            {
                errorList.Add("contractorTypeFlag is invalid.  Max length is 1 char.");
            }

            string elecAppFlag = formData.Get("elecAppFlag") ?? "";
            elecAppFlag = HttpUtility.UrlDecode(elecAppFlag);
            if (!string.IsNullOrWhiteSpace(elecAppFlag) && elecAppFlag.Length > 1)
            {
                errorList.Add("elecAppFlag is invalid.  Max length is 1 char.");
            }

            //Done cleaning params

            //Return error, if any
            if (errorList.Count > 0)
            {
                // All messages are joined with ", " under ErrorCode 8888. For example, type "P"
                // with no sessionNumber or applicationType gives "sessionNumber is required.,
                // applicationType is required.".
                return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", string.Join(", ", errorList.ToArray()) });
            }

            // service is dynamic, so these property names are resolved only at run time. Optional
            // fields that were left blank are passed as empty strings.
            service.AT_AT_TYPE = type;
            service.AT_AT_WSESS_HASH = sessionNumber;
            service.AT_AT_LCID = locationID;
            service.AT_AT_TNNB = tenantNumber;
            service.AT_AT_ATYP = applicationType;
            service.AT_AT_ATNM = tenantName;
            service.AT_AT_EVAL = estimatedValue;
            service.AT_AT_PBLD = publicBldgFlag;
            service.AT_AT_ASQF = squareFootage;
            service.AT_AT_APDS = appDescription;
            service.AT_AT_CTYPE = contractorTypeFlag;
            service.AT_AT_ELEAPP = elecAppFlag;

            // The value that Execute returns at run time is sent back as this method's Result.
            return service.Execute(); //Returns Result
        }
    }
}
