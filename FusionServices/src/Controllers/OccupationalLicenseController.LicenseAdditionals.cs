/*
 * Three GET endpoints take a license year, number and class from the route and check each one. The
 * checks gather every problem into one list. If any are found, they return a single "8888" error
 * result and never run the backend. Otherwise they pad the year to two digits and the number to
 * eight and set them with the class on a dynamic FusionService. They then execute it, log the
 * result and return it. The first two endpoints share one program name and differ only in
 * RNW_TYPE; the third uses another program.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using IBM.Data.DB2.iSeries;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {
        /// <summary>
        /// All three actions repeat this validation block line for line, so a rule change must be
        /// made in each of them.
        /// </summary>
        [HttpGet]
        [Route("LicenseAdditionals/{licenseYear}/{licenseNumber}/{licenseClass}")]
        public Result GetLicenseAdditionals(string licenseYear, string licenseNumber, string licenseClass)
        {
            // The service is built from the incoming Request before authorization runs, and its
            // values are only set after validation passes.
            dynamic fs = new FusionService("K6APII08A", Request);

            // This passes the MethodBase of the running action, so renaming the method changes
            // what Authorize receives.
            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
            var errorList = new List<string>();

            //License Year
            var licYer = licenseYear.Trim();
            // The year is trimmed before it is decoded, while the class is decoded first and then
            // trimmed.
            licYer = System.Web.HttpUtility.UrlDecode(licYer);
            if (string.IsNullOrWhiteSpace(licYer))
            {
                errorList.Add("licenseYear is required.");
            }
            else
            {
                //Convert from 4 digit year to 2 digit year.
                if (licYer.Length == 4) licYer = licYer.Substring(licYer.Length - 2, 2);
                // Only a four-character year is cut to its last two characters: "2024" becomes
                // "24", but "024" stays three long and is rejected. A one-digit "5" passes the
                // check and is then passed to FillZero with width 2.
                if (!Global.IsNumeric(licYer) || licYer.Length > 2) errorList.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                // FillZero also runs on a year that was just flagged invalid, but the error list
                // still stops execution.
                licYer = Helpers.FillZero(licYer, 2);
            }

            //License Number
            var licNo = licenseNumber;
            licNo = System.Web.HttpUtility.UrlDecode(licNo);
            // Unlike the year and the class, the number is not trimmed, so surrounding spaces go
            // into IsNumeric unchanged.
            if (string.IsNullOrWhiteSpace(licNo))
            {
                errorList.Add("licenseNumber is required.");
            }
            else
            {
                // A value of up to 8 characters is accepted here, and FillZero is then called with
                // width 8.
                if (!Global.IsNumeric(licNo) || licNo.Length > 8) errorList.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                licNo = Helpers.FillZero(licNo, 8);
            }

            //License Class
            var licClass = licenseClass;
            licClass = System.Web.HttpUtility.UrlDecode(licClass).Trim();
            // The class has no numeric check and no padding; it is sent as trimmed text of 1 to 7
            // characters.
            if (string.IsNullOrWhiteSpace(licClass))
            {
                errorList.Add("licenseClass is required.");
            }
            else if (licClass.Length > 7) errorList.Add("licenseClass is invalid.  Max length is 7 char.");

            // Errors from all three fields are reported together. For example, an empty year and a
            // 9-digit number give "licenseYear is required., licenseNumber is invalid. ..." under
            // code "8888".
            if (errorList.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errorList.ToArray()));
            }

            //application start
            fs.LICYER = licYer;
            // fs is dynamic, so these member names are resolved only at runtime and a misspelling
            // is not caught by the compiler.
            fs.LICNO = licNo;
            fs.CLASS = licClass;

            // The Execute result is logged with the controller context and then returned unchanged
            // as the response.
            var application = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, application);

            return application;
        }

        /// <summary>
        /// This action uses the same program and validation as GetLicenseAdditionals; the only
        /// difference is the RNW_TYPE value set before execution.
        /// </summary>
        [HttpGet]
        [Route("LicenseAdditionalsAll/{licenseYear}/{licenseNumber}/{licenseClass}")]
        public Result GetLicenseAdditionalsAll(string licenseYear, string licenseNumber, string licenseClass)
        {
            dynamic fs = new FusionService("K6APII08A", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
            var errorList = new List<string>();

            //License Year
            var licYer = licenseYear.Trim();
            licYer = System.Web.HttpUtility.UrlDecode(licYer);
            if (string.IsNullOrWhiteSpace(licYer))
            {
                errorList.Add("licenseYear is required.");
            }
            else
            {
                //Convert from 4 digit year to 2 digit year.
                if (licYer.Length == 4) licYer = licYer.Substring(licYer.Length - 2, 2);
                if (!Global.IsNumeric(licYer) || licYer.Length > 2) errorList.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                licYer = Helpers.FillZero(licYer, 2);
            }

            //License Number
            var licNo = licenseNumber;
            licNo = System.Web.HttpUtility.UrlDecode(licNo);
            if (string.IsNullOrWhiteSpace(licNo))
            {
                errorList.Add("licenseNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(licNo) || licNo.Length > 8) errorList.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                licNo = Helpers.FillZero(licNo, 8);
            }

            //License Class
            var licClass = licenseClass;
            licClass = System.Web.HttpUtility.UrlDecode(licClass).Trim();
            if (string.IsNullOrWhiteSpace(licClass))
            {
                errorList.Add("licenseClass is required.");
            }
            else if (licClass.Length > 7) errorList.Add("licenseClass is invalid.  Max length is 7 char.");

            if (errorList.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errorList.ToArray()));
            }

            //application start
            fs.LICYER = licYer;
            fs.LICNO = licNo;
            fs.CLASS = licClass;
            // This is the only input that separates this action from GetLicenseAdditionals.
            fs.RNW_TYPE = "Y";

            var application = fs.Execute();

            Global.LogInfo(classLogger, ControllerContext, application);

            return application;
        }

        /// <summary>
        /// This action validates exactly like the two above but runs the "OLAPII17" program and
        /// sets no RNW_TYPE.
        /// </summary>
        [HttpGet]
        [Route("LicenseAddlCharge/{licenseYear}/{licenseNumber}/{licenseClass}")]
        public Result GetLicenseAddlCharge(string licenseYear, string licenseNumber, string licenseClass)
        {
            dynamic fs = new FusionService("OLAPII17", Request);

            FusionService.Authorize(Request, System.Reflection.MethodBase.GetCurrentMethod());
            var errorList = new List<string>();

            //License Year
            var licYer = licenseYear.Trim();
            licYer = System.Web.HttpUtility.UrlDecode(licYer);
            if (string.IsNullOrWhiteSpace(licYer))
            {
                errorList.Add("licenseYear is required.");
            }
            else
            {
                //Convert from 4 digit year to 2 digit year.
                if (licYer.Length == 4) licYer = licYer.Substring(licYer.Length - 2, 2);
                if (!Global.IsNumeric(licYer) || licYer.Length > 2) errorList.Add("licenseYear is invalid.  Must be numeric.  Max length is 2 digits.");
                licYer = Helpers.FillZero(licYer, 2);
            }

            //License Number
            var licNo = licenseNumber;
            licNo = System.Web.HttpUtility.UrlDecode(licNo);
            if (string.IsNullOrWhiteSpace(licNo))
            {
                errorList.Add("licenseNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(licNo) || licNo.Length > 8) errorList.Add("licenseNumber is invalid.  Must be numeric.  Max length is 8 digits.");
                licNo = Helpers.FillZero(licNo, 8);
            }

            //License Class
            var licClass = licenseClass;
            licClass = System.Web.HttpUtility.UrlDecode(licClass).Trim();
            if (string.IsNullOrWhiteSpace(licClass))
            {
                errorList.Add("licenseClass is required.");
            }
            else if (licClass.Length > 7) errorList.Add("licenseClass is invalid.  Max length is 7 char.");

            if (errorList.Count > 0)
            {
                // The same "8888" code and comma-joined message format are used here as in the
                // other two actions.
                return FusionService.ErrorResult("8888", string.Join(", ", errorList.ToArray()));
            }

            //application start
            fs.LICYER = licYer;
            fs.LICNO = licNo;
            fs.CLASS = licClass;

            var application = fs.Execute();

            // classLogger is declared in another part of this partial class and is shared by all
            // three actions.
            Global.LogInfo(classLogger, ControllerContext, application);

            return application;
        }
    }
}
