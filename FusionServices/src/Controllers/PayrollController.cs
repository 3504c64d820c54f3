using System;
using System.Collections.Generic;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    /// <summary>
    /// Every route in this controller sits under v3/Naviline/Payroll. Each action builds a
    /// FusionService for one backend program, authorizes the caller, checks the form fields and
    /// only then calls Execute.
    /// </summary>
    [RoutePrefix("v3/Naviline/Payroll")]
    public class PayrollController : ApiController
    {

        /// <summary>
        /// One logger is shared by all requests. Global.LogInfo writes each finished request and
        /// its result through it.
        /// </summary>
        private static readonly NLog.Logger classLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// API to manage categories associated with Open Enrollment.  To add, update, remove category.
        /// v3/Naviline/Payroll/OpenEnrollmentCategorySetup
        /// </summary>
        /// <param name="formData">
        ///   action="I"  := Optional Action to perform, I=Insert, C=Change, D=Delete.  Default is I. 
        ///   category="S"  := Optional One letter category code STATUS idendifies table row, 
        ///     defaults to S=Salary Change or default sl permission. SEE PERG CCAT 
        ///   code="S"   := Optional Category code or status flag code.  For Category S, valid codes are A=Annual Pay
        ///     Rate, H=Hourly Rate, 9=Pay on Monthly Basis, P=Per Diem.  For Category P, valid codes are
        ///     L=Leave of Absence, W=Terminated, etc. SEE PERG CATC
        /// </param>
        [HttpPost]
        [Route("OpenEnrollmentCategorySetup")]
        public Result PostOpenEnrollmentCategorySetup([FromBody] FormDataCollection formData)
        {

            // The program name passed here picks which backend routine Execute runs. The fields
            // set later must match what that routine expects.
            dynamic fusionService = new FusionService("PRAPIIECD", Request);
            // Authorization runs before any form field is read, so a caller who is not allowed
            // gets no validation feedback.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Errors are collected rather than returned at the first failure, so one response
            // lists every bad field, joined with ", ".
            var errList = new List<string>();

            // formData.Get returns null for a missing key, so a missing action falls back to "I"
            // before decoding and trimming.
            var AT_AT_ACTN = formData.Get("action") ?? "I";
            AT_AT_ACTN = HttpUtility.UrlDecode(AT_AT_ACTN).Trim();
            // A value of only spaces trims to empty and is treated as missing, so " " becomes "I"
            // rather than an error.
            if (string.IsNullOrWhiteSpace(AT_AT_ACTN))
            {
                AT_AT_ACTN = "I"; // default
            }
            else
            {
                // Upper-casing lets callers send "c" for "C". Only the length is checked here, so
                // any single character reaches the backend.
                AT_AT_ACTN = AT_AT_ACTN.Trim().ToUpper();
                if (AT_AT_ACTN.Length > 1)
                    errList.Add("action is invalid.  Max of 1 char.");
            }


            var AT_AT_EXCCAT = formData.Get("category") ?? "";
            AT_AT_EXCCAT = HttpUtility.UrlDecode(AT_AT_EXCCAT).Trim();
            // Blank is passed on as an empty string, and the backend treats it as no category.
            if (string.IsNullOrWhiteSpace(AT_AT_EXCCAT))
            {
                AT_AT_EXCCAT = ""; // null to fusion
            }
            else
            {
                AT_AT_EXCCAT = AT_AT_EXCCAT.Trim().ToUpper();
                if (AT_AT_EXCCAT.Length > 1)
                    errList.Add("category is invalid.  Max of 1 char.");
            }

            var AT_AT_EXCCOD = formData.Get("code") ?? "";
            AT_AT_EXCCOD = HttpUtility.UrlDecode(AT_AT_EXCCOD).Trim();
            if (string.IsNullOrWhiteSpace(AT_AT_EXCCOD))
            {
                AT_AT_EXCCOD = ""; // null to fusion
            }
            else
            {
                AT_AT_EXCCOD = AT_AT_EXCCOD.Trim().ToUpper();
                if (AT_AT_EXCCOD.Length > 1)
                    errList.Add("code is invalid.  Max of 1 char.");
            }

            // Error code 8888 marks a rejected request. Nothing has been sent to the backend at
            // this point.
            if (errList.Count > 0)
            {
                return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage", "Status" },
                    new[] { "8888", string.Join(", ", errList), "Error" });
            }

            //***** Providing Defaults Values:
            fusionService.AT_AT_ACTN = AT_AT_ACTN;
            // The dynamic field names must match the backend routine's parameter names exactly. A
            // misspelling fails only at run time.
            fusionService.AT_AT_EXCCAT = AT_AT_EXCCAT;
            fusionService.AT_AT_EXCCOD = AT_AT_EXCCOD;

            // Execute's result is logged and returned unchanged, so backend errors reach the
            // caller in the same Result shape.
            dynamic results = fusionService.Execute();
            // Log Request and Return
            Global.LogInfo(classLogger, ControllerContext, results);
            return results;
        }

        /// <summary>
        /// API to manage employee dependents.  To add, update, remove dependents. 
        /// v3/Naviline/Payroll/EmployeeDependents
        /// </summary>
        /// <param name="formData">
        ///  action="I" := Action to perform, I=Inquire, +=Add to, -=Remove from, D=Delete.  Default is I
        ///  oneEmployee="123456789" := Optional field to get/set dependents one employee.  Blanks for all employees.
        ///  oneDependent="123456789" := Optional field to get/set dependents for one relationship.  Blanks for all dependents.
        ///  termYear="18" := Optional field to include employees terminated x years from current date.  Max of 2 digits.
        /// </param>
        [HttpPost]
        [Route("EmployeeDependents")]
        public Result PostEmployeeDependents([FromBody]FormDataCollection formData)
        {

            // This routine takes a one-character action (I, +, -, D). Only the length is checked
            // here.
            dynamic fusionService = new FusionService("PRAPIIEDI", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var errList = new List<string>();

            var AT_AT_ACTN = formData.Get("action") ?? "I";
            AT_AT_ACTN = HttpUtility.UrlDecode(AT_AT_ACTN).Trim();
            if (string.IsNullOrWhiteSpace(AT_AT_ACTN)) {
                AT_AT_ACTN = "I"; // default
            } else {
                AT_AT_ACTN = AT_AT_ACTN.Trim().ToUpper();
                if (AT_AT_ACTN.Length > 1)
                    errList.Add("action is invalid.  Max of 1 char.");
            }

            var AT_AT_K503ONE = formData.Get("oneEmployee") ?? "";
            AT_AT_K503ONE = HttpUtility.UrlDecode(AT_AT_K503ONE).Trim();
            // A blank employee key means all employees.
            if (string.IsNullOrWhiteSpace(AT_AT_K503ONE)) {
                AT_AT_K503ONE = ""; // null to fusion
            } else if (AT_AT_K503ONE.Length > 9 || !Global.IsNumeric(AT_AT_K503ONE)) {
                errList.Add("oneEmployee is invalid.  Max of 9 digits.");
            }

            var AT_AT_D577ONE = formData.Get("oneDependent") ?? "";
            AT_AT_D577ONE = HttpUtility.UrlDecode(AT_AT_D577ONE).Trim();
            // A blank dependent key means all dependents.
            if (string.IsNullOrWhiteSpace(AT_AT_D577ONE)) {
                AT_AT_D577ONE = ""; // null to fusion
            } else if (AT_AT_D577ONE.Length > 9 || !Global.IsNumeric(AT_AT_D577ONE)) { 
                errList.Add("oneDependent is invalid.  Max of 9 digits.");
            }

            var AT_AT_ITYRS = formData.Get("termYear") ?? "";
            AT_AT_ITYRS = HttpUtility.UrlDecode(AT_AT_ITYRS).Trim();
            // termYear is a count of years back, 0 to 99, not a calendar year. Blank passes
            // through as empty.
            if (string.IsNullOrWhiteSpace(AT_AT_ITYRS)) {
                AT_AT_ITYRS = ""; // null to fusion
            } else if (!Global.IsNumeric(AT_AT_ITYRS) || AT_AT_ITYRS.Length > 2) {
                errList.Add("termYear is invalid.  Must be 2 digit year.");
            }

            if (errList.Count > 0)
            {
                return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage", "Status" },
                    new[] { "8888", string.Join(", ", errList), "Error" });
            }

            //***** Providing Defaults Values:
            fusionService.AT_AT_ACTN = AT_AT_ACTN;
            fusionService.AT_AT_K503ONE = AT_AT_K503ONE;
            fusionService.AT_AT_D577ONE = AT_AT_D577ONE;
            fusionService.AT_AT_ITYRS = AT_AT_ITYRS;

            dynamic results = fusionService.Execute();
            // Log Request and Return
            Global.LogInfo(classLogger, ControllerContext, results);
            return results;
        }

        /// <summary>
        /// API to manage employee dependent updates.
        /// dotnet v3/Naviline/Payroll/EmployeeDependentUpdate
        /// </summary>
        /// <param name="formData">
        /// action='I' := A=Add, C=Change, D=Delete, I=Inactivate, required
        /// demographicKey='152796570' := K503 - Employee or Dependent key for demographic record to maintain
        /// dependentKey='464826868' := D577 - Dependent key, blank for employee add
        /// depSSN='' := SSND - SSN of dependent if Social Security needed
        /// depLast='' := LNME - Last name
        /// depFirst='' := FNME - First name
        /// depMiddle='' := INIT - Initial
        /// depBirthDate='' := BDDATE - yyyyMMdd
        /// depAddr='' := ADDR - Address line 1
        /// depAddr2='' := ADR2 - Address line 2
        /// depCity='' := CITY - City
        /// depState='' := ST - 2 char state code
        /// depZip='' := ZIP - Zip Code with the 4 digit extension if needed
        /// depAreaCode='' := ARCD - Phone area code
        /// depPhone='' := PHN - Phone number
        /// depSex='' := SEX - Sex M or F
        /// student='' := STUD - Full-time student indicator, Y/N
        /// relCode='' := REL - 2 char Relationship code
        /// dateOfDeath='' := DODDATE - yyyyMMdd
        /// status='' := DSTS - Future add status, use I for inactive only
        /// spouseFlag='' := SFLG - Spouse flag for Relationship codes A-E only, Y/N
        /// </param>
        /// <returns>
        /// </returns>
        [HttpPost]
        [Route("EmployeeDependentUpdate")]
        public Result PostEmployeeDependentUpdate([FromBody]FormDataCollection formData)
        {

            // Unlike the other endpoints, this one has no default action. The caller must send A,
            // C, D or I.
            dynamic fusionService = new FusionService("PRAPIIEDU", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var errList = new List<string>();

            var AT_AT_ACTN = formData.Get("action") ?? "";
            // The action is upper-cased but not trimmed, so " A" fails the check that follows.
            AT_AT_ACTN = HttpUtility.UrlDecode(AT_AT_ACTN).ToUpper();
            // A=Add, C=Change, D=Delete, I=Inactivate
            if (string.IsNullOrWhiteSpace(AT_AT_ACTN))
            {
                errList.Add("action is required.");
            }
            else if(AT_AT_ACTN != "I" && AT_AT_ACTN != "A" && AT_AT_ACTN != "D" && AT_AT_ACTN != "C")
            {
                errList.Add("action is invalid.  Must be either I, A, D, or C. ");
            }
            //************ end of action check

            var demographicKey = formData.Get("demographicKey");
            // No ?? here, so a missing key gives null. IsNullOrWhiteSpace reports that as
            // required, and the early return keeps null from reaching the backend.
            demographicKey = HttpUtility.UrlDecode(demographicKey);
            if (string.IsNullOrWhiteSpace(demographicKey))
            {
                errList.Add("Demographic Key is required."); 
            }
            else if (demographicKey.Length > 9)
            {
                errList.Add("Demographic Key is invalid.  Max of 9 chars.");
            }

            var AT_AT_D577 = formData.Get("dependentKey") ?? "";
            AT_AT_D577 = HttpUtility.UrlDecode(AT_AT_D577);
            if (string.IsNullOrWhiteSpace(AT_AT_D577) && AT_AT_ACTN != "A")
            {
                errList.Add("Dependent Key is required for C, I and D actions.");
            } else if (AT_AT_D577.Length > 9) {
                errList.Add("Dependent Key is invalid.  Max of 9 chars.");
            }

            var AT_AT_SSND = formData.Get("depSSN") ?? "";
            AT_AT_SSND = HttpUtility.UrlDecode(AT_AT_SSND);
            // The SSN is optional and limited only by length. Its content is not checked as
            // digits.
            if (!string.IsNullOrWhiteSpace(AT_AT_SSND) && AT_AT_SSND.Length > 9)
            {
                errList.Add("depSSN is invalid.  Max of 9 chars.");
            }

            var AT_AT_LNME = formData.Get("depLast");
            AT_AT_LNME = HttpUtility.UrlDecode(AT_AT_LNME);
            if (string.IsNullOrWhiteSpace(AT_AT_LNME))
            {
                errList.Add("depLast is required.");
            }
            // Truncation happens after the required check, so long names are cut silently rather
            // than rejected. The limit is 16 characters for the last name and 11 for the first.
            AT_AT_LNME = Helpers.Truncate(AT_AT_LNME, 16);

            var AT_AT_FNME = formData.Get("depFirst");
            AT_AT_FNME = HttpUtility.UrlDecode(AT_AT_FNME);
            if (string.IsNullOrWhiteSpace(AT_AT_FNME))
            {
                errList.Add("depFirst is required.");
            }
            AT_AT_FNME = Helpers.Truncate(AT_AT_FNME, 11);

            var AT_AT_INIT = formData.Get("depMiddle") ?? "";
            // The middle initial is passed through without a length check.
            AT_AT_INIT = HttpUtility.UrlDecode(AT_AT_INIT);

            var AT_AT_BDDATE = formData.Get("depBirthDate");
            AT_AT_BDDATE = HttpUtility.UrlDecode(AT_AT_BDDATE);
            // The birth date is optional, but if given it must parse as yyyyMMdd, for example
            // "20100315".
            if (!string.IsNullOrWhiteSpace(AT_AT_BDDATE) && !Global.IsValidyyyyMMdd(AT_AT_BDDATE))
            {
                errList.Add("depBirthDate is invalid.  Must be valid date in yyyyMMdd format.");
            }

            var AT_AT_ADDR = formData.Get("depAddr") ?? "";
            AT_AT_ADDR = HttpUtility.UrlDecode(AT_AT_ADDR);
            // The address lines are cut to 25 characters and the city to 20, without an error.
            AT_AT_ADDR = Helpers.Truncate(AT_AT_ADDR, 25);

            var AT_AT_ADR2 = formData.Get("depAddr2") ?? "";
            AT_AT_ADR2 = HttpUtility.UrlDecode(AT_AT_ADR2);
            AT_AT_ADR2 = Helpers.Truncate(AT_AT_ADR2, 25);


            var AT_AT_CITY = formData.Get("depCity") ?? "";
            AT_AT_CITY = HttpUtility.UrlDecode(AT_AT_CITY);
            AT_AT_CITY = Helpers.Truncate(AT_AT_CITY, 20);

            var AT_AT_ST = formData.Get("depState") ?? "";
            AT_AT_ST = HttpUtility.UrlDecode(AT_AT_ST).Trim();
            // The length is tested after trimming, so " TX " is accepted and stored as "TX".
            if (AT_AT_ST.Length > 2)
            {
                errList.Add("depState is invalid.  Must be 2 char state code.");
            }
            AT_AT_ST = AT_AT_ST.Trim().ToUpper();


            var AT_AT_ZIP = formData.Get("depZip") ?? "";
            AT_AT_ZIP = HttpUtility.UrlDecode(AT_AT_ZIP);
            // The ZIP allows 9 characters, which fits a ZIP+4 without the dash, for example
            // "123456789". The dash form is 10 characters and is rejected.
            if (AT_AT_ZIP.Length > 9)
            {
                errList.Add("depZip is invalid.  Max of 9 chars.");
            }


            var AT_AT_ARCD = formData.Get("depAreaCode") ?? "";
            AT_AT_ARCD = HttpUtility.UrlDecode(AT_AT_ARCD);
            // A non-numeric area code returns at once with only this message, bypassing any errors
            // already collected in errList.
            if(!string.IsNullOrEmpty(AT_AT_ARCD))
            {
                if(!Global.IsNumeric(AT_AT_ARCD))
                {
                    return FusionService.ErrorResult("8888", "depAreaCode must be numeric");
                }
                // A longer numeric area code is cut to its first 3 digits, not rejected.
                AT_AT_ARCD = Helpers.Truncate(AT_AT_ARCD, 3);
            }

            var AT_AT_PHN = formData.Get("depPhone") ?? "";
            AT_AT_PHN = HttpUtility.UrlDecode(AT_AT_PHN);
            if (!string.IsNullOrEmpty(AT_AT_PHN))
            {
                if (!Global.IsNumeric(AT_AT_PHN))
                {
                    return FusionService.ErrorResult("8888", "phoneNumber must be numeric");
                }
                // A 10-digit phone is split into area code and number, for example "5551234567"
                // becomes area "555" and phone "1234567". This replaces any depAreaCode sent
                // separately.
                if (AT_AT_PHN.Length == 10)
                {
                    AT_AT_ARCD = AT_AT_PHN.Substring(0, 3);
                    AT_AT_PHN = AT_AT_PHN.Substring(3, 7);
                }
                // Other lengths are cut to 7 digits, so an 8- or 9-digit number loses its tail
                // without an error.
                AT_AT_PHN = Helpers.Truncate(AT_AT_PHN, 7);
            }

            var AT_AT_SEX = formData.Get("depSex") ?? "";
            AT_AT_SEX = HttpUtility.UrlDecode(AT_AT_SEX);
            // Sex is required for A and C, but not for D or I, which only need the keys.
            if (string.IsNullOrWhiteSpace(AT_AT_SEX) && AT_AT_ACTN != "D" && AT_AT_ACTN != "I")
            {
                errList.Add("depSex is required.");
            }
            // Trim and upper-casing run after the check, so "m" is stored as "M". No other value
            // check is made.
            AT_AT_SEX = AT_AT_SEX.Trim().ToUpper();

            var AT_AT_STUD = formData.Get("student") ?? "";
            AT_AT_STUD = HttpUtility.UrlDecode(AT_AT_STUD);
            if (!string.IsNullOrWhiteSpace(AT_AT_STUD))
            {
                AT_AT_STUD = AT_AT_STUD.Trim().ToUpper();
                if ("Y" != AT_AT_STUD && "N" != AT_AT_STUD)
                    errList.Add("student is invalid.  Must be Y/N");
            }

            var AT_AT_REL = formData.Get("relCode") ?? "";
            AT_AT_REL = HttpUtility.UrlDecode(AT_AT_REL).ToUpper();
            // The relationship code is required for every action, including D and I. Its values
            // are not checked here.
            if (string.IsNullOrWhiteSpace(AT_AT_REL))
            {
                errList.Add("relCode is required.");
            }

            var AT_AT_DODDATE = formData.Get("dateOfDeath") ?? "";
            AT_AT_DODDATE = HttpUtility.UrlDecode(AT_AT_DODDATE);
            if (!string.IsNullOrWhiteSpace(AT_AT_DODDATE) && !Global.IsValidyyyyMMdd(AT_AT_DODDATE))
            {
                errList.Add("dateOfDeath is invalid.  Must be valid date in yyyyMMdd format.");
            }

            var AT_AT_DSTS = formData.Get("status") ?? "";
            AT_AT_DSTS = HttpUtility.UrlDecode(AT_AT_DSTS);
            if (!string.IsNullOrWhiteSpace(AT_AT_DSTS))
            {
                AT_AT_DSTS = AT_AT_DSTS.Trim().ToUpper();
                if ("I" != AT_AT_DSTS)
                    errList.Add("status is invalid.  Must be blank or I=Inactive");
            }

            var AT_AT_SFLG = formData.Get("spouseFlag") ?? "";
            AT_AT_SFLG = HttpUtility.UrlDecode(AT_AT_SFLG);
            if (!string.IsNullOrWhiteSpace(AT_AT_SFLG))
            {
                AT_AT_SFLG = AT_AT_SFLG.Trim().ToUpper();
                // spouseFlag is checked as Y/N only. Whether it fits the relationship code is left
                // to the backend.
                if ("Y" != AT_AT_SFLG && "N" != AT_AT_SFLG)
                    errList.Add("spouseFlag is invalid.  Must be Y/N");
            }

            // Errors here come back through ErrorResult rather than BuildResultList, but they use
            // the same 8888 code.
            if (errList.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errList));
            }

            fusionService.AT_AT_ACTN = AT_AT_ACTN;
            // The validated demographicKey is sent as the backend's K503 field.
            fusionService.AT_AT_K503 = demographicKey;
            fusionService.AT_AT_D577 = AT_AT_D577;
            fusionService.AT_AT_SSND = AT_AT_SSND;
            fusionService.AT_AT_LNME = AT_AT_LNME;
            fusionService.AT_AT_FNME = AT_AT_FNME;
            fusionService.AT_AT_INIT = AT_AT_INIT;
            fusionService.AT_AT_BDDATE = AT_AT_BDDATE;
            fusionService.AT_AT_ADDR = AT_AT_ADDR;
            fusionService.AT_AT_ADR2 = AT_AT_ADR2;
            fusionService.AT_AT_CITY = AT_AT_CITY;
            fusionService.AT_AT_ST = AT_AT_ST;
            fusionService.AT_AT_ZIP = AT_AT_ZIP;
            fusionService.AT_AT_ARCD = AT_AT_ARCD;
            fusionService.AT_AT_PHN = AT_AT_PHN;
            fusionService.AT_AT_SEX = AT_AT_SEX;
            fusionService.AT_AT_STUD = AT_AT_STUD;
            fusionService.AT_AT_REL = AT_AT_REL;
            fusionService.AT_AT_DODDATE = AT_AT_DODDATE;
            fusionService.AT_AT_DSTS = AT_AT_DSTS;
            fusionService.AT_AT_SFLG = AT_AT_SFLG;

            dynamic results = fusionService.Execute();
            // Log Request and Return
            Global.LogInfo(classLogger, ControllerContext, results);
            return results;
        }

        /// <summary>
        /// API to manage employee Profile.  To inquire employee profiles. 
        /// dotnet v3/Naviline/Payroll/EmployeeInquiry
        /// </summary>
        /// <param name="formData">
        ///  action="I" := Action to perform, I=Inquire, +=Add to, -=Remove from, D=Delete.  Default is I 
        ///  ssn="123456789" := Optional to get employee records for one SSN
        ///  termYear="18" := Optional field to include employees terminated x years from current date.  Max of 2 digits.
        /// </param>
        [HttpPost]
        [Route("EmployeeInquiry")]
        public Result PostEmployeeInquiry([FromBody]FormDataCollection formData)
        {

            // The inquiry endpoints do no validation. action, ssn and termYear go to the backend
            // as decoded, untrimmed and in any case.
            dynamic fusionService = new FusionService("PRAPIIEI", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var AT_AT_ACTN = formData.Get("action") ?? "I";
            AT_AT_ACTN = HttpUtility.UrlDecode(AT_AT_ACTN);

            var AT_AT_SSNO = formData.Get("ssn") ?? "";
            AT_AT_SSNO = HttpUtility.UrlDecode(AT_AT_SSNO);

            var AT_AT_ITYRS = formData.Get("termYear") ?? "";
            AT_AT_ITYRS = HttpUtility.UrlDecode(AT_AT_ITYRS);

            fusionService.AT_AT_ACTN = AT_AT_ACTN;
            fusionService.AT_AT_SSNO = AT_AT_SSNO;
            fusionService.AT_AT_ITYRS = AT_AT_ITYRS;

            dynamic results = fusionService.Execute();
            // Log Request and Return
            Global.LogInfo(classLogger, ControllerContext, results);
            return results;
        }

        /// <summary>
        /// API to manage employee Profile.  To inquire employee profiles. 
        /// dotnet v3/Naviline/Payroll/ProfileInquiry
        /// </summary>
        /// <param name="formData">
        ///  action="I" := Action to perform, I=Inquire, +=Add to, -=Remove from, D=Delete.  Default is I 
        ///  termYear="18" := Optional field to include employees terminated x years from current date.  Max of 2 digits.
        /// </param>
        [HttpPost]
        [Route("ProfileInquiry")]
        public Result PostProfileInquiry([FromBody]FormDataCollection formData)
        {

            // As with EmployeeInquiry, fields pass through without checks, with action defaulting
            // to "I".
            dynamic fusionService = new FusionService("PRAPIIEP", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var AT_AT_ACTN = formData.Get("action") ?? "I";
            AT_AT_ACTN = HttpUtility.UrlDecode(AT_AT_ACTN);

            var AT_AT_ITYRS = formData.Get("termYear") ?? "";
            AT_AT_ITYRS = HttpUtility.UrlDecode(AT_AT_ITYRS);

            fusionService.AT_AT_ACTN = AT_AT_ACTN;
            fusionService.AT_AT_ITYRS = AT_AT_ITYRS;

            dynamic results = fusionService.Execute();
            // Log Request and Return
            Global.LogInfo(classLogger, ControllerContext, results);
            return results;
        }

        /// <summary>
        /// API to manage employee Open Enrollment.  To add, update, remove enrollment(s). 
        /// v3/Naviline/Payroll/OpenEnrollment
        /// </summary>
        /// <param name="formData">
        ///  action="A" := Action to perform, A=Add row, N=New table, I=Inquire.  Default is A 
        ///  clearFlag="Y" := Optional associated with A action, Y to also clear out Input View File (New table version)
        ///  employeeKey="186114187" := Required field, Req to identify employee (Key)
        ///  categoryCode="=H" := Required field, Category code and value separated by =.  E.g. =H sets compensation
        ///  addlPayCode="=D" := Optional field, Additional Pay Code to be added.  E.g. =D to add deferred comp
        ///  addlPayAmount="5.00" := Optional field, Additional Pay Amount with = as sign prefix.   Required if additional
        ///  addlPayPercent="5.00" := Optional field, Additional Pay Percent with = as sign prefix.   Required if additional pay code, use ** for null.
        ///  abtCode="=B" := Optional field, Additional Benefit code with = as sign prefix.  I.e. =B to add BCBS
        ///  abtAmount="5.00" := Optional field, Additional Pay Amount with = as sign prefix.   Required if additional benefit code
        ///  abtPercent="5.00" := Optional field, Additional Pay Percent with = as sign prefix.   Required if additional benefit code
        ///  dedCode="=HS" := Optional field, Deduction code with = as sign prefix.  I.e. =HS to add health savings
        ///  dedAmount="5.00" := Optional field, Additional Pay Amount with = as sign prefix.   Required if deduction code
        ///  dedPercent="5.00" := Optional field, Additional Pay Percent with = as sign prefix.   Required if deduction code
        ///  benCode="=M" := Optional field, Benefit code with = as sign prefix.  I.e. =M to add MetLife
        ///  benAmount="5.00" := Optional field, Benefit Amount with = as sign prefix.   Required if benefit code
        ///  benPercent="5.00" := Optional field, Benefit Percent with = as sign prefix.   Required if benefit code
        ///  flatGTLICoverage="20000" := Optional field, Life insurance flat coverage amount with = as sign prefix.
        /// </param>
        [HttpPost]
        [Route("OpenEnrollment")]
        public Result PostOpenEnrollment([FromBody]FormDataCollection formData)
        {

            dynamic fusionService = new FusionService("PRAPIIEN", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var errList = new List<string>();

            // Fusion Default A - Add row, N - New table, I - Inquire
            var AT_AT_ACTION = formData.Get("action") ?? "A";
            // This action is not trimmed or upper-cased. Any one-character value passes, not only
            // A, N or I.
            AT_AT_ACTION = HttpUtility.UrlDecode(AT_AT_ACTION);
            if (string.IsNullOrWhiteSpace(AT_AT_ACTION))
            {
                AT_AT_ACTION = "A"; // default
            }
            else if(AT_AT_ACTION.Length > 1)
                errList.Add("action is invalid.  Must be A for Add row. ");

            // Fusion Default blank 
            var AT_AT_CLEARFILE = formData.Get("clearFlag") ?? "";
            AT_AT_CLEARFILE = HttpUtility.UrlDecode(AT_AT_CLEARFILE);
            if (string.IsNullOrWhiteSpace(AT_AT_CLEARFILE))
            {
                AT_AT_CLEARFILE = ""; // default
            }
            else if (AT_AT_CLEARFILE.Length > 1 || "Y" != AT_AT_CLEARFILE)
                errList.Add("clearFlag is invalid.  Must be Y to clear table, Blank otherwise. ");

            // Fusion Required E 123456789
            var AT_AT_EMPKEY = formData.Get("employeeKey");
            AT_AT_EMPKEY = HttpUtility.UrlDecode(AT_AT_EMPKEY);
            if (string.IsNullOrWhiteSpace(AT_AT_EMPKEY))
            {
                errList.Add("Employee Key is required.");
            }
            else if (AT_AT_EMPKEY.Length > 11 || !Global.IsNumeric(AT_AT_EMPKEY)) {
                errList.Add("Employee Key is invalid.  Max of 11 digits. ");
            }

            // Fusion Required =H 
            var AT_AT_CATCODE = formData.Get("categoryCode");
            AT_AT_CATCODE = HttpUtility.UrlDecode(AT_AT_CATCODE);
            if (string.IsNullOrWhiteSpace(AT_AT_CATCODE))
            {
                errList.Add("Category Code is required.");
            }
            else if (AT_AT_CATCODE.Length > 4) {
                errList.Add("Category Code is invalid.  Max of 4 chars. ");
            }

            // Fusion Optional =D 
            var AT_AT_PAYCODE = formData.Get("addlPayCode") ?? "";
            AT_AT_PAYCODE = HttpUtility.UrlDecode(AT_AT_PAYCODE);
            // The pay and benefit codes allow 2 characters; the deduction code allows 3 with its
            // sign prefix, e.g. "=HS".
            if (!string.IsNullOrWhiteSpace(AT_AT_PAYCODE) && AT_AT_PAYCODE.Length > 2) {
                errList.Add("addlPayCode is invalid.  Max of 2 chars. ");
            }

            // Fusion Optional =2000.00 
            var AT_AT_PAYAMT = formData.Get("addlPayAmount") ?? "";
            AT_AT_PAYAMT = HttpUtility.UrlDecode(AT_AT_PAYAMT);
            if (!string.IsNullOrWhiteSpace(AT_AT_PAYAMT))
            {
                // Amount fields must pass IsDecimal2 (two decimals, for example "12.34"), while
                // the percent and coverage fields use the looser IsDecimal. All are capped at 10
                // characters.
                if (AT_AT_PAYAMT.Length > 10 || !Global.IsDecimal2(AT_AT_PAYAMT)) {
                    errList.Add("addlPayAmount is invalid.  Must be dollar amount with 2 decimal.  I.e. 12.34. ");
                }
            }

            // Fusion Optional =5.00 
            var AT_AT_PAYPCT = formData.Get("addlPayPercent") ?? "";
            AT_AT_PAYPCT = HttpUtility.UrlDecode(AT_AT_PAYPCT);
            if (!string.IsNullOrWhiteSpace(AT_AT_PAYPCT))
            {
                if (AT_AT_PAYPCT.Length > 10 || !Global.IsDecimal(AT_AT_PAYPCT)) {
                    errList.Add("addlPayPercent is invalid.  Must be numeric decimal.  I.e. 12.34. ");
                }
            }

            // Fusion Optional =B 
            var AT_AT_ABTCODE = formData.Get("abtCode") ?? "";
            AT_AT_ABTCODE = HttpUtility.UrlDecode(AT_AT_ABTCODE);
            if (!string.IsNullOrWhiteSpace(AT_AT_ABTCODE) && AT_AT_ABTCODE.Length > 2) {
                errList.Add("abtCode is invalid.  Max of 2 chars. ");
            }

            // Fusion Optional =2000.00 
            var AT_AT_ABTAMT = formData.Get("abtAmount") ?? "";
            AT_AT_ABTAMT = HttpUtility.UrlDecode(AT_AT_ABTAMT);
            if (!string.IsNullOrWhiteSpace(AT_AT_ABTAMT))
            {
                if (AT_AT_ABTAMT.Length > 10 || !Global.IsDecimal2(AT_AT_ABTAMT)) {
                    errList.Add("abtAmount is invalid.  Must be dollar amount with 2 decimal.  I.e. 12.34. ");
                }
            }

            // Fusion Optional =5.00 
            var AT_AT_ABTPCT = formData.Get("abtPercent") ?? "";
            AT_AT_ABTPCT = HttpUtility.UrlDecode(AT_AT_ABTPCT);
            if (!string.IsNullOrWhiteSpace(AT_AT_ABTPCT))
            {
                if (AT_AT_ABTPCT.Length > 10 || !Global.IsDecimal(AT_AT_ABTPCT)) {
                    errList.Add("abtPercent is invalid.  Must be numeric decimal.  I.e. 12.34. ");
                }
            }

            // Fusion Optional =LS 
            var AT_AT_DEDCODE = formData.Get("dedCode") ?? "";
            AT_AT_DEDCODE = HttpUtility.UrlDecode(AT_AT_DEDCODE);
            if (!string.IsNullOrWhiteSpace(AT_AT_DEDCODE) && AT_AT_DEDCODE.Length > 3) {
                errList.Add("dedCode is invalid.  Max of 3 chars. ");
            }

            // Fusion Optional =2000.00 
            var AT_AT_DEDAMT = formData.Get("dedAmount") ?? "";
            AT_AT_DEDAMT = HttpUtility.UrlDecode(AT_AT_DEDAMT);
            if (!string.IsNullOrWhiteSpace(AT_AT_DEDAMT))
            {
                if (AT_AT_DEDAMT.Length > 10 || !Global.IsDecimal2(AT_AT_DEDAMT)) {
                    errList.Add("dedAmount is invalid.  Must be dollar amount with 2 decimal.  I.e. 12.34. ");
                }
            }

            // Fusion Optional =5.00 
            var AT_AT_DEDPCT = formData.Get("dedPercent") ?? "";
            AT_AT_DEDPCT = HttpUtility.UrlDecode(AT_AT_DEDPCT);
            if (!string.IsNullOrWhiteSpace(AT_AT_DEDPCT))
            {
                if (AT_AT_DEDPCT.Length > 10 || !Global.IsDecimal(AT_AT_DEDPCT)) {
                    errList.Add("dedPercent is invalid.  Must be numeric decimal.  I.e. 12.34. ");
                }
            }

            // Fusion Optional =M 
            var AT_AT_BENCODE = formData.Get("benCode") ?? "";
            AT_AT_BENCODE = HttpUtility.UrlDecode(AT_AT_BENCODE);
            if (!string.IsNullOrWhiteSpace(AT_AT_BENCODE) && AT_AT_BENCODE.Length > 2) {
                errList.Add("benCode is invalid.  Max of 2 chars. ");
            }

            // Fusion Optional =2000.00 
            var AT_AT_BENAMT = formData.Get("benAmount") ?? "";
            AT_AT_BENAMT = HttpUtility.UrlDecode(AT_AT_BENAMT);
            if (!string.IsNullOrWhiteSpace(AT_AT_BENAMT))
            {
                if (AT_AT_BENAMT.Length > 10 || !Global.IsDecimal2(AT_AT_BENAMT)) {
                    errList.Add("benAmount is invalid.  Must be dollar amount with 2 decimal.  I.e. 12.34. ");
                }
            }

            // Fusion Optional =5.00 
            var AT_AT_BENPCT = formData.Get("benPercent") ?? "";
            AT_AT_BENPCT = HttpUtility.UrlDecode(AT_AT_BENPCT);
            if (!string.IsNullOrWhiteSpace(AT_AT_BENPCT))
            {
                if (AT_AT_BENPCT.Length > 10 || !Global.IsDecimal(AT_AT_BENPCT)) {
                    errList.Add("benPercent is invalid.  Must be decimal.  I.e. 12.34. ");
                }
            }

            // Fusion Optional =20000 
            var AT_AT_FLATCOV = formData.Get("flatGTLICoverage") ?? "";
            AT_AT_FLATCOV = HttpUtility.UrlDecode(AT_AT_FLATCOV);
            if (!string.IsNullOrWhiteSpace(AT_AT_FLATCOV))
            {
                if (AT_AT_FLATCOV.Length > 10 || !Global.IsDecimal(AT_AT_FLATCOV)) {
                    errList.Add("flatGTLICoverage is invalid.  Must be decimal.  I.e. 12.34. ");
                }
            }

            // Every enrollment field is checked before this single return, so the caller sees all
            // problems at once.
            if (errList.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errList));
            }

            //***** Providing Defaults Values:
            fusionService.AT_AT_ACTION = AT_AT_ACTION;
            fusionService.AT_AT_CLEARFILE = AT_AT_CLEARFILE;
            fusionService.AT_AT_EMPKEY = AT_AT_EMPKEY;
            fusionService.AT_AT_CATCODE = AT_AT_CATCODE;
            fusionService.AT_AT_PAYCODE = AT_AT_PAYCODE;
            fusionService.AT_AT_PAYAMT = AT_AT_PAYAMT;
            fusionService.AT_AT_PAYPCT = AT_AT_PAYPCT;
            fusionService.AT_AT_ABTCODE = AT_AT_ABTCODE;
            fusionService.AT_AT_ABTAMT = AT_AT_ABTAMT;
            fusionService.AT_AT_ABTPCT = AT_AT_ABTPCT;
            fusionService.AT_AT_DEDCODE = AT_AT_DEDCODE;
            fusionService.AT_AT_DEDAMT = AT_AT_DEDAMT;
            fusionService.AT_AT_DEDPCT = AT_AT_DEDPCT;
            fusionService.AT_AT_BENCODE = AT_AT_BENCODE;
            fusionService.AT_AT_BENAMT = AT_AT_BENAMT;
            fusionService.AT_AT_BENPCT = AT_AT_BENPCT;
            fusionService.AT_AT_FLATCOV = AT_AT_FLATCOV;

            dynamic results = fusionService.Execute();
            // Log Request and Return
            Global.LogInfo(classLogger, ControllerContext, results);
            return results;
        }

        // Inquiry Methods 


        // GET /v3/naviline/payroll/CategoryCodes
        /// <summary>
        /// API to get payroll categories
        /// </summary>
        /// <returns>
        /// Action="I" := Action to be taken. I for Inquiry. 
        /// fileName="PR266AP" := File name that has parameter for payroll categories.
        /// STATUS="S" := Type
        /// STATUSDESC="Salary Changes" := Type description
        /// CATDISABLEDS="N" := Not used
        /// CATCODE1="A" := From code, valid values are blank, and PERG codes where PCTP=current type. As space or blank is a valid value it is always included, other invalid values are rejected.
        /// CTCODE1DESC="Annual Pay" := From code description
        /// CTCODE2="H" := To code, valid values are blank, and PERG codes where PCTP=current type. As space or blank is a valid value it is always included, other invalid values are rejected. 
        /// CTCODE2DESC="Hourly" := To code description
        /// CATDISABLEDS="N" := Not used.  Should always be N.
        /// CATCODE="R" := From code, valid values are blank, and PERG codes where PCTP=current type. As space or blank is a valid value it is always included, other invalid values are rejected.
        /// CATCODEDESC="Regular Payroll" := From code description
        /// CATCODE="Z" := To code, valid values are blank, and PERG codes where PCTP=current type. As space or blank is a valid value it is always included, other invalid values are rejected.
        /// CTCODEDESC="Non-Payroll Operators Only" := To code description
        /// CATCODE="Z" := To code, valid values are blank, and PERG codes where PCTP=current type. As space or blank is a valid value it is always included, other invalid values are rejected. 
        /// CATCODEDESC="Non-Payroll Operators Only" := To code description
        /// STATUSC="P" := Status flag
        /// STATUSDESCC="Personnel Changes" := Status flag description
        /// CTCODE1="L" := From code, valid values are blank, and PERG codes where PCTP=current type. As space or blank is a valid value it is always included, other invalid values are rejected. 
        /// CTCODE1DESC="Leave of Absence" := From code description
        /// CCODE2="W" := To code, valid values are blank, and PERG codes where PCTP=current type. As space or blank is a valid value it is always included, other invalid values are rejected.
        /// CTCODE2DESC="Terminated" := To code description
        /// </returns>
        [HttpGet]
        [Route("CategoryCodes")]
        public Result GetCategoryCodes()
        {

            // All the code-table GETs call the same query routine. Only INFILE differs, and it
            // selects the table returned.
            dynamic fusionService = new FusionService("HTAPIQRY", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Decoding these constants leaves them unchanged because they contain no encoded
            // characters.
            var ACTION = "I";
            ACTION = HttpUtility.UrlDecode(ACTION);

            // PR266AP holds the open enrollment category codes.
            var INFILE = "PR266AP";
            INFILE = HttpUtility.UrlDecode(INFILE);

            fusionService.ACTION = ACTION;
            fusionService.INFILE = INFILE;

            dynamic results = fusionService.Execute();
            // Log Request and Return
            Global.LogInfo(classLogger, ControllerContext, results);
            return results;
        }


        // GET /v3/naviline/payroll/PostionTitle
        /// <summary>
        /// API to get position title code values.
        /// </summary>
        /// <returns>
        /// Action="I" := Action to be taken. I for Inquiry. 
        /// fileName="PR010AP" := File name that has parameter for position title codes.
        /// POSITION="TR" := Position code
        /// STATUS=" " 
        /// POSTYPE="CU" := Position type description (elaborate code)
        /// EMPGROUP="**"
        /// MULTI1="**" := Category code to override profile values
        /// MULTI2="**" := Category code to override profile values
        /// FICA="N" := Y/* - Overrides regular staff flag. Overrides all other staff settings for FICA M+WH calculations, if set to Y.
        /// REGEPORT="Y" := Y/* - Overrides regular staff flag.  Overrides all other staff settings for Social Security reports only, if set to Y.
        /// SERVICEDT="** := Overrides service date in profile if present.  Please use caution when populating this field as it overrides the calculations performed by the dynamic system assigned tables.
        /// BENGROUP="**"
        /// ENROLLCD=" " := Overrides the current open enrollment category assigned to an employee.  Only the most current enrollement may be found here.
        /// ISSUEEYEAR=" " := Overrides the issue year that the current postion code is to be issued.  Used in compilation of the W-2 Travel New Media file.  It allows issuing W-2’s and W-2 Reprots through the calendar year it was worked instead of the tax year.  Format is CCYY
        /// NECCD=" " := Overrides the setting in the preference file for the identification code to pin off a title code for additional processing required for the W-2 Miscellaneous Compensation entries.
        /// POSDESC="Coach" := Position description
        /// POSTYPEDESC="Professional" := Position type description
        /// Multi1DISABLED="A" := Category status
        /// Multi1DESC="Annual Pay" := Category description
        /// Multi2DISABLED=" " := Category status
        /// Multi2DESC="Not Applicable" := Category description
        /// </returns>
        [HttpGet]
        [Route("PostionTitle")]
        public Result GetPostionTitle()
        {

            dynamic fusionService = new FusionService("HTAPIQRY", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var ACTION = "I";
            ACTION = HttpUtility.UrlDecode(ACTION);

            // PR010AP holds the position title codes.
            var INFILE = "PR010AP";
            INFILE = HttpUtility.UrlDecode(INFILE);

            fusionService.ACTION = ACTION;
            fusionService.INFILE = INFILE;

            dynamic results = fusionService.Execute();
            // Log Request and Return
            Global.LogInfo(classLogger, ControllerContext, results);
            return results;
        }

        // GET /v3/naviline/payroll/AdditionalPay
        /// <summary>
        /// API to get additional pay code values.
        /// </summary>
        /// <returns>
        ///Action="I" := Action to be taken. I for Inquiry. 
        ///fileName="PR030AP" := File name that has parameter for additional pay codes.
        ///LEAVEFLAG="** := No longer requested.
        ///HOLIDFLAG="** := No longer requested.
        ///WORKDAY="" := No longer requested.
        ///DFLT_AMT=".00" := Default amount value to be used in payroll additional pay.
        ///DFLT_PCT="   .00" := Default percent value to be used in payroll additional pay.
        ///PADEFF="" := YYMM format, defines the default effective for establishing the additional pay calculations and audits.
        ///FICA="Y" := Y/N for Overide flag for MWH and Social Security Taxes
        ///TAXBLE=" " := Y/N - Optional flag overrides the regular staff flag.  Compensation described with this code is subject to Federal, State, and Special Tax.
        ///SSECMECD=" " := "VSWNYJK3" - Optional field setting that overrides the pin-off setting number in the general preference file.
        ///ADDLPAYCD="DF" := 2-char code for payroll that is associated with additional pay or deductions.
        ///DESC="Deferred Comp" := 15-char description, sort field.
        ///GTLFLAG=" " := Group Term Life Insurance or Imputed Income. Valid Options: In general, this function is controlled with a 3 in the Category Parameter setting for the Benefits functional area and when benefit codes are associated with addition pay codes, then in the Benefit Parameter file, you would establish a parameter setting of VRFPER and enter:
        ///LIKEFROM1="I" := I/L/C/B/G/F/N/P/V/X/D/A/M/R/W/O/* - Valid options on where to apply like for from dollar input field.  The test field “from like” has these valid values: D - Deductions, A - Additional Pays, E - Employer Paid Benefits, B - Benefits/COBRA, C - Cash Account, F - Classed Disbursements, G - Gross Pay Account, H - Other Post Employment Benefits, I - insurance carrier contributions, J - Dental Insurance, K - Special Tax, L - 4411 when the value in the LIKEFROM2 field is blank, and L through 9 if the LIKEFROM2 field contains a valid code, M- Project, N- Funded Position, O - Object Code, P - State Tax Unemployment Insurance, Q - State Tax, R - Retirement Contributions & Credits, S - Salary Spread, T - Salary Redistribution, U - Classed Unemployment, V - Vacation & Sick Accruals, W - Workmen’s Compensatio,  X - Medicare Tax, y - 401-K Employee Contributions
        ///LIKEFROM2="N" := L through 9 - Valid options on where to apply like for from dollar input field if the test field LIKEFROM1 equals L.  Valid responses are: L through 9; otherwise blank.  Null and the asterisk are valid with L.
        ///LIKETO1="A" := Format CCCC - In the PR011APS file, all valid type codes (from the PR010N file) are loaded.  From the PR030AP file, the to like upper code value allows you the ability to generate and create transactions where additional pay codes you want included and pinoff in when the additional pay code and available the profile are totaled.  Null and the asterisk are also valid responses.  Maximum of 4 codes.
        ///LIKETO2="N" := 2 character field - When from upper equals X (4414 from like) and the additional profile available code is used, L through 9 represents the additional code type with the similar setting format for the like to upper function.  Null and the asterisk are valid values.
        ///BOTHSLIKE="N" := Y/N/N - Like Both Sides (C=N)
        ///RAGRPVW="DA" := 2 character optional setting for RAR Additional pay view to identify required union pay.
        ///STATUS="" := No longer requested.
        ///STATUSDESC="" := No longer requested.
        ///AC="" := Account number to automatically defult from for this Additional Pay Code
        ///BPS="" := Position code to automatically default from for this Additional Pay Code
        ///GROUP="PR" := Deferred Comp
        ///LIKEFROM1DESC="Deductions" := Description from code 1
        ///LIKEFROM2DESC="Not Applicable" := Description from code 2
        ///LIKETO1DESC="Gross Pay Account" := Description to code 1
        ///LIKETO2DESC="Not Applicable" := Description to code 2
        /// </returns>
        [HttpGet]
        [Route("AdditionalPay")]
        public Result GetAdditionalPay()
        {

            dynamic fusionService = new FusionService("HTAPIQRY", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var ACTION = "I";
            ACTION = HttpUtility.UrlDecode(ACTION);

            // PR030AP holds the additional pay codes.
            var INFILE = "PR030AP";
            INFILE = HttpUtility.UrlDecode(INFILE);

            fusionService.ACTION = ACTION;
            fusionService.INFILE = INFILE;

            dynamic results = fusionService.Execute();
            // Log Request and Return
            Global.LogInfo(classLogger, ControllerContext, results);
            return results;
        }

        // GET /v3/naviline/payroll/Deductions
        /// <summary>
        /// API to get all deductions codes.
        /// </summary>
        /// <returns>
        /// deductionCode="DC" := Deduction code \ Deduction code DESCending
        /// amount=".00" := Default amount value to be used in payroll deduction.
        /// percent="   .00" := Default percent value to be used in payroll deduction.
        /// codeNeg=" " := N/I - Payroll indicator which identifies the posting of Net Only.  Valid responses are N - No Negatives; when zero is calculated, that a maximum negative of negative amount has been picked up in the net pay calculations.  Valid responses are N - No Negatives; default negative codes to the table value when blank, or I - Input Negatives, the system will accept the total of negative dollars entered from additional and/or deductions.  Null if not used.
        /// netOnly="N" := P/N - N=Calc Gross-Deduction=Net, P=Prior ck Net-Ded=Gross
        /// taxable=" " := Y/N - Optional flag overrides the regular staff flag.  Compensation described with this code is subject to Federal, State, and Special Tax.
        /// tax1="N" := 1 - Optional flag overrides the regular staff flag for the first special tax action code type (State) should be subtracted from this pay.
        /// tax8="Y" := 8 - Optional flag overrides the regular staff flag for the first special tax action code type (Special) should be subtracted from this pay.
        /// mwh=" " := Y/N/* - Optional flag overrides the regular staff flag.  Compensation described with this code is subject to Social Security (FICA) and Medicare (MED) staff settings.  Also should include Imputed Income.
        /// fica="Y" := Y/N - Optional flag overrides the regular staff flag.
        /// ded123=" " := Y/N - Optional override flag to the setting (in the preference file) for the three deduction codes that permits the user to set specific dollars to be deducted under these deduction codes.  (There are three locations of which three setting are valid, A present, B per hour, or C tax deferred amount.)
        /// deferTax=" " := 0/1/2/3 - Optional override flag to the setting (in the preference file) for the three deduction codes that permits the user to set specific dollars to be avoided from a special tax type (City, State, School District, or Special).  When an input field is entered, set SPACE, 0, 1, 2, and 3 to the related setting in the preference file.  This allows the user to be able to have this optional input.
        /// fsaFlag=" " := statutory exempt and HSA (Health Savings Account) preference settings
        /// codeStatutory="XX" := Optional override to the dollar absolute cap for deductions.  If codeStatutory contains the value of XX, recalculate the number of checks to be subtracted against the maximum.  If there are zero (0) checks in the pay period of earnings within the parameters of the codeStatutory, the amount of this cap shall be diminished in proportion.
        /// defAmount=".00" := 9,999,999.99 - Optional field that defaults a dollar amount on a transaction to the users.
        /// defPercent="   .00" := 999.99 - Optional field that defaults a percentage amount on a transaction to the user.
        /// defEffective="000000" := YYMM - YYMM FORMAT. Valid options. Set to defEffective if blank to not allow default.  If the field is blank, do nothing to the defEffective value and get the user effective date prior to editing it.  If there is a value present, default the effective date that may appear on the batch transaction for each of the individual fields.
        /// deductionCodeDisa="N" := Not Used.
        /// deductionCodeDesc="Other" := 15-char description, sort field.  Deduction Code Description.
        /// netOnlyDisa="N" := Not Used.
        /// </returns>
        [HttpGet]
        [Route("Deductions")]
        public Result GetDeductions()
        {

            dynamic fusionService = new FusionService("HTAPIQRY", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var ACTION = "I";
            ACTION = HttpUtility.UrlDecode(ACTION);

            // PR110AP holds the deduction codes.
            var INFILE = "PR110AP";
            INFILE = HttpUtility.UrlDecode(INFILE);

            fusionService.ACTION = ACTION;
            fusionService.INFILE = INFILE;

            dynamic results = fusionService.Execute();
            // Log Request and Return
            Global.LogInfo(classLogger, ControllerContext, results);
            return results;
        }

        // GET /v3/naviline/payroll/Adjustment
        /// <summary>
        /// API to get daily adjustment codes.
        /// </summary>
        /// <returns>
        /// fileName="PR160AP" := Record the adjustment. 
        /// adjustmentCode="AA" := Adjustment code \ Adjustment code DESCending
        /// amount=".00" := Default amount value to be used in daily adjustments.
        /// hours="   .00" := Default hours value to be used in daily adjustments.
        /// adjType="A" := L/A - Type of adjustment.  L=Leave, A=Add/Deduct
        /// paid="N01234" := Not Used.
        /// hourly="N01234" := Not Used.
        /// defActiveProcess="00" := Not Used.
        /// deductionCode=" " := Deduction code.
        /// defaultNote="" := Values are blank, N (not applicable).  When L is selected in the type field.  This indicator limits future dated entries of absence without hours from being duplicated in the leave history file before the accrual for the responding unit time has been calculated.  When A is selected, this indicator limits the number of repeats allowed between active processes.
        /// defLeavePosition=" " := Not used.
        /// offAccounting=" " := Not used.
        /// disabled="N" := Disable the code being picked.
        /// disabledDesc="N" := Y/N - Disabled code will not be picked and overridable if Y.
        /// defaultDesc="This person was enrolled from an on line universal system." := Default default note.  This default value is allowed only if the user is in a mode where record level default is allowed.
        /// </returns>
        [HttpGet]
        [Route("Adjustment")]
        public Result GetAdjustment()
        {

            dynamic fusionService = new FusionService("HTAPIQRY", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var ACTION = "I";
            ACTION = HttpUtility.UrlDecode(ACTION);

            // PR160AP holds the adjustment codes.
            var INFILE = "PR160AP";
            INFILE = HttpUtility.UrlDecode(INFILE);

            fusionService.ACTION = ACTION;
            fusionService.INFILE = INFILE;

            dynamic results = fusionService.Execute();
            // Log Request and Return
            Global.LogInfo(classLogger, ControllerContext, results);
            return results;
        }

        // GET /v3/naviline/payroll/Benefits
        /// <summary>
        /// API to get benefits codes.
        /// </summary>
        /// <returns>
        /// benCode="BC" := Benefit code
        /// amount=".00" := Default amount value to be used in benefit calculation.
        /// percent="   .00" := Default percent value to be used in benefit calculation.
        /// fsaDed=" " := M/C/A/V/L/D - Medical, Child Care, Adult Dependant Care, Vision, Legal, Dental
        /// hsaDed=" " := H - Health Savings Account (IRS code 125)
        /// eic="N" := Earned Income Credit flag.  Federal only.
        /// tax1=" " := Y/N - State tax - basic tax requirement for deduction type based on staff setting.
        /// tax8="Y" := Y/N - Special tax - basic tax requirement for deduction type based on staff setting.
        /// codeStatutory="XX" := Optional override to the dollar absolute cap for benefits.  If codeStatutory contains the value of XX, recalculate the number of checks to be subtracted against the maximum.  If there are zero (0) checks in the pay period of earnings within the parameters of the codeStatutory, the amount of this cap shall be reduced in proportion.  Status and employee sex permitting.
        /// defAmount=".00" := 9,999,999.99 - Optional field that defaults a dollar amount on a transaction to the users.
        /// defPercent="00.00" := 99.99 - Optional field that defaults a percentage amount on a transaction to the user.
        /// defEffective="000000" := YYMM - YYMM FORMAT. Valid options. Set to defEffective if blank to not allow default.  If the field is blank, do nothing to the defEffective value and get the user effective date prior to editing it.  If there is a value present, default the effective date that may appear on the batch transaction for each of the individual fields.
        /// descriptionDesc="Health Savings Account" := 15-char description, sort field.
        /// </returns>
        [HttpGet]
        [Route("Benefits")]
        public Result GetBenefits()
        {

            dynamic fusionService = new FusionService("HTAPIQRY", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var ACTION = "I";
            ACTION = HttpUtility.UrlDecode(ACTION);

            // PR180AP holds the benefit codes.
            var INFILE = "PR180AP";
            INFILE = HttpUtility.UrlDecode(INFILE);

            fusionService.ACTION = ACTION;
            fusionService.INFILE = INFILE;

            dynamic results = fusionService.Execute();
            // Log Request and Return
            Global.LogInfo(classLogger, ControllerContext, results);
            return results;
        }
        // GET /v3/naviline/payroll/MaritalStatus
        /// <summary>
        /// API to get employee marital status.
        /// </summary>
        /// <returns>
        /// maritalStatus="C" := Marital Status
        /// TYPEDISABLED="N" := Not used
        /// maritalStatusDesc="Civil Union" := Marital Status description
        /// </returns>
        [HttpGet]
        [Route("MaritalStatus")]
        public Result GetMaritalStatus()
        {

            dynamic fusionService = new FusionService("HTAPIQRY", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var ACTION = "I";
            ACTION = HttpUtility.UrlDecode(ACTION);

            // PR305AP holds the marital status codes.
            var INFILE = "PR305AP";
            INFILE = HttpUtility.UrlDecode(INFILE);

            fusionService.ACTION = ACTION;
            fusionService.INFILE = INFILE;

            dynamic results = fusionService.Execute();
            // Log Request and Return
            Global.LogInfo(classLogger, ControllerContext, results);
            return results;
        }

        // GET /v3/naviline/payroll/Relationship
        /// <summary>
        /// API to get Relationship codes.
        /// </summary>
        /// <returns>
        /// Action="I" := Action to be taken. I for Inquiry, R for Right List, L for left wrapped to right and A for Left List. 
        /// fileName="PR310AP" := File name that has parameter for relationship codes.
        /// TYPE="P" := Type
        /// TYPEDISABLED="N" := Not used
        /// TYPEDESC="General" := Type description
        /// CTCODE="DP" := Relationship code
        /// CTCODEDISABLED="N" := Not used
        /// CTCODEDESCRIPTION="Domestic Partner - Female Partner" := Code description
        /// </returns>
        [HttpGet]
        [Route("Relationship")]
        public Result GetRelationship()
        {

            dynamic fusionService = new FusionService("HTAPIQRY", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var ACTION = "I";
            ACTION = HttpUtility.UrlDecode(ACTION);

            // PR310AP holds the relationship codes.
            var INFILE = "PR310AP";
            INFILE = HttpUtility.UrlDecode(INFILE);

            fusionService.ACTION = ACTION;
            fusionService.INFILE = INFILE;

            dynamic results = fusionService.Execute();
            // Log Request and Return
            Global.LogInfo(classLogger, ControllerContext, results);
            return results;
        }

        // GET /v3/naviline/payroll/Department
        /// <summary>
        /// API to get Department codes.
        /// </summary>
        /// <returns>
        /// Action="I" := Action to be taken. I for Inquiry, R for Right List, L for left wrapped to right and A for Left List. 
        /// fileName="PR355AP" := File name that has parameter for department code.
        /// DEPT="E" := Department code
        /// code-disa="N" := Not used
        /// DESCRIPTION="Athletic/Recreation/Facilities" := Department code description
        /// </returns>
        [HttpGet]
        [Route("Department")]
        public Result GetDepartment()
        {

            dynamic fusionService = new FusionService("HTAPIQRY", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var ACTION = "I";
            ACTION = HttpUtility.UrlDecode(ACTION);

            // PR355AP holds the department codes.
            var INFILE = "PR355AP";
            INFILE = HttpUtility.UrlDecode(INFILE);

            fusionService.ACTION = ACTION;
            fusionService.INFILE = INFILE;

            dynamic results = fusionService.Execute();
            // Log Request and Return
            Global.LogInfo(classLogger, ControllerContext, results);
            return results;
        }

        /// <summary>
        /// API to post labor transactions nad to correct labor transactions. 
        /// v3/Naviline/Payroll/LaborTransactions
        /// </summary>
        /// <param name="formData">
        ///  wrkReqNum="123456789" := Work Request Number
        ///  jobOrderNum="4" := Job order number
        /// </param>
        [HttpPost]
        [Route("LaborTransactions")]
        public Result PostLaborTransactions([FromBody]FormDataCollection formData)
        {

            // The labor routine takes lower-case field names (i_wrkreq, i_jobnbr) rather than the
            // AT_AT_ form.
            dynamic fusionService = new FusionService("PRFS001", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var errList = new List<string>();

            var wrkReqNum = formData.Get("wrkReqNum") ?? "";
            wrkReqNum = HttpUtility.UrlDecode(wrkReqNum).Trim();
            if (string.IsNullOrWhiteSpace(wrkReqNum)) {
                wrkReqNum = ""; // null to fusion
            } else if (wrkReqNum.Length > 9) {
                errList.Add("wrkReqNum is invalid.  Max of 9 characters.");
            }

            var jobOrderNum = formData.Get("jobOrderNum") ?? "";
            jobOrderNum = HttpUtility.UrlDecode(jobOrderNum).Trim();
            if (string.IsNullOrWhiteSpace(jobOrderNum)) {
                jobOrderNum = ""; // null to fusion
            } else if (jobOrderNum.Length > 3 || !Global.IsNumeric(jobOrderNum)) {
                errList.Add("jobOrderNum is invalid.  Max of 3 digits.");
            }

            if (errList.Count > 0)
            {
                return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage", "Status" },
                    new[] { "8888", string.Join(", ", errList), "Error" });
            }

            //***** Providing Defaults Values:
            fusionService.i_wrkreq = wrkReqNum;
            fusionService.i_jobnbr = jobOrderNum;

            dynamic results = fusionService.Execute();
            // Log Request and Return
            Global.LogInfo(classLogger, ControllerContext, results);
            return results;
        }

        /// <summary>
        /// API to sync employee information and demographic information.
        /// v3/Naviline/Payroll/EmployeeInfoSync
        /// </summary>
        /// <param name="formData">
        /// lastRec='0' := Last record has synced to lenses
        /// </param>
        [HttpPost]
        [Route("EmployeeInfoSync")]
        public Result PostEmployeeInfoSync([FromBody]FormDataCollection formData)
        {

            dynamic fusionService = new FusionService("PRAPI5003", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            var errList = new List<string>();

            var LastRec = formData.Get("lastRec") ?? "";
            LastRec = HttpUtility.UrlDecode(LastRec);
            // lastRec is required. "0" is a valid value and passes the numeric check.
            if (string.IsNullOrWhiteSpace(LastRec)) {
                errList.Add("lastRec is required");
            }
            else {
                if (!Global.IsNumeric(LastRec) || LastRec.Length > 9) {
                    errList.Add("lastRec is invalid.  Must be numeric.  Max 9 digits.");
                }
                // Helpers.FillZero is given a width of 9. It runs even after a failed check, but
                // the error return below keeps that value from being sent.
                LastRec = Helpers.FillZero(LastRec, 9);
            }

            if (errList.Count > 0)
            {
                return FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage", "Status" },
                    new[] { "8888", string.Join(", ", errList), "Error" });
            }

            //***** Providing Defaults Values:
            fusionService.LastRec = LastRec;

            dynamic results = fusionService.Execute();
            // Log Request and Return
            Global.LogInfo(classLogger, ControllerContext, results);
            return results;
        }


    }
}
