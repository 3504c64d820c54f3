/*
 * Three HTTP actions each run a named mainframe program through a dynamic FusionService: build the
 * service from the program name and the request, call FusionService.Authorize with the request and
 * the current method, copy URL-decoded inputs onto the service's fields, then call Execute. Each
 * action logs the returned table through Global.LogInfo before returning it. The body-based action
 * copies twelve form fields, while the two GET actions take their values from the route.
 */
using System;
using System.Web;
using System.Web.Http;
using System.Collections.Generic;
using NLog;
using System.Reflection;
using System.Data.OleDb;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net.Http.Formatting;
using System.Security.Cryptography;

namespace FusionServices.Controllers
{
    public partial class EmployeeSelfServiceController : ApiController
    {

        #region PRKI016 - Check Summary Service

        #region AccrualInfo - Retrieve Accrual Information
        /// <summary>
        /// This action method retrieves Check information from the mainframe system.
        /// </summary>
        /// <returns>
        /// Check Information Object
        /// </returns>
        [HttpPost]
        [Route("AccrualInfo")]
        public Result PostCheckAccrualInfo(PostESSCallFormBody formBody)
        {
            // Because the service is dynamic, its field names are resolved only at run time, so a
            // misspelled field compiles without error.
            dynamic PRKI016 = new FusionService("PRKI016", Request);
            // GetCurrentMethod passes this action's MethodInfo, so Authorize receives the method
            // actually being invoked rather than a name string.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            // UrlDecode turns escapes back into characters, so "A%20B" and "A+B" both become "A
            // B".
            PRKI016.AT_AT_IUSR = HttpUtility.UrlDecode(formBody.UserNumber);
            PRKI016.AT_AT_SSN = HttpUtility.UrlDecode(formBody.UserSocial);
            PRKI016.AT_AT_IPIN = HttpUtility.UrlDecode(formBody.UserPIN);
            PRKI016.AT_AT_ROWS = HttpUtility.UrlDecode(formBody.Rows);
            PRKI016.PAGEN = HttpUtility.UrlDecode(formBody.PageNumber);
            // The check date reaches the program as four separate fields (century, year, month,
            // day), copied from the form without being combined or validated here.
            PRKI016.AT_AT_CHKC = HttpUtility.UrlDecode(formBody.CheckCentury);
            PRKI016.AT_AT_CHKY = HttpUtility.UrlDecode(formBody.CheckYear);
            PRKI016.AT_AT_CHKM = HttpUtility.UrlDecode(formBody.CheckMonth);
            PRKI016.AT_AT_CHKD = HttpUtility.UrlDecode(formBody.CheckDay);
            PRKI016.AT_AT_PPN = HttpUtility.UrlDecode(formBody.PPN);
            PRKI016.AT_AT_CHKN = HttpUtility.UrlDecode(formBody.CheckNumber);
            PRKI016.AT_AT_DTTM = HttpUtility.UrlDecode(formBody.CheckDateTime);

            // Execute runs only after every input field is assigned, and its result is both logged
            // and returned as the response.
            var outputTable = PRKI016.Execute();

            Global.LogInfo(classLogger, ControllerContext, outputTable);
            return outputTable;
        }
        #endregion

        #endregion

        #region Individual W2

        #region PRKIW21 - ESS_W2YearList_DataAccess - W2 Call - RETRIEVE YEARS

        #region GetW2YearList - Retrieve W2 Info for Year List
        /// <summary>
        /// This action method retrieves the list of W2 years from the mainframe system.
        /// </summary>
        /// <returns>
        /// W2 Year List Object
        /// </returns>
        [HttpGet]
        [Route("W2YearList/{employeeID}")]
        public Result GetW2YearList(String employeeID)
        {
            // This action takes a single route value, the employee identifier, and assigns only
            // that field.
            dynamic PRKIW21 = new FusionService("PRKIW21", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            PRKIW21.AT_AT_EMPNBR = HttpUtility.UrlDecode(employeeID);
            var outputTable = PRKIW21.Execute();

            Global.LogInfo(classLogger, ControllerContext, outputTable);
            return outputTable;
        }
        #endregion

        #endregion

        #region PRKIW2DSP - W2 Call - RETRIEVE DETAILS

        #region GetW2InformationDetails - Retrieve W2 Details for a Year
        /// <summary>
        /// This action method retrieves W2 details for a year from the mainframe system.
        /// </summary>
        /// <returns>
        /// W2 Details Object
        /// </returns>
        [HttpGet]
        [Route("W2InformationDetails/{employeeNumber}/{year}")]
        public Result GetW2InformationDetails(String employeeNumber, String year)
        {
            // The employee number and year both come from the route, so the URL must include both
            // segments to match this action.
            dynamic PRKIW2DSP = new FusionService("PRKIW2DSP", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            PRKIW2DSP.AT_AT_EMPNBR = HttpUtility.UrlDecode(employeeNumber);
            PRKIW2DSP.AT_AT_YEAR = HttpUtility.UrlDecode(year);
            // The year is passed through as a decoded string, with no numeric parsing or range
            // check here.
            var outputTable = PRKIW2DSP.Execute();

            Global.LogInfo(classLogger, ControllerContext, outputTable);
            return outputTable;
        }
        #endregion

        #endregion

        #endregion
    }
}
