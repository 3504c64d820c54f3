using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;

using NLog;

namespace FusionServices.Controllers
{
    [RoutePrefix( "v{id:int}/Naviline/Permit/Application/Contractor" )]
    public class ContractorController : ApiController
    {

        private static readonly NLog.Logger classLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        ///     Search contractors by contractor name return Result
        /// </summary>
        [HttpPost]
        [Route( "Search/ByContractorName" )]
        public Result PostSearchByContractorName( [FromBody] FormDataCollection formData )
        {
            // The service is bound to a named host program. Authorize uses the current method, so
            // each endpoint is authorized on its own even when two endpoints share a program.
            dynamic service = new FusionService( "BPAPII60", Request );
            FusionService.Authorize( Request, System.Reflection.MethodBase.GetCurrentMethod() );

            // Parse and validate inputs
            List<string> errors = new List<string>(); // list for holding input errors
            // A missing form field becomes "" so that the decode and checks below never see null.
            string name = formData.Get( "name" ) ?? "";
            name = HttpUtility.UrlDecode( name );
            if( string.IsNullOrWhiteSpace( name ) )
            {
                errors.Add( "name is required." );
            }
            // Truncate after the required check so that the error reflects what the caller sent.
            // Names longer than 30 chars are cut, not rejected.
            name = Helpers.Truncate( name, 30 );
            name = name.ToUpper();

            string mode = formData.Get( "mode" ) ?? "";
            mode = HttpUtility.UrlDecode( mode );
            // The mode is optional. When it is blank, it is sent to the host as an empty string.
            if( !string.IsNullOrWhiteSpace( mode ) && mode.Length > 1 )
            {
                errors.Add( "mode is invalid.  Max of 1 chars." );
            }
            mode = mode.ToUpper();

            string rows = formData.Get( "rows" ) ?? "";
            rows = HttpUtility.UrlDecode( rows );
            if( !string.IsNullOrWhiteSpace( rows ) )
            {
                // rows and page are checked but not zero-filled, so they are sent with the
                // caller's length.
                if( !Global.IsNumeric( rows ) || rows.Length > 4 )
                {
                    errors.Add( "rows is invalid.  Must be numeric. Max of 4 digits." );
                }
            }

            string page = formData.Get( "page" ) ?? "";
            page = HttpUtility.UrlDecode( page );
            if( !string.IsNullOrWhiteSpace( page ) )
            {
                if( !Global.IsNumeric( page ) || page.Length > 5 )
                {
                    errors.Add( "page is invalid.  Must be numeric. Max of 5 digits." );
                }
            }

            // All input problems are gathered first, so the caller sees every error in one ",
            // "-joined message rather than only the first.
            if( errors.Count > 0 ) // if anything was populated to the errors list, return the messages in the Error response.
            {
                return FusionService.ErrorResult( "8888", string.Join( ", ", errors.ToArray() ) );
            }

            // values to pass need to be strings.  Body parameters, in order.
            service.AT_AT_CONNAM = name;
            service.AT_AT_SCHTP = mode;
            service.AT_AT_ROWS = rows;
            service.AT_AT_PAGEN = page;
            // The response is dynamic, and it is converted to Result only when it is returned.
            dynamic result = service.Execute(); // call the iSeries api and store the return response
            // Logging happens before the return, so every host response is logged, including
            // host-side errors.
            Global.LogInfo( classLogger, ControllerContext, result ); // log action result
            return result; // transform the structured dynamic response to Result, and return.
        }

        /// <summary>
        ///     Lookup contractor qualification errors.
        /// </summary>
        [HttpGet]
        [Route( "Errors/{applicationYear}/{applicationNumber}/{startNumber}/{startSequence}/{permitType}/{permitSequence}" )]
        public Result GetContractorErrors( string applicationYear, string applicationNumber, string startNumber, string startSequence, string permitType, string permitSequence )
        {
            dynamic service = new FusionService( "BPAPII66", Request );
            FusionService.Authorize( Request, System.Reflection.MethodBase.GetCurrentMethod() );

            // Parse and validate inputs
            List<string> errors = new List<string>(); // list for holding input errors

            // Route segments are required by the route template, so the value is non-null here. It
            // is trimmed before decoding, so encoded spaces survive the trim.
            string appYear = applicationYear.Trim();
            appYear = HttpUtility.UrlDecode( appYear );
            if( string.IsNullOrWhiteSpace( appYear ) )
            {
                errors.Add( "applicationYear is required." );
            }
            else
            {
                // Keep the right-most two characters so that a 4-digit year is accepted, e.g.
                // "2024" becomes "24". This happens before the numeric check, so only the kept two
                // characters are checked.
                if( appYear.Length > 2 ) // if more than two characters were passed, take the right-most two.
                {
                    var len = appYear.Length;
                    appYear = appYear.Substring( len - 2, 2 );
                }
                if( !Global.IsNumeric( appYear ) )
                {
                    errors.Add( "applicationYear is invalid.  Must be numeric.  Max length is 2 digits." );
                }
                // Example: "5" becomes "05". The host expects exactly 2 digits.
                appYear = Helpers.FillZero( appYear, 2 );
            }

            string appNum = applicationNumber;
            appNum = HttpUtility.UrlDecode( appNum );
            if( string.IsNullOrWhiteSpace( appNum ) )
            {
                errors.Add( "applicationNumber is required." );
            }
            else
            {
                if( !Global.IsNumeric( appNum ) || appNum.Length > 8 )
                {
                    errors.Add( "applicationNumber is invalid.  Must be numeric.  Max length is 8 digits." );
                }
                // Example: "123" becomes "00000123", 8 digits.
                appNum = Helpers.FillZero( appNum, 8 );
            }

            string strtNbr = startNumber;
            strtNbr = HttpUtility.UrlDecode( strtNbr );
            if( string.IsNullOrWhiteSpace( strtNbr ) )
            {
                errors.Add( "startNumber is required." );
            }
            else if( !Global.IsNumeric( strtNbr ) || strtNbr.Length > 3 )
            {
                errors.Add( "startNumber is invalid.  Must be numeric.  Max length is 3 digits." );
            }

            string strtSeq = startSequence;
            strtSeq = HttpUtility.UrlDecode( strtSeq );
            if( string.IsNullOrWhiteSpace( strtSeq ) )
            {
                errors.Add( "startSequence is required." );
            }
            else if( !Global.IsNumeric( strtSeq ) || strtSeq.Length > 3 )
            {
                errors.Add( "startSequence is invalid.  Must be numeric.  Max length is 3 digits." );
            }

            string pmtType = permitType;
            pmtType = HttpUtility.UrlDecode( pmtType );
            if( string.IsNullOrWhiteSpace( pmtType ) )
            {
                errors.Add( "permitType is required." );
            }
            else
            {
                if( pmtType.Length > 4 )
                {
                    errors.Add( "permitType is invalid.  Max length is 4 chars." );
                }
                // The permit type is uppercased but not padded, and may be 1 to 4 chars.
                pmtType = pmtType.ToUpper();
            }

            string pmtSeq = permitSequence;
            pmtSeq = HttpUtility.UrlDecode( pmtSeq );
            if( string.IsNullOrWhiteSpace( pmtSeq ) )
            {
                errors.Add( "permitSequence is required." );
            }
            else
            {
                if( !Global.IsNumeric( pmtSeq ) || pmtSeq.Length > 2 )
                {
                    errors.Add( "permitSequence is invalid.  Must be numeric.  Max length is 2 digits." );
                }
                // Example: "3" becomes "03".
                pmtSeq = Helpers.FillZero( pmtSeq, 2 );
            }

            if( errors.Count > 0 ) // if anything was populated to the errors list, return the messages in the Error response.
            {
                return FusionService.ErrorResult( "8888", string.Join( ", ", errors.ToArray() ) );
            }

            // values to pass need to be strings.  Body parameters, in order.
            service.AT_AT_APPYER = appYear;
            service.AT_AT_APPNBR = appNum;
            service.AT_AT_STRNBR = strtNbr;
            service.AT_AT_STRSEQ = strtSeq;
            service.AT_AT_PMTTYP = pmtType;
            service.AT_AT_PMTSEQ = pmtSeq;
            dynamic result = service.Execute();
            Global.LogInfo( classLogger, ControllerContext, result ); // log action result
            return result; // transform the structured dynamic response to Result, and return.
        }


        /// <summary>
        ///     Retrieve the Registration Information for a valid Contractor
        /// </summary>
        [HttpGet]
        [Route( "RegInfo/{contractorNumber}" )]
        public Result GetContractorRegInfo( string contractorNumber )
        {
            // This uses the same host program as Validate, but sets only the contractor number and
            // none of the criteria flags.
            dynamic service = new FusionService( "BPAPII70", Request );
            FusionService.Authorize( Request, System.Reflection.MethodBase.GetCurrentMethod() );

            // Parse and validate inputs
            string key = contractorNumber;
            key = HttpUtility.UrlDecode( key );
            // Unlike the other contractor-number endpoints, this one does no numeric check and no
            // zero-fill. Any value of up to 7 chars is sent as given.
            if( string.IsNullOrWhiteSpace( key ) )
            {
                string errorMsg = "contractorNumber is required";
                return FusionService.ErrorResult( "8888", errorMsg );
            }
            else if( key.Length > 7 )
            {
                return FusionService.ErrorResult( "8888", "contractorNumber is invalid.  Max of 7 chars" );
            }

            // values to pass need to be strings.  Body parameters, in order.
            service.AT_AT_CTRNBR = key;

            dynamic result = service.Execute(); // call the iSeries api and store the return response
            Global.LogInfo( classLogger, ControllerContext, result ); // log action result
            return result; // transform the structured dynamic response to Result, and return.
        }

        /// <summary>
        ///     Contractor Validation Result
        ///     contractorNumber, contractorType and at least one other optional criterion
        ///         other criteria: owner, ownerDOB, requirement, reqmtNum, phone, address, licenseYear, licenseNum,
        ///                         taxID, applicationYear, applicationNumber
        /// </summary>
        [HttpPost]
        [Route( "Validate" )]
        public Result PostValidateContractor( [FromBody] FormDataCollection formData )
        {
            // Validate and RegInfo both call this program. The flags set below tell the host which
            // criteria to match.
            dynamic service = new FusionService( "BPAPII70", Request );
            FusionService.Authorize( Request, System.Reflection.MethodBase.GetCurrentMethod() );


            // Parse and validate inputs
            List<string> errors = new List<string>(); // list for holding input errors
            // This is set by any optional criterion. The contractor number and the type on their
            // own never count toward the second criterion.
            bool checkMulipleCriteria = false;        // use this bool to require at least one additional criterion besides contractor number

            string contrNum = formData.Get( "contractorNumber" ) ?? "";
            contrNum = HttpUtility.UrlDecode( contrNum );
            if( string.IsNullOrWhiteSpace( contrNum ) )
            {
                errors.Add( "contractorNumber is required" );
            }
            else if( !Global.IsNumeric( contrNum ) || contrNum.Length > 7 )
            {
                errors.Add( "contractorNumber is invalid.  Max of 7 digits" );
            }
            // Zero-fill runs even after a validation error. That is harmless because any error
            // returns before the host call. Example: "123" becomes "0000123".
            contrNum = Helpers.FillZero( contrNum, 7 ); // set string length to 7, left zero filled

            string type = formData.Get( "contractorType" ) ?? "";
            type = HttpUtility.UrlDecode( type );
            if( string.IsNullOrWhiteSpace( type ) )
            {
                // Default to "B" when no type is given. Later O&L or application fields may still
                // replace this value.
                type = "B"; // default to 'B' to match on Building Permit IF only O&L is included, use the O&L fields
            }
            else
            {
                // The type is only length-checked here, so any value of up to 2 chars passes. The
                // AppList search accepts only "B" or "O".
                if( type.Length > 2 )
                {
                    errors.Add( "contractorType is invalid.  Max of 2 chars" );
                }
                type = type.ToUpper(); // convert to Uppercase
            }

            string ownerName = formData.Get( "owner" ) ?? "";           // name as it would be entered in Building Permit Contractor History screen, LastName First Name (up to 30 characters)
            string ownerNameFlag = "N";
            ownerName = HttpUtility.UrlDecode( ownerName );
            if( !string.IsNullOrWhiteSpace( ownerName ) )
            {
                ownerName = Helpers.Truncate( ownerName, 30 ).ToUpper();
                ownerNameFlag = "Y";
                checkMulipleCriteria = true;
            }

            string ownerDOB = formData.Get( "ownerDOB" ) ?? "";         // Date of birth in MMddyy format
            string ownerDOBflag = "N";
            ownerDOB = HttpUtility.UrlDecode( ownerDOB );
            if( !string.IsNullOrWhiteSpace( ownerDOB ) )
            {
                // The DOB is passed to the host exactly as received. Only its format is checked,
                // and it is not padded or reformatted.
                if( !Global.IsValidMMddyy( ownerDOB ) )
                {
                    errors.Add( "ownerDOB invalid.  Must be MMddyy format." );
                }
                ownerDOBflag = "Y";
                checkMulipleCriteria = true;
            }

            string reqmt = formData.Get( "requirement" ) ?? "";         // requirement 'type', 15 characters.  Defined in Building Permits Requirement File
            string reqmtFlag = "N";
            reqmt = HttpUtility.UrlDecode( reqmt );
            if( !string.IsNullOrWhiteSpace( reqmt ) )
            {
                reqmt = Helpers.Truncate( reqmt, 15 ).ToUpper();
                // For the requirement, the flag slot carries the requirement number ("1"-"9")
                // rather than "Y"/"N". It stays "N" only when no requirement is given.
                reqmtFlag = formData.Get( "reqmtNum" ) ?? "";  // requirement number, up to 1 digit (1-9). If not included, default to 1.
                reqmtFlag = HttpUtility.UrlDecode( reqmtFlag );
                if( string.IsNullOrWhiteSpace( reqmtFlag ) )
                {
                    // A requirement without a reqmtNum defaults to number 1.
                    reqmtFlag = "1";
                }
                else if( !Global.IsNumeric( reqmtFlag ) || reqmtFlag.Length > 1 )
                {
                    errors.Add( "reqmtNum is invalid.  Must be numeric.  Max of 1 chars." );
                }
                checkMulipleCriteria = true;
            }

            string phone = formData.Get( "phone" ) ?? "";               // Phone numberic, no dashes.  Existing Format is (###)###-####
            string phoneFlag = "N";
            phone = HttpUtility.UrlDecode( phone );
            if( !string.IsNullOrWhiteSpace( phone ) )
            {
                // Only the maximum length is enforced here. Any numeric value of up to 10 digits
                // passes, including one shorter than 7.
                if( !Global.IsNumeric( phone ) || phone.Length > 10 )
                {
                    errors.Add( "phone value is invalid.  Must be 7 to 10 digit phone number.  No dashes. i.e. 1112224444" );
                }
                phoneFlag = "Y";
                checkMulipleCriteria = true;
            }

            string address = formData.Get( "address" ) ?? "";
            string addressFlag = "N";
            address = HttpUtility.UrlDecode( address );
            if( !string.IsNullOrWhiteSpace( address ) )
            {
                address = Helpers.Truncate( address, 30 ).ToUpper();
                addressFlag = "Y";
                checkMulipleCriteria = true;
            }

            string licYear = formData.Get( "licenseYear" ) ?? "";        // O&L License Number Year
            string licenseYearFlag = "N";
            licYear = HttpUtility.UrlDecode( licYear );
            if( !string.IsNullOrWhiteSpace( licYear ) )
            {
                if( !Global.IsNumeric( licYear ) || licYear.Length > 2 )
                {
                    errors.Add( "licenseYear value is invalid.  2 digits max." );
                }
                licYear = Helpers.FillZero( licYear, 2 );
                licenseYearFlag = "Y";
                // The contractor type is overwritten by each criterion block in turn, so the last
                // block that matches decides it. Any O&L field forces "O", and an application
                // number later forces it back to "B". Reordering these blocks changes which type
                // is sent.
                type = "O"; // If O&L license data is included, default type to "O"
                checkMulipleCriteria = true;
            }

            string licNbr = formData.Get( "licenseNum" ) ?? "";         // O&L License Nummber Number, preceded with licenseYear in the DB
            licNbr = HttpUtility.UrlDecode( licNbr );
            if( !string.IsNullOrWhiteSpace( licNbr ) )
            {
                if( !Global.IsNumeric( licNbr ) || licNbr.Length > 8 )
                {
                    errors.Add( "licenseNum value is invalid.  8 digits max." );
                }
                if( string.IsNullOrWhiteSpace( licYear ) )
                {
                    errors.Add( "licenseYear required if licenseNum entered." );
                }
                // A license number alone also sets the license flag, so the flag stays "Y" even if
                // licenseYear was blank. In that case an error has already been recorded and the
                // request is rejected.
                licenseYearFlag = "Y";
                type = "O"; // If O&L license data is included, default type to "O"
                // The license key is the 2-digit year followed by the 8-digit number, e.g. year
                // "24" and number "123" give "2400000123" (10 chars). This relies on the
                // licenseYear block above having already zero-filled licYear, so that block must
                // stay first.
                licNbr = licYear + Helpers.FillZero( licNbr, 8 );
                checkMulipleCriteria = true;
            }

            string taxID = formData.Get( "taxID" ) ?? "";            // O&L optional Tax ID / Federal Tax ID.
            string fedTaxIDflag = "N";
            taxID = HttpUtility.UrlDecode( taxID );
            if( !string.IsNullOrWhiteSpace( taxID ) )
            {
                // The tax ID is length-checked only and is sent with its original case and
                // characters.
                if( taxID.Length > 9 )
                {
                    errors.Add( "taxID value is invalid.  9 chars max." );
                }
                fedTaxIDflag = "Y";
                type = "O"; // If O&L license data is included, default type to "O"
                checkMulipleCriteria = true;
            }

            string appYear = formData.Get( "applicationYear" ) ?? "";     // BPAPPLT, application year
            string applYearFlag = "N";
            appYear = HttpUtility.UrlDecode( appYear );
            if( !string.IsNullOrWhiteSpace( appYear ) )
            {
                if( !Global.IsNumeric( appYear ) || appYear.Length > 2 )
                {
                    errors.Add( "applicationYear value is invalid.  2 digits max." );
                }
                appYear = Helpers.FillZero( appYear, 2 );
                applYearFlag = "Y";
                checkMulipleCriteria = true;
            }

            string applNbr = formData.Get( "applicationNumber" ) ?? "";  // BPAPPLT, application number, preceded with applicationYear in the DB
            applNbr = HttpUtility.UrlDecode( applNbr );
            if( !string.IsNullOrWhiteSpace( applNbr ) )
            {
                if( !Global.IsNumeric( applNbr ) || applNbr.Length > 8 )
                {
                    errors.Add( "applicationNumber value is invalid.  8 digits max." );
                }
                if( string.IsNullOrWhiteSpace( appYear ) )
                {
                    errors.Add( "applicationYear required if applicationNumber entered." );
                }
                applYearFlag = "Y";
                // This runs after the O&L blocks, so an application number overrides any "O" set
                // by license or tax ID data.
                type = "B"; // If application number is included, default type to "B"
                // The application key is the 2-digit year followed by the 8-digit number, e.g.
                // "24" + "00000456" = "2400000456". This relies on the applicationYear block above
                // having already zero-filled appYear.
                applNbr = appYear + Helpers.FillZero( applNbr, 8 );
                checkMulipleCriteria = true;
            }

            // require a second criteria to go against the contractor number
            if( !checkMulipleCriteria )
            {
                // Validation is done by matching against at least two facts, so a bare contractor
                // number is rejected.
                errors.Add( "A second criteria value besides contractor number must be included for validation." );
            }

            if( errors.Count > 0 ) // if anything was populated to the errors list, return the messages in the Error response.
            {
                return FusionService.ErrorResult( "8888", string.Join( ", ", errors.ToArray() ) );
            }

            // values to pass need to be strings.  Body parameters, in order.
            service.AT_AT_CTRNBR = contrNum;
            service.AT_AT_CTRFLG = type;

            service.AT_AT_OWNER = ownerName;
            service.AT_AT_OWNFLG = ownerNameFlag;

            service.AT_AT_OWNDOB = ownerDOB;
            service.AT_AT_DOBFLG = ownerDOBflag;

            service.AT_AT_REQMNT = reqmt;
            service.AT_AT_REQFLG = reqmtFlag;

            service.AT_AT_PHONE = phone;
            service.AT_AT_PHNFLG = phoneFlag;

            service.AT_AT_ADRESS = address;
            service.AT_AT_ADRFLG = addressFlag;

            // This holds the combined year and number license key. When only licenseYear was sent,
            // the year goes as a flag with an empty key.
            service.AT_AT_LICNBR = licNbr;
            service.AT_AT_LICFLG = licenseYearFlag;

            service.AT_AT_FTAXID = taxID;
            service.AT_AT_FIDFLG = fedTaxIDflag;

            // This holds the combined year and number built above. It is empty when no application
            // number was given.
            service.AT_AT_BPAPP_HASH = applNbr;
            service.AT_AT_APPFLG = applYearFlag;

            dynamic result = service.Execute(); // call the iSeries api and store the return response
            Global.LogInfo( classLogger, ControllerContext, result ); // log action result
            return result; // transform the structured dynamic response to Result, and return.
        }

        /// <summary>
        ///     Contractor OLicense AppList Result return Result
        ///     Get Single Result to view all Application Lists by Contractor
        /// </summary>
        [HttpGet]
        [Route( "InfoAppList/{contractorNumber}" )]
        public Result GetContractorInfoAppList( string contractorNumber )
        {
            dynamic service = new FusionService( "BPAPII71", Request );
            FusionService.Authorize( Request, System.Reflection.MethodBase.GetCurrentMethod() );

            // Parse and validate inputs

            string key = contractorNumber;
            key = HttpUtility.UrlDecode( key );
            // This key is checked and then zero-filled, so the host gets 7 digits,
            // e.g. "123" becomes "0000123".
            if( string.IsNullOrWhiteSpace( key ) )
            {
                string errorMsg = "contractorNumber is required";
                return FusionService.ErrorResult( "8888", errorMsg );
            }
            else if( !Global.IsNumeric( key ) || key.Length > 7 )
            {
                return FusionService.ErrorResult( "8888", "contractorNumber is invalid.  Must be numeric.  Max of 7 digits" );
            }
            key = Helpers.FillZero( key, 7 ); // set string length to 7, left zero filled

            // values to pass need to be strings.  Body parameters, in order.
            service.AT_AT_CTRNBR = key;
            // This endpoint has no paging inputs, so it always asks the host for the first page of
            // up to 100 Building Permit rows, records 0 through 100.
            service.AT_AT_CTRTYP = "B";

            service.AT_AT_MODE = "F";
            service.AT_AT_ROWS = "0100";
            service.AT_AT_FRSTRC = "0000";
            service.AT_AT_LASTRC = "0100";

            dynamic result = service.Execute(); // call the iSeries api and store the return response
            Global.LogInfo( classLogger, ControllerContext, result ); // log action result
            return result; // transform the structured dynamic response to Result, and return.
        }

        /// <summary>
        ///     Contractor Application List Search Result return Result
        ///     POST Search to grab all applications by contractor
        /// </summary>
        [HttpPost]
        [Route( "AppList" )]
        public Result PostSearchContractorAppList( [FromBody] FormDataCollection formData )
        {
            dynamic service = new FusionService( "BPAPII71", Request );
            FusionService.Authorize( Request, System.Reflection.MethodBase.GetCurrentMethod() );

            // Parse and validate inputs
            List<string> errors = new List<string>(); // list for holding input errors

            string contractorNbr = formData.Get( "contractorNumber" ) ?? "";
            contractorNbr = HttpUtility.UrlDecode( contractorNbr );
            if( string.IsNullOrWhiteSpace( contractorNbr ) )
            {
                errors.Add( "contractorNumber is required" );
            }
            else if( !Global.IsNumeric( contractorNbr ) || contractorNbr.Length > 7 )
            {
                errors.Add( "contractorNumber is invalid.  Max of 7 digits" );
            }
            contractorNbr = Helpers.FillZero( contractorNbr, 7 );

            // A blank type defaults to Building Permit contractors.
            string contractorType = formData.Get( "contractorType" ) ?? "";  // optional, defaults to "B" (Building Permit Contractors). 'O' for Occupational License Contractors
            contractorType = HttpUtility.UrlDecode( contractorType );
            if( string.IsNullOrWhiteSpace( contractorType ) )
            {
                contractorType = "B"; // default to matching a Building Permit contractor
            }
            else
            {
                contractorType = contractorType.ToUpper(); // convert to Uppercase
                // Only "B" or "O" are accepted. The check runs after uppercasing, so "b" and "o"
                // are also valid.
                if( "B" != contractorType && "O" != contractorType )
                {
                    errors.Add( "contractorType is invalid.  B=Building Permit contractor. O=Occupational License contractor" );
                }
            }

            string appYear = formData.Get( "applicationYear" ) ?? "";       // Application 'Year', 2 digit, left zero filled
            appYear = HttpUtility.UrlDecode( appYear );
            if( !string.IsNullOrWhiteSpace( appYear ) )
            {
                // Trim first so that surrounding spaces do not count toward the right-most-two
                // rule, e.g. " 2024 " becomes "24".
                appYear = appYear.Trim();
                if( appYear.Length > 2 ) // if more than two characters were passed, take the right-most two.
                {
                    var len = appYear.Length;
                    appYear = appYear.Substring( len - 2, 2 );
                }
                if( !Global.IsNumeric( appYear ) )
                {
                    errors.Add( "applicationYear is invalid.  Must be numeric.  Max length is 2 digits." );
                }
                appYear = Helpers.FillZero( appYear, 2 );
            }

            string appType = formData.Get( "applicationType" ) ?? "";  // Application 'Type'  4 chars. Matches Field in BPAPPLT
            appType = HttpUtility.UrlDecode( appType );
            if( !string.IsNullOrWhiteSpace( appType ) )
            {
                appType = appType.ToUpper().Trim();
                if( appType.Length > 4 )
                {
                    errors.Add( "applicationType is invalid.  Max length is 4 char." );
                }
            }

            string appStatus = formData.Get( "applicationStatus" ) ?? "";  // Application 'Type'  2 chars. Matches Field in BPAPPLT
            appStatus = HttpUtility.UrlDecode( appStatus );
            if( !string.IsNullOrWhiteSpace( appStatus ) )
            {
                appStatus = appStatus.ToUpper().Trim();
                if( appStatus.Length > 2 )
                {
                    errors.Add( "applicationStatus is invalid.  Max length is 2 char." );
                }
            }

            string nameType = formData.Get( "contractorNameType" ) ?? "";  // Contractor Name Type, identifies how the Contractor is/was related to the Application. Matches Field in BPAPPLT
            nameType = HttpUtility.UrlDecode( nameType );
            if( !string.IsNullOrWhiteSpace( nameType ) )
            {
                nameType = nameType.ToUpper().Trim();
                if( nameType.Length > 2 )
                {
                    errors.Add( "contractorNameType is invalid.  Max length is 2 char." );
                }
            }

            // The paging mode is checked for length only. Letters other than F, N, B, R and L are
            // passed through unchanged.
            string mode = formData.Get( "mode" ) ?? "";         // mode, Paging mode.  F = 'First' page, N = 'Next', B = 'Back', R = 'Refresh, L = 'Last'
            mode = HttpUtility.UrlDecode( mode );
            if( string.IsNullOrWhiteSpace( mode ) )
            {
                mode = "F"; // default to 'First' page.
            }
            else
            {
                mode = mode.ToUpper().Trim();
                if( mode.Length > 1 )
                {
                    errors.Add( "mode is invalid.  Max length is 1 char." );
                }
            }

            // If rows is blank, 10 rows are returned by default.
            string rows = formData.Get( "rows" ) ?? "";         // Number of rows returned, ignored if mode = 'L' Last Page.  Used as offset for 'R'.  Max of 9999
            rows = HttpUtility.UrlDecode( rows );
            if( string.IsNullOrWhiteSpace( rows ) )
            {
                rows = "0010"; // default to 10 rows
            }
            else
            {
                rows = rows.Trim();
                if( !Global.IsNumeric( rows ) || rows.Length > 4 )
                {
                    errors.Add( "rows is invalid.  Max of 4 digits" );
                }
            }
            // The padding applies to both the default and the caller's value, e.g. "25" becomes
            // "0025". The host receives exactly 4 digits.
            rows = Helpers.FillZero( rows, 4 );

            string firstRec = formData.Get( "firstRec" ) ?? "";         // firstRec, indicate first record to return.
            firstRec = HttpUtility.UrlDecode( firstRec );
            if( string.IsNullOrWhiteSpace( firstRec ) )
            {
                firstRec = "0000"; // Default to 0
            }
            else
            {
                firstRec = firstRec.Trim();
                if( !Global.IsNumeric( firstRec ) || firstRec.Length > 4 )
                {
                    errors.Add( "firstRec is invalid.  Max of 4 digits" );
                }
            }
            // Example: "7" becomes "0007". The default "0000" starts at the first record.
            firstRec = Helpers.FillZero( firstRec, 4 );

            string lastRec = formData.Get( "lastRec" ) ?? "";         // lastRec, indicate last record to return.
            lastRec = HttpUtility.UrlDecode( lastRec );
            if( string.IsNullOrWhiteSpace( lastRec ) )
            {
                lastRec = "0010"; // default to 10 rows
            }
            else
            {
                lastRec = lastRec.Trim();
                if( !Global.IsNumeric( lastRec ) || lastRec.Length > 4 )
                {
                    errors.Add( "lastRec is invalid.  Max of 4 digits" );
                }
            }
            // The default of "0010" together with a first record of "0000" matches the default
            // page of 10 rows.
            lastRec = Helpers.FillZero( lastRec, 4 );

            if( errors.Count > 0 ) // if anything was populated to the errors list, return the messages in the Error response.
            {
                return FusionService.ErrorResult( "8888", string.Join( ", ", errors.ToArray() ) );
            }

            // values to pass need to be strings.  Body parameters, in order.
            service.AT_AT_CTRNBR = contractorNbr;
            service.AT_AT_CTRTYP = contractorType;
            service.AT_AT_APPYER = appYear;
            service.AT_AT_APPTYP = appType;
            service.AT_AT_APPSTS = appStatus;
            service.AT_AT_NAMTYP = nameType;
            service.AT_AT_MODE = mode;
            service.AT_AT_ROWS = rows;
            service.AT_AT_FRSTRC = firstRec;
            service.AT_AT_LASTRC = lastRec;

            dynamic result = service.Execute(); // call the iSeries api and store the return response
            Global.LogInfo( classLogger, ControllerContext, result ); // log action result
            return result; // transform the structured dynamic response to Result, and return.
        }

        /// <summary>
        ///     Search contractors by contractor name, mode, rows, firstRec, lastRec return Result
        /// </summary>
        [HttpGet]
        [Route( "Contractors/{contractorName}/{mode}/{rows}/{firstRec}/{lastRec}" )]
        public Result GetContractors( string contractorName, string mode, string rows, string firstRec, string lastRec )
        {
            dynamic service = new FusionService( "BPAPII73", Request );
            FusionService.Authorize( Request, System.Reflection.MethodBase.GetCurrentMethod() );

            // Parse and validate inputs
            List<string> errors = new List<string>(); // list for holding input errors

            string name = contractorName;
            name = HttpUtility.UrlDecode( name );
            if( string.IsNullOrWhiteSpace( name ) )
            {
                errors.Add( "contractorName is required." );
            }
            // The name is required, but it is still truncated and uppercased when blank. That
            // value is never sent, because the error returns first.
            name = Helpers.Truncate( name, 30 ).ToUpper();

            string reqMode = mode;
            reqMode = HttpUtility.UrlDecode( reqMode );
            if( string.IsNullOrWhiteSpace( reqMode ) )
            {
                // A blank mode falls back to "F" (first page), unlike the name search by POST,
                // which sends the blank mode as is.
                reqMode = "F"; // default to 'First' page.
            }
            else
            {
                if( reqMode.Length > 1 )
                {
                    errors.Add( "mode is invalid.  Max of 1 chars." );
                }
            }
            reqMode = reqMode.ToUpper();

            string reqRows = rows;
            reqRows = HttpUtility.UrlDecode( reqRows );
            if( !string.IsNullOrWhiteSpace( reqRows ) )
            {
                if( !Global.IsNumeric( reqRows ) || reqRows.Length > 4 )
                {
                    errors.Add( "rows is invalid.  Must be numeric. Max of 4 digits." );
                }
            }

            string first = firstRec;
            first = HttpUtility.UrlDecode( first );
            if( !string.IsNullOrWhiteSpace( first ) )
            {
                if( !Global.IsNumeric( first ) || first.Length > 4 )
                {
                    errors.Add( "firstRec is invalid.  Must be numeric. Max of 4 digits." );
                }
            }

            string last = lastRec;
            last = HttpUtility.UrlDecode( last );
            if( !string.IsNullOrWhiteSpace( last ) )
            {
                if( !Global.IsNumeric( last ) || last.Length > 4 )
                {
                    errors.Add( "lastRec is invalid.  Must be numeric. Max of 4 digits." );
                }
            }

            if( errors.Count > 0 ) // if anything was populated to the errors list, return the messages in the Error response.
            {
                return FusionService.ErrorResult( "8888", string.Join( ", ", errors.ToArray() ) );
            }

            // values to pass need to be strings.  Body parameters, in order.
            service.AT_AT_CTRNME = name;
            service.AT_AT_MODE = reqMode;
            // rows, firstRec and lastRec are not padded here, so the host receives the caller's
            // digits, e.g. "10", or an empty string.
            service.AT_AT_ROWS = reqRows;
            service.AT_AT_FRSTRC = first;
            service.AT_AT_LASTRC = last;
            dynamic result = service.Execute(); // call the iSeries api and store the return response
            Global.LogInfo( classLogger, ControllerContext, result ); // log action result
            return result; // transform the structured dynamic response to Result, and return.
        }

        /// <summary>
        ///     Contractor BalDue Result return Result
        ///     Get Single to view Contractor Balance Due
        /// </summary>
        [HttpGet]
        [Route( "BalDue/{contractorNumber}" )]
        public Result GetContractorBalDue( string contractorNumber )
        {
            dynamic service = new FusionService( "BPAPII75", Request );
            FusionService.Authorize( Request, System.Reflection.MethodBase.GetCurrentMethod() );

            // Parse and validate inputs
            List<string> errors = new List<string>(); // list for holding input errors

            string key = contractorNumber;
            key = HttpUtility.UrlDecode( key );
            if( string.IsNullOrWhiteSpace( key ) )
            {
                errors.Add( "contractorNumber is required." );
            }
            else
            {
                // The key is known to be non-blank here, so taking the first character cannot
                // fail. The first character is the contractor type and the rest is the number,
                // e.g. "b123" becomes type "B" and number "123".
                var type = key.Substring( 0, 1 );
                var nbr = key.Substring( 1 );
                type = type.ToUpper();
                // The prefix is uppercased first, so "b" and "o" are accepted as well.
                if( !type.StartsWith( "B" ) && !type.StartsWith( "O" ) )
                {
                    errors.Add( "contractorNumber must start with B or O to indicate contractor type." );
                }
                if( !Global.IsNumeric( nbr ) || nbr.Length > 7 )
                {
                    errors.Add( "contractorNumber is invalid.  After the type (B/O), it must be all digits.  Max 7 digits." );
                }
                // The key goes to the host as the type letter followed by a 7-digit number, e.g.
                // "B" + "0000123" = "B0000123" (8 chars).
                key = type + Helpers.FillZero( nbr, 7 );
            }

            if( errors.Count > 0 ) // if anything was populated to the errors list, return the messages in the Error response.
            {
                return FusionService.ErrorResult( "8888", string.Join( ", ", errors.ToArray() ) );
            }

            // values to pass need to be strings.  Body parameters, in order.
            service.AT_AT_CNTRCTR_HASH = key;

            dynamic result = service.Execute(); // call the iSeries api and store the return response
            Global.LogInfo( classLogger, ControllerContext, result ); // log action result
            return result; // transform the structured dynamic response to Result, and return.
        }

    }
}
