/*
 * Exposes misc receivables endpoints under a versioned route. Each action builds a FusionService
 * request for a named program and authorizes the caller. It then sets any inputs as named fields
 * on that dynamic request, executes it, logs the outcome and returns it. Most actions first
 * collect every input problem into one list; if any exist, they return a single error result with
 * code "8888" instead of executing. In those actions, numeric IDs are checked for digits and
 * length and then passed through Helpers.FillZero at a fixed width, while free-text fields such as
 * name, address and description are truncated rather than rejected. The only state shared across
 * requests is the static logger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using System.Xml.Serialization;
using System.Reflection;
using System.ServiceModel;


namespace FusionServices.Controllers
{
    /// <summary>
    /// The route only matches when the first segment is "v" followed by an integer. No action takes
    /// that value as a parameter, so it does not change any of the calls below.
    /// </summary>
    [RoutePrefix("v{id:int}/Naviline/MiscReceivables")]
    public class MiscReceivablesController : ApiController
    {
        /// <summary>
        /// One logger shared by every request this controller handles. Each action hands it to
        /// Global.LogInfo together with the controller context and the executed result. Error
        /// results returned from validation go back without passing through that call.
        /// </summary>
        static readonly NLog.Logger classLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Get misc receivable account Info by userNumber and customerID - KRAPI200
        /// </summary>
        /// <param name="userNumber">required</param>
        /// <param name="customerID">required</param>
        /// <returns>Returns Misc Receivable Account Information (UADD,UACD,NADD,NACD).</returns>
        [HttpGet]
        [Route("ReceivableAccount/{userNumber}/{customerID}")]
        public Result GetReceivableAccount(string userNumber, string customerID)
        {
            // Declared dynamic, so field assignments such as ACTION, MNUM and CSID below are
            // resolved at run time and a misspelt field name is not caught by the compiler. It is
            // created before Authorize runs, from the program name in the summary and the incoming
            // request.
            dynamic request = new FusionService("KRAPI200", Request);

            //Authenticate partner using 3Scale and receive remaining calls
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Every validation problem is appended here instead of returning at the first one, so
            // a caller with two bad inputs gets both messages in one response.
            List<string> parameterErrors = new List<string>();

            //userNumber
            string valUserNumber = userNumber;
            // The route value is URL-decoded and upper-cased but not trimmed, so any surrounding
            // spaces remain and are judged by Global.IsNumeric and the length test.
            valUserNumber = HttpUtility.UrlDecode(valUserNumber).ToUpper();
            // Blank or whitespace-only input records the required message and skips the digit
            // check, so only one message is reported for this field.
            if (string.IsNullOrWhiteSpace(valUserNumber))
            {
                parameterErrors.Add("userNumber is required.");
            }
            else
            {
                // Nine characters is the upper bound: "123456789" passes the length test and
                // "1234567890" fails it. A non-numeric value and an over-long value produce the
                // same message.
                if (!Global.IsNumeric(valUserNumber) || valUserNumber.Length > 9)
                {
                    parameterErrors.Add("userNumber must be numeric.  Max of 9 digits.");
                }
                // Runs whether or not the check above failed. When it failed, the error list is
                // non-empty and the request is never executed, so this result is not used.
                valUserNumber = Helpers.FillZero(valUserNumber, 9);                
            }            

            //customerID
            string valCustomerID = customerID;
            // Same rules as userNumber: decoded, upper-cased, required, digits only, at most 9
            // characters, then Helpers.FillZero at width 9.
            valCustomerID = System.Web.HttpUtility.UrlDecode(valCustomerID).ToUpper();
            if (string.IsNullOrWhiteSpace(valCustomerID))
            {
                parameterErrors.Add("customerID is required.");
            }
            else
            {
                if (!Global.IsNumeric(valCustomerID) || valCustomerID.Length > 9)
                {
                    parameterErrors.Add("customerID must be numeric.  Max of 9 digits.");
                }
                valCustomerID = Helpers.FillZero(valCustomerID, 9);
            }

            //parameter errors
            if (parameterErrors.Count > 0)
            {
                // Messages are joined with ", " in the order they were added. With both inputs
                // blank the text is "userNumber is required., customerID is required.".
                string error = String.Join(", ", parameterErrors.ToArray());
                // Returns before Execute and before logging, so no request is executed for bad
                // input. Every validation failure in this controller uses the same code "8888".
                return FusionService.ErrorResult("8888", error);
            }


            // ACTION is set to "I" as in the other KRAPI calls. MNUM and CSID receive the values
            // that passed validation.
            request.ACTION = "I";
            request.MNUM = valUserNumber;
            request.CSID = valCustomerID;            

            // Execute is only reached once the error list is empty, so the fields above hold
            // checked values.
            dynamic result = request.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, result);

            // The dynamic result is converted to Result at run time. A value of another type
            // raises a binder exception here rather than failing at compile time.
            return result;
        }

        /// <summary>
        /// Post validate misc receivable account by userNumber and customerID, name, address1, address2 and zipCode - KRAPI200V
        /// </summary>
        /// <param name="formBody">FormDataCollection type: * required fields (Label, Name)</param>            
        ///     <fieldset>
        ///         <table>
        ///             <thead> 
        ///                 <tr>                
        ///                     <th align="left">Label</th>
        ///                     <th align="left">Name</th>
        ///                     <th align="left">Type</th>
        ///                     <th align="left">Max. count</th>
        ///                 </tr>
        ///             </thead>
        ///             <tbody>                                 
        ///                 <tr>
        ///                     <td align="left">User Number *</td>
        ///                     <td align="left">userNumber</td>
        ///                     <td align="left">string</td>
        ///                     <td align="left">9</td>
        ///                 </tr>                   
        ///                <tr>
        ///                     <td align="left">Customer ID *</td>
        ///                     <td align="left">customerID</td>
        ///                     <td align="left">string</td>
        ///                     <td align="left">9</td>
        ///                 </tr>  
        ///                 <tr>
        ///                     <td align="left">Name </td>
        ///                     <td align="left">name</td>
        ///                     <td align="left">string</td>
        ///                     <td align="left">30</td>
        ///                 </tr>
        ///                 <tr>
        ///                     <td align="left">Address1 </td>
        ///                     <td align="left">address1</td>
        ///                     <td align="left">string</td>
        ///                     <td align="left">30</td>
        ///                 </tr>
        ///                 <tr>
        ///                     <td align="left">Address2 </td>
        ///                     <td align="left">address2</td>
        ///                     <td align="left">string</td>
        ///                     <td align="left">30</td>
        ///                 </tr>
        ///                 <tr>
        ///                     <td align="left">Zip Code </td>
        ///                     <td align="left">zipCode</td>
        ///                     <td align="left">string</td>
        ///                     <td align="left">9</td>
        ///                 </tr>
        ///                  <tr>
        ///                     <td align="left">Customer Type </td>
        ///                     <td align="left">customerType</td>
        ///                     <td align="left">string</td>
        ///                     <td align="left">2</td>
        ///                 </tr>
        ///             </tbody>            
        ///         </table> 
        ///      </fieldset>       
        /// <returns>Returns either or all matching ID and Name</returns>
        [HttpPost]
        [Route("ValidateReceivableAccount")]
        public Result PostValidateReceivableAccount(FormDataCollection formBody)
        {
            // Uses its own program name, distinct from GetReceivableAccount. The same MNUM and
            // CSID fields are set below, plus name, address, zip and type fields.
            dynamic request = new FusionService("KRAPI200V", Request);

            //Authenticate partner using 3Scale and receive remaining calls
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Collects messages from all fields so one response lists every problem found.
            List<string> parameterErrors = new List<string>();

            //userNumber
            string valUserNumber = formBody.Get("userNumber") ?? "";
            // Form fields are read with Get, which yields null for a missing key; the ?? "" turns
            // that into an empty string before UrlDecode and Trim. Unlike the GET actions, values
            // here are trimmed and not upper-cased.
            valUserNumber = HttpUtility.UrlDecode(valUserNumber).Trim();
            if (string.IsNullOrWhiteSpace(valUserNumber))
            {
                parameterErrors.Add("userNumber is required.");
            }
            else
            {
                // Same digit and 9-character limits as the route-based actions. A trimmed value
                // such as " 42 " becomes "42" before the check.
                if (!Global.IsNumeric(valUserNumber) || valUserNumber.Length > 9)
                {
                    parameterErrors.Add("userNumber must be numeric.  Max of 9 digits.");
                }
                // Runs even after a failed check. In that case the request is not executed, so the
                // value is not used.
                valUserNumber = Helpers.FillZero(valUserNumber, 9);                
            }

            //customerID
            string valCustomerID = formBody.Get("customerID") ?? "";
            valCustomerID = System.Web.HttpUtility.UrlDecode(valCustomerID).Trim();
            if (string.IsNullOrWhiteSpace(valCustomerID))
            {
                parameterErrors.Add("customerID is required.");
            }
            else
            {
                if (!Global.IsNumeric(valCustomerID) || valCustomerID.Length > 9)
                {
                    parameterErrors.Add("customerID must be numeric.  Max of 9 digits.");
                }
                // The customer ID gets the same Helpers.FillZero width of 9 as the user number.
                valCustomerID = Helpers.FillZero(valCustomerID, 9);
            }

            //name
            string valName = formBody.Get("name") ?? "";
            // Name is optional. A blank name becomes "", and anything else goes through
            // Helpers.Truncate with a limit of 30, so long input is shortened rather than
            // reported.
            valName = System.Web.HttpUtility.UrlDecode(valName).Trim();
            if (string.IsNullOrWhiteSpace(valName))
            {
                valName = "";
            }
            else
            {
                valName = Helpers.Truncate(valName, 30);               
            }

            //address 1
            string valAddress1 = formBody.Get("address1") ?? "";
            valAddress1 = System.Web.HttpUtility.UrlDecode(valAddress1).Trim();
            if (string.IsNullOrWhiteSpace(valAddress1))
            {
                valAddress1 = "";
            }
            else
            {
                valAddress1 = Helpers.Truncate(valAddress1, 30);               
            }

            //address 2
            string valAddress2 = formBody.Get("address2") ?? "";
            valAddress2 = System.Web.HttpUtility.UrlDecode(valAddress2).Trim();
            if (string.IsNullOrWhiteSpace(valAddress2))
            {
                valAddress2 = "";
            }
            else
            {
                valAddress2 = Helpers.Truncate(valAddress2, 30);
            }

            //zip code
            string valZipCode = formBody.Get("zipCode") ?? "";
            // Zip code is optional but not truncated: a value longer than 9 characters is an
            // error. For example, "1234567890" is rejected while "12345" passes unchanged. No
            // digit check is applied.
            valZipCode = System.Web.HttpUtility.UrlDecode(valZipCode).Trim();
            if (string.IsNullOrWhiteSpace(valZipCode))
            {
                valZipCode = "";
            }
            else if (valZipCode.Length > 9)
            {
                parameterErrors.Add("zipCode has max of 9 chars.");
            }

            //customerType
            string valCustomerType = formBody.Get("customerType") ?? "";
            valCustomerType = System.Web.HttpUtility.UrlDecode(valCustomerType).Trim();
            if (string.IsNullOrWhiteSpace(valCustomerType))
            {
                valCustomerType = "";
            }
            else
            {
                // Customer type longer than 2 characters is an error rather than being truncated.
                if (valCustomerType.Length > 2)
                {
                    parameterErrors.Add("customerType has max of 2 chars.");
                }
                // Upper-casing happens only for a non-blank type, so "ab" is sent as "AB" and a
                // blank type is sent as "".
                valCustomerType = valCustomerType.ToUpper();
            }

            //parameter errors
            if (parameterErrors.Count > 0)
            {
                // Joins every message gathered above, from required IDs through zip and type
                // limits, into one comma-separated string.
                string error = String.Join(", ", parameterErrors.ToArray());
                // Bad form input returns here, before any field is set on the request and before
                // logging.
                return FusionService.ErrorResult("8888", error);
            }


            // Every optional field is assigned even when blank, so the request always carries all
            // seven values plus ACTION.
            request.ACTION = "I";
            request.MNUM = valUserNumber;
            request.CSID = valCustomerID;            
            request.NAME = valName;
            request.ADDRESS1 = valAddress1;
            request.ADDRESS2 = valAddress2;
            request.ZIPCODE = valZipCode;
            request.CUSTTYPE = valCustomerType;            

            // Runs only with validated IDs and with optional fields either blank, truncated or
            // within their limits.
            dynamic result = request.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, result);

            // Returned as is; any conversion to Result happens at run time because the value is
            // dynamic.
            return result;
        }

        /// <summary>
        /// Get transaction history by misc rec customer and by number of days - KRAPI430
        /// </summary>
        /// <param name="customerID">required</param>
        /// <param name="days">required</param>
        /// <returns>Returns Transaction Effective Date ; Transaction Sequence Number ; Transaction Description ; Transaction Reference Number ; Transaction Amount</returns>
        [HttpGet]
        [Route("PaymentHistory/{customerID}/{days}")]
        public Result GetPaymentHistory(string customerID, string days)
        {
            // Takes a customer and a day count; no user number is involved in this program.
            dynamic request = new FusionService("KRAPI430", Request);

            //Authenticate partner using 3Scale and receive remaining calls
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
           
            List<string> parameterErrors = new List<string>();

            //customerID
            string valCustomerID = customerID;
            // The customer ID is decoded and upper-cased without trimming, then held to digits
            // only and at most 9 characters.
            valCustomerID = System.Web.HttpUtility.UrlDecode(valCustomerID).ToUpper();
            if (string.IsNullOrWhiteSpace(valCustomerID))
            {
                parameterErrors.Add("customerID is required.");
            }
            else
            {
                if (!Global.IsNumeric(valCustomerID) || valCustomerID.Length > 9)
                {
                    parameterErrors.Add("customerID must be numeric.  Max of 9 digits.");
                }
                // Like the other IDs, it goes through Helpers.FillZero at width 9 even when the
                // check above has failed.
                valCustomerID = Helpers.FillZero(valCustomerID, 9);                
            }            

            //days
            string valDays = days;
            // days is trimmed rather than upper-cased.
            valDays = HttpUtility.UrlDecode(valDays).Trim();
            if (string.IsNullOrWhiteSpace(valDays))
            {
                parameterErrors.Add("days is required.");
            }
            else
            {
                // days must be digits and at most 3 characters: "365" passes and "1000" fails on
                // length.
                if (!Global.IsNumeric(valDays) || valDays.Length > 3)
                {
                    parameterErrors.Add("days must be numeric.  Max of 3 digits.");
                }
                // Passed through Helpers.FillZero at width 3, not 9 as for the IDs.
                valDays = Helpers.FillZero(valDays, 3);
            }

            //parameter errors
            if (parameterErrors.Count > 0)
            {
                // Messages for customerID come before those for days because of the order the
                // checks ran.
                string error = String.Join(", ", parameterErrors.ToArray());
                return FusionService.ErrorResult("8888", error);
            }


            // Only CSID and DAYS are set alongside ACTION; there is no MNUM for this program.
            request.ACTION = "I";
            request.CSID = valCustomerID;
            request.DAYS = valDays;            

            // Reached only when both inputs passed, so DAYS never holds more than the FillZero
            // result for a 3-character value.
            dynamic result = request.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }

        /// <summary>
        /// Get Misc Recievables Account Transcations by userNumber and customerID - KRAPI400
        /// </summary>
        /// <param name="userNumber">required</param>
        /// <param name="customerID">required</param>
        /// <returns>Returns Account Transactions Payment ACH Information.</returns>
        [HttpGet]
        [Route("AccountTransactions/{userNumber}/{customerID}")]
        public Result GetAccountTransactions(string userNumber, string customerID)
        {
            // Inputs and validation match GetReceivableAccount exactly; only the program name
            // differs.
            dynamic request = new FusionService("KRAPI400", Request);

            //Authenticate partner using 3Scale and receive remaining calls
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            List<string> parameterErrors = new List<string>();

            //userNumber
            string valUserNumber = userNumber;
            // Decoded and upper-cased without trimming, like the other route parameters.
            valUserNumber = HttpUtility.UrlDecode(valUserNumber).ToUpper();
            if (string.IsNullOrWhiteSpace(valUserNumber))
            {
                parameterErrors.Add("userNumber is required.");
            }
            else
            {
                if (!Global.IsNumeric(valUserNumber) || valUserNumber.Length > 9)
                {
                    parameterErrors.Add("userNumber must be numeric.  Max of 9 digits.");
                }
                valUserNumber = Helpers.FillZero(valUserNumber, 9);                
            }            

            //customerID
            string valCustomerID = customerID;
            // Same customer ID rules as everywhere else in this controller: required, digits, at
            // most 9, then Helpers.FillZero at width 9.
            valCustomerID = HttpUtility.UrlDecode(valCustomerID).ToUpper();
            if (string.IsNullOrWhiteSpace(valCustomerID))
            {
                parameterErrors.Add("customerID is required.");
            }
            else
            {
                if (!Global.IsNumeric(valCustomerID) || valCustomerID.Length > 9)
                {
                    parameterErrors.Add("customerID must be numeric.  Max of 9 digits.");
                }
                valCustomerID = Helpers.FillZero(valCustomerID, 9);
            }
           
            //parameter errors
            if (parameterErrors.Count > 0)
            {
                // With one bad input the text is just that message, with no separator.
                string error = String.Join(", ", parameterErrors.ToArray());
                return FusionService.ErrorResult("8888", error);
            }


            // Sets the same three fields as GetReceivableAccount.
            request.ACTION = "I";
            request.MNUM = valUserNumber;
            request.CSID = valCustomerID;            

            // Executes with the checked values and logs the result before returning it.
            dynamic result = request.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }

        /// <summary>
        /// Get Misc Recievables ACH Info by customerID - KRAPI436
        /// </summary>
        /// <param name="customerID">required</param>
        /// <returns>Returns Misc Recievables ACH Payment Information.</returns>
        [HttpGet]
        [Route("PendingPayment/{customerID}")]
        public Result GetPendingPayment(string customerID)
        {
            // There is no validation list in this action. The decoded customerID goes straight
            // into CSID with no required, digit or length check and no Helpers.FillZero, so it
            // reaches the request in the form the caller sent.
            dynamic request = new FusionService("KRAPI436", Request);

            //Authenticate partner using 3Scale and receive remaining calls
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            request.ACTION = "I";
            // Only URL decoding is applied; the value is neither trimmed nor upper-cased.
            request.CSID = HttpUtility.UrlDecode(customerID);            

            // Always executed, since nothing here can return early.
            dynamic result = request.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }

        /// <summary>
        /// Get misc recievables customer Type info by customerID - K1190API
        /// </summary>
        /// <param name="customerID">required</param>
        /// <returns>Returns Misc Recievables Customer Type Information.</returns>
        [HttpGet]
        [Route("MiscReceivablesCustomerTypeInfo/{customerID}")]
        public Result GetMiscReceivablesCustomerTypeInfo(string customerID)
        {
            // This program uses AT_AT_ACTN and AT_AT_CSID instead of ACTION and CSID.
            dynamic request = new FusionService("K1190API", Request);

            //Authenticate partner using 3Scale and receive remaining calls
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            request.AT_AT_ACTN = "I";
            // The customerID is decoded but otherwise unchecked and unchanged.
            request.AT_AT_CSID = HttpUtility.UrlDecode(customerID);            

            dynamic result = request.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }

        /// <summary>
        /// Get Misc Recievables Amount Due by locationID - MRAPIV02
        /// </summary>
        /// <param name="locationID">required</param>
        /// <returns>Returns Misc Recievables Amount Due information.</returns>
        [HttpGet]
        [Route("MiscReceivablesBalance/{locationID}")]
        public Result GetMiscReceivablesBalance(string locationID)
        {
            // Takes a locationID rather than a customerID.
            dynamic request = new FusionService("MRAPIV02", Request);

            //Authenticate partner using 3Scale and receive remaining calls
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // LOCID is the only field set. No ACTION is assigned and no validation runs, so the
            // decoded value is sent as given.
            request.LOCID = HttpUtility.UrlDecode(locationID);            

            // Always executed; there is no early return in this action.
            dynamic result = request.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }

        /// <summary>
        /// Get Misc Recievables Amount Due by customerID - MRAPII07
        /// </summary>
        /// <param name="customerID">required</param>
        /// <returns>Returns Misc Recievables Amount Due information.</returns>
        [HttpGet]
        [Route("MiscReceivablesBalanceByCustID/{customerID}")]
        public Result GetMiscReceivablesBalanceByCustID(string customerID)
        {
            // Looks up the amount due by customer instead of by location, and does validate its
            // input.
            dynamic request = new FusionService("MRAPII07", Request);

            //Authenticate partner using 3Scale and receive remaining calls
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            List<string> parameterErrors = new List<string>();

            //customerID
            string valCustomerID = customerID;
            // Decoded and upper-cased, then held to the same required, digit and 9-character rules
            // as the other customer IDs.
            valCustomerID = HttpUtility.UrlDecode(valCustomerID).ToUpper();
            if (string.IsNullOrWhiteSpace(valCustomerID))
            {
                parameterErrors.Add("customerID is required.");
            }
            else
            {
                if (!Global.IsNumeric(valCustomerID) || valCustomerID.Length > 9)
                {
                    parameterErrors.Add("customerID must be numeric.  Max of 9 digits.");
                }
                valCustomerID = Helpers.FillZero(valCustomerID, 9);
            }

            //parameter errors
            if (parameterErrors.Count > 0)
            {
                string error = String.Join(", ", parameterErrors.ToArray());
                // Only customerID can fail here, so the text is a single message.
                return FusionService.ErrorResult("8888", error);
            }

            // This program takes the customer ID in CSTID, not CSID, and no ACTION field is set.
            request.CSTID = valCustomerID;

            dynamic result = request.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }

        /// <summary>
        /// GetAmountDue: Get Charge data. - MRAPII20
        /// </summary>
        /// <returns></returns> 

        [HttpGet]
        [Route("AmountDue")]
        public Result GetAmountDue()
        {

            // Nothing is assigned to this request before Execute. PostSearchAmountDue uses the
            // same program with its fields filled in.
            dynamic MRAPII20 = new FusionService("MRAPII20", Request);

            //Authenticate partner using 3Scale and receive remaining calls
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Executes immediately after authorization since there are no inputs to check.
            dynamic result = MRAPII20.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;

        }

        /// <summary>
        /// PostSearchAmountDue: Get charge data by masterID or customerID.
        /// </summary>
        /// &lt;fieldset&gt; 
        /// &lt;table&gt;
        /// &lt;thead&gt;
        /// &lt;tr align="left"&gt;
        /// &lt;th&gt;Label&lt;/th&gt;
        /// &lt;th&gt;Name&lt;/th&gt;
        /// &lt;th&gt;Type&lt;/th&gt;
        /// &lt;th&gt;Max. Count&lt;/th&gt;
        /// &lt;/tr&gt;
        /// &lt;/thead&gt;
        /// &lt;tbody&gt;
        /// &lt;tr&gt;
        ///  &lt;td&gt;Master Id&lt;/td&gt;
        ///  &lt;td&gt;masterID&lt;/td&gt;
        ///  &lt;td&gt;string&lt;/td&gt;
        ///  &lt;td&gt;9&lt;/td&gt;
        /// &lt;/tr&gt;
        /// &lt;tr&gt;
        ///  &lt;td&gt;Customer Id&lt;/td&gt;
        ///  &lt;td&gt;customerID&lt;/td&gt;
        ///  &lt;td&gt;string&lt;/td&gt;
        ///  &lt;td&gt;9&lt;/td&gt;
        /// &lt;/tr&gt;
        /// &lt;tr&gt;
        ///  &lt;td&gt;Select Amount Due&lt;/td&gt;
        ///  &lt;td&gt;selectAmountDue&lt;/td&gt;
        ///  &lt;td&gt;string&lt;/td&gt;
        ///  &lt;td&gt;1&lt;/td&gt;
        /// &lt;/tr&gt;
        /// &lt;tr&gt;
        ///  &lt;td&gt;Rows&lt;/td&gt;
        ///  &lt;td&gt;rows&lt;/td&gt;
        ///  &lt;td&gt;string&lt;/td&gt;
        ///  &lt;td&gt;9&lt;/td&gt;
        /// &lt;/tr&gt;
        /// &lt;/tbody&gt;
        /// &lt;/table&gt; 
        /// &lt;/fieldset&gt; 
        /// <returns>Returns the matching charge data.</returns>

        [HttpPost]
        [Route("SearchAmountDue")]
        public Result PostSearchAmountDue([FromBody]FormDataCollection formData)
        {
            // Same program as GetAmountDue, here with search fields set from the form body.
            dynamic MRAPII20 = new FusionService("MRAPII20", Request);

            //Authenticate partner using 3Scale and receive remaining calls
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Only format problems are collected here; none of the four fields is required.
            List<string> parameterErrors = new List<string>();

            //masterID
            string valMasterID = formData.Get("masterID") ?? "";
            // masterID is optional. A blank value is sent as "", and otherwise the same digit,
            // length and Helpers.FillZero rules as the required IDs apply.
            valMasterID = HttpUtility.UrlDecode(valMasterID).Trim();
            if (string.IsNullOrWhiteSpace(valMasterID))
            {
                valMasterID = "";
            }
            else
            {
                //numeric and length
                if (!Global.IsNumeric(valMasterID) || valMasterID.Length > 9)
                {
                    parameterErrors.Add("masterID is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                valMasterID = Helpers.FillZero(valMasterID, 9);
            }

            //customerID
            string valCustomerID = formData.Get("customerID") ?? "";
            // customerID is also optional, so a body with both IDs empty still executes.
            valCustomerID = HttpUtility.UrlDecode(valCustomerID).Trim();
            if (string.IsNullOrWhiteSpace(valCustomerID))
            {
                valCustomerID = "";
            }
            else
            {
                //numeric and length
                if (!Global.IsNumeric(valCustomerID) || valCustomerID.Length > 9)
                {
                    parameterErrors.Add("customerID is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                valCustomerID = Helpers.FillZero(valCustomerID, 9);
            }


            //selectAmountDue
            string valSelectAmountDue = formData.Get("selectAmountDue") ?? "";    
            // selectAmountDue is checked only for length: any single character or a blank passes,
            // and "YES" fails because it has three characters.
            valSelectAmountDue = HttpUtility.UrlDecode(valSelectAmountDue).Trim();
            if (string.IsNullOrWhiteSpace(valSelectAmountDue))
            {
                valSelectAmountDue = "";
            }
            else if (valSelectAmountDue.Length > 1)
            {
                parameterErrors.Add("selectAmountDue is invalid.  Muist be Y/N.");
            }

            //rows
            string valRows = formData.Get("rows") ?? "";
            // rows is decoded but not trimmed, so surrounding spaces are part of what
            // Global.IsNumeric and the 9-character limit see.
            valRows = HttpUtility.UrlDecode(valRows);
            if (string.IsNullOrWhiteSpace(valRows))
            {
                valRows = "";
            }
            else if (!Global.IsNumeric(valRows) || valRows.Length > 9)
            {
                // A valid rows value is sent as typed, without Helpers.FillZero.
                parameterErrors.Add("rows is invalid.  Max length is 9 digits.");
            }

            //parameter errors
            if (parameterErrors.Count > 0)
            {
                // Messages follow field order: masterID, customerID, selectAmountDue, rows.
                string error = String.Join(", ", parameterErrors.ToArray());
                return FusionService.ErrorResult("8888", error);
            }

            // All four search fields are assigned even when blank.
            MRAPII20.SLTAMTDUE = valSelectAmountDue;
            MRAPII20.LASTMNUM = valMasterID;
            MRAPII20.LASTCSID = valCustomerID;
            MRAPII20.ROWS = valRows;

            // Reached only when every supplied field passed its check.
            dynamic result = MRAPII20.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }

        /// <summary>
        /// PostCharge: Post Misc Reciavable Charge.
        /// </summary>
        /// &lt;fieldset&gt; 
        /// &lt;table&gt;
        /// &lt;thead&gt;
        /// &lt;tr align="left"&gt;
        /// &lt;th&gt;Label&lt;/th&gt;
        /// &lt;th&gt;Name&lt;/th&gt;
        /// &lt;th&gt;Type&lt;/th&gt;
        /// &lt;th&gt;Max. Count&lt;/th&gt;
        /// &lt;/tr&gt;
        /// &lt;/thead&gt;
        /// &lt;tbody&gt;
        /// &lt;tr&gt;
        ///  &lt;td&gt;Customer ID&lt;/td&gt;
        ///  &lt;td&gt;customerID&lt;/td&gt;
        ///  &lt;td&gt;string&lt;/td&gt;
        ///  &lt;td&gt;9&lt;/td&gt;
        /// &lt;/tr&gt;
        /// &lt;tr&gt;
        ///  &lt;td&gt;Location ID&lt;/td&gt;
        ///  &lt;td&gt;locationID&lt;/td&gt;
        ///  &lt;td&gt;string&lt;/td&gt;
        ///  &lt;td&gt;9&lt;/td&gt;
        /// &lt;/tr&gt;
        /// &lt;tr&gt;
        ///  &lt;td&gt;Charge Code&lt;/td&gt;
        ///  &lt;td&gt;chargeCode&lt;/td&gt;
        ///  &lt;td&gt;string&lt;/td&gt;
        ///  &lt;td&gt;5&lt;/td&gt;
        /// &lt;/tr&gt;
        /// &lt;tr&gt;
        ///  &lt;td&gt;Charge Amount&lt;/td&gt;
        ///  &lt;td&gt;chargeAmt&lt;/td&gt;
        ///  &lt;td&gt;string&lt;/td&gt;
        ///  &lt;td&gt;11&lt;/td&gt;
        /// &lt;/tr&gt;
        /// &lt;tr&gt;
        ///  &lt;td&gt;Chrg Desc&lt;/td&gt;
        ///  &lt;td&gt;chargeDesc&lt;/td&gt;
        ///  &lt;td&gt;string&lt;/td&gt;
        ///  &lt;td&gt;25&lt;/td&gt;
        /// &lt;/tr&gt;
        /// &lt;tr&gt;
        ///  &lt;td&gt;Chrg Comment&lt;/td&gt;
        ///  &lt;td&gt;chargeComment&lt;/td&gt;
        ///  &lt;td&gt;string&lt;/td&gt;
        ///  &lt;td&gt;25&lt;/td&gt;
        /// &lt;/tr&gt;
        /// &lt;tr&gt;
        ///  &lt;td&gt;Trans Date&lt;/td&gt;
        ///  &lt;td&gt;transDate&lt;/td&gt;
        ///  &lt;td&gt;string&lt;/td&gt;
        ///  &lt;td&gt;6&lt;/td&gt;
        /// &lt;/tr&gt;
        /// &lt;/tbody&gt;
        /// &lt;/table&gt;
        /// &lt;/fieldset&gt; 
        /// 
        /// <returns>Returns the result of posting the charge.</returns>

        [HttpPost]
        [Route("Charge")]
        public Result PostCharge([FromBody]FormDataCollection formData)
        {
            // The only action here that posts a charge. It needs a customer ID, a charge code and
            // an amount; the remaining fields have defaults.
            dynamic MRAPI005F = new FusionService("MRAPI005F", Request);

            //Authenticate partner using 3Scale and receive remaining calls
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Required-field and format messages for all seven inputs gather here before any early
            // return.
            List<string> parameterErrors = new List<string>();

            //customerID
            string valCustomerID = formData.Get("customerID") ?? "";
            // The customer ID is required and trimmed, then held to digits and at most 9
            // characters.
            valCustomerID = HttpUtility.UrlDecode(valCustomerID).Trim();            
            if (string.IsNullOrWhiteSpace(valCustomerID))
            {
                parameterErrors.Add("customerID is required.");
            }
            else
            {
                //numeric and length
                if (!Global.IsNumeric(valCustomerID) || valCustomerID.Length > 9)
                {
                    parameterErrors.Add("customerID is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                // Helpers.FillZero at width 9 runs even after a failed check, but a failed check
                // stops execution.
                valCustomerID = Helpers.FillZero(valCustomerID, 9);
            }

            //locationID
            string valLocationID = formData.Get("locationID") ?? "";
            valLocationID = HttpUtility.UrlDecode(valLocationID).Trim();
            // A blank locationID is replaced by the nine-character string "000000000" instead of
            // being reported, so PXCLOC is never empty.
            if (string.IsNullOrWhiteSpace(valLocationID))
            {
                valLocationID = "000000000";
            }
            else
            {
                //numeric and length
                if (!Global.IsNumeric(valLocationID) || valLocationID.Length > 9)
                {
                    parameterErrors.Add("locationIDVal is invalid.  Must be numeric.  Max length is 9 digits.");
                }
                // A supplied location gets the same digit, 9-character and Helpers.FillZero
                // treatment as the customer ID.
                valLocationID = Helpers.FillZero(valLocationID, 9);
            }

            //chrgCode
            string valChrgCode = formData.Get("chargeCode") ?? "";
            // chargeCode is required and limited to 5 characters. It is not digit-checked or
            // upper-cased.
            valChrgCode = HttpUtility.UrlDecode(valChrgCode).Trim();
            if (string.IsNullOrWhiteSpace(valChrgCode))
            {
                parameterErrors.Add("Charge Code is required.");
            }
            else if (valChrgCode.Length > 5)
            {
                parameterErrors.Add("chargeCode is invalid.  Must be 5 characters or less.");
            }

            //chargeAmt
            string valChargeAmt = formData.Get("chargeAmt") ?? "";
            // chargeAmt is required and limited to 11 characters, but its format is not checked
            // here. Both "12.50" and "abc" pass and are sent as text.
            valChargeAmt = HttpUtility.UrlDecode(valChargeAmt).Trim();
            if (string.IsNullOrWhiteSpace(valChargeAmt))
            {
                parameterErrors.Add("Charge Amount is required.");
            }
            else if (valChargeAmt.Length > 11)
            {
                parameterErrors.Add("chargeCode is invalid.  Must be 11 characters or less.");
            }

            //chargeDesc
            string valChrgDesc = formData.Get("chargeDesc") ?? "";
            // chargeDesc is optional: blank becomes "", and longer input is cut by
            // Helpers.Truncate at 25.
            valChrgDesc = HttpUtility.UrlDecode(valChrgDesc).Trim();
            if (string.IsNullOrWhiteSpace(valChrgDesc))
            {
                valChrgDesc = "";
            }
            else
            {
                valChrgDesc = Helpers.Truncate(valChrgDesc, 25);                
            }

            //chargeComment
            string valChrgCommt = formData.Get("chargeComment") ?? "";
            // chargeComment follows the same optional, truncate-at-25 rule as the description.
            valChrgCommt = HttpUtility.UrlDecode(valChrgCommt).Trim();
            if (string.IsNullOrWhiteSpace(valChrgCommt))
            {
                valChrgCommt = "";
            }
            else
            {
                valChrgCommt = Helpers.Truncate(valChrgCommt, 25);                
            }

            //transDate
            string valTransDate = formData.Get("transDate") ?? "";
            // Like rows, the date is decoded without Trim.
            valTransDate = HttpUtility.UrlDecode(valTransDate);
            // A supplied date must pass Global.IsValidMMddyy and be no longer than 6 characters,
            // and is then sent as given.
            if (string.IsNullOrWhiteSpace(valTransDate))
            {
                // When omitted, the server's local current date is used, formatted as two-digit
                // month, day and year with no separators, giving six characters.
                valTransDate = System.DateTime.Now.ToString("MMddyy");
            }
            else if (!Global.IsValidMMddyy(valTransDate) || valTransDate.Length > 6)
            {
                parameterErrors.Add("transDateVal is invalid.  Must be yyMMdd.  Max length is 6 digits.");
            }

            //parameter errors
            if (parameterErrors.Count > 0)
            {
                // With customerID and chargeCode both blank the text is "customerID is required.,
                // Charge Code is required.".
                string error = String.Join(", ", parameterErrors.ToArray());
                return FusionService.ErrorResult("8888", error);
            }

            // Field assignments do not follow the validation order. PXCLOC carries either the
            // Helpers.FillZero result or "000000000".
            MRAPI005F.PXCSID = valCustomerID;
            MRAPI005F.PXCRCD = valChrgCode;
            MRAPI005F.PXCTDS = valChrgDesc;
            MRAPI005F.PXCTAM = valChargeAmt;
            MRAPI005F.PXCTCM = valChrgCommt;
            MRAPI005F.PXTDAT = valTransDate;
            // PXAPCD is always sent as an empty string; no form field feeds it.
            MRAPI005F.PXAPCD = "";
            MRAPI005F.PXCLOC = valLocationID;
            // PXBBL_HASH is likewise always sent empty.
            MRAPI005F.PXBBL_HASH = "";

            // Executes only after every required field is present and every supplied field has
            // passed its check.
            dynamic result = MRAPI005F.Execute();
            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }

    }

}
