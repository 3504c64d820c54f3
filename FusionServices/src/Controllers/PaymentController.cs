/*
 * Exposes Web API endpoints that post payments and batch jobs to the host payment service. Form
 * fields are checked and normalized into a PostPaymentFormBody, written into SOAP XML built from
 * template files under ProcedureMetadata, and posted. The host reply is reduced to a Result
 * holding ErrorCode, ErrorMessage, status and routing id. Most payment routes run Validate, add
 * route-specific key rules, then call CreatePaymentXml and SendPaymentRequest, which parses the
 * reply through Response2XML. Validate and the CE/PE routes store AddtlFeeAmount, FeeCode and
 * bConvenienceFee in fields that CreatePaymentXml reads later, so those calls must run in that
 * order on one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Web.Http;

using System.Xml;
using System.Configuration;

using FusionServices.Models;
using FusionServices.CRPayment;
using System.Net.Http.Formatting;
using System.Web;

using System.IO;
using NLog;
using NLog.Targets;


namespace FusionServices.Controllers
{
    /// <summary>
    /// Every route below is relative to this prefix, so PostPaymentCS answers POSTs to
    /// v2/Naviline/Payment/CS and PostPaymentCSPlan answers v2/Naviline/Payment/CS/Plan.
    /// </summary>
    [RoutePrefix("v2/Naviline/Payment")]
    public class PaymentController : ApiController
    {
        /// <summary>
        /// Static and shared by all requests. Primer's once-a-day check reads back the file that
        /// the NLog target named "logfile" writes for this logger, so the marker line it logs must
        /// reach that target.
        /// </summary>
        static readonly NLog.Logger classLogger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Filled by Validate from the AddtlFeeAmount form field, then read by CreatePaymentXml as
        /// the paymentAmount of the convenience-fee detail. Routes that never call Validate on this
        /// instance leave it at its empty initial value.
        /// </summary>
        private string AddtlFeeAmount = "";
        /// <summary>
        /// Assigned only by PostPaymentCE and PostPaymentPE. When it is non-empty, CreatePaymentXml
        /// writes it into the main detail's addtlFeeCode and appends an extra summary detail, so
        /// other routes produce no summary detail.
        /// </summary>
        private string FeeCode = "";
        // PaymentController class variables
        private NLog.LogLevel debugLevel = LogLevel.Trace;
        /// <summary>
        /// True when the request carries a non-blank AddtlFeeCode. Validate resets it on entry and
        /// sets it again from the form, and CreatePaymentXml recomputes it from AddtlFeeCode's
        /// length when no detail list is given. Both AfcMiscRevFlag defaulting and the amount
        /// reconciliation depend on it.
        /// </summary>
        private bool bConvenienceFee = false;
        /// <summary>
        /// Holds the label of the last step reached. Several catch blocks append it as "Last
        /// action:", so the error text of a failed call names the step where it stopped. For
        /// example, a failure inside CreatePaymentXml while filling the header reports
        /// "CreatePaymentXml - CRpaymentHDR".
        /// </summary>
        private string debugMsg;



        /// <summary>
        ///  Uses SPS web service to post a payment through the Payment Gateway
        /// </summary>
        /// <param name="formData">--Required
        /// ApplCode - 2 char application code:
        ///   CX,CE,CS,MR,PZ,ET
        /// ForeignKey - 36 char payment reference number
        /// PaymentDate - yyyymmdd (8 char) payment date
        /// TotalPaidAmount - Decimal amount in form of 0.00 (no commas or $ signs) this is the total payment amount. Should match PaymentAmount or (PaymentAmount + AddtlFeeAmount)
        /// PaymentAmount - Decimal amount in form of 0.00 (no commas or $ signs) 
        ///
        /// --Optional
        /// OrigCode - 2 char device code: 11=Internet, 15=Phone Payment, 21=Payment Kiosk.  Default is 11.
        /// Modifier - 1 char additional info: C=Speciality*
        /// LinkedForeignKey - 15 char account number minus the application code and check digit. This is not typically used for Internet Payments. 
        /// SpecialNote - 30 char note, usually used for special instructions and internal use.
        /// TenderProcessFlag - 1 char Indicates whether to build the tender entry and run a CR6001 cash receipt. 
        ///   Y=Build tender and run receipt*
        ///   P=Build tender but do not run receipt*
        ///   T=Apply existing tender (Uses OverRideTenderMethod, building new tender may be bypassed, if prior tender entry is still active)
        ///   N=Do not apply payment on cash receipt, i.e., mark the cash receipt as unavailable. Just Post the payment.
        /// PaymentTime - HHmmss (6 char) payment request time - defaults to current time
        /// PaymentStatus - 2 char - defaults to 99=Manual Payment
        /// OverrideTenderMethod - 2 char  Used to override the tender method when OrigCode does not contain the desired tender method.
        /// Comment1 - 30 char Optional Cash Receipt Comment
        /// Comment2 - 30 char Optional Cash Receipt Comment
        /// Comment3 - 30 char Optional Cash Receipt Comment
        /// Comment4 - 30 char Cash Receipt Comment or ImageOnly printer code
        /// AuthCode - 6 char  used when PaymentStatus = 20-Approved
        /// CardType - 10 char Credit Card Type
        /// CardNumber - Credit card number
        /// OperatorID - 10 char.  Optional.
        /// BatchDate - CyyMMdd (7 char). Optional.
        /// BatchNbr - 2 digit. Optional.
        /// ReceiptNbr - 7 digit. Optional.
        /// TenderSeqNbr - 11 digit. Optional.
        /// ReferenceNumber - 15 char. Optional.
        /// OtherKeyFld - 30 char.  ex P/ permit number, C/ Case, T/ Case number
        /// CommentSpcInstr - 30 char.  Additional comment field
        /// Quantity - Must contain decimal point and allow 2 decimal places. Defaults to 1.00
        /// PaymentDesc - 25 char payment description to print on cash receipt.
        /// CustomerID - 9 digit customer ID. 
        /// LocationID - 9 digit location ID.  
        /// ServiceCode - 2 char for all payments along with LienableNonlienable code
        /// LienableNonlienableCode - 1 char for all payments along with ServiceCode
        /// LienNbr - 9 digit Lien number
        /// CitationNbr - 10 char Citation Number
        /// CaseNbr - Case Number
        /// StockNbr - 11 char Stock Number
        /// BankCode - 2 char.
        /// ProjectNbr - 6 char
        /// CreditAcct - 50 char.
        /// DebitAcct - 50 char.
        /// PaymentComment - 25 char. Optional extra text. truncated.
        /// AddtlFeeCode - 5 char used for adding additional service fee codes.
        /// AfcMiscRevFlag - 1 char Y or N.
        /// AddtlFeeAmount - decimal format.  Must be added to PaymentAmount when calculating TotalPaidAmount.
        /// </param>
        /// <returns>Result list contains
        /// List element 1 is the ErrorCode. Values - 0000 is no error; 8888-validation error; 9994-web service error; 9996-mainframe data validation error
        /// List element 2 is ErrorMessage.  Details in event of above errors.
        /// List element 3 is the response (first half) from the host - status = OK or Error; Unable to read status from result.
        /// List element 4 is the remaining response from the host - routingId from cash receipt.</returns>
        /// 
        [HttpPost]
        [Route("Utilities")]
        public Result PostPayment([FromBody] FormDataCollection formData)
        {
            debugMsg = "PostPayment - IN";
            classLogger.Log(debugLevel, debugMsg);

            // Authorization runs before the try block, so whatever Authorize throws is not turned
            // into a 9994 result here. It receives this action's MethodInfo.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());
            Credentials userCredentials = new Credentials();

            // Primer runs before validation, so even a request that fails validation can trigger
            // the daily warm-up. SendPaymentRequest calls Primer again. That second call normally
            // returns early because the first one has already logged today's "Primer - IN" marker.
            Primer();
            try
            {
                PostPaymentFormBody paymentRequest = new PostPaymentFormBody();
                // Validate fills paymentRequest in place and collects every problem instead of
                // stopping at the first one. The 8888 message therefore lists them all, joined by
                // ", ", for example "ForeignKey is required, PaymentAmount is required."
                List<string> validationList = Validate(formData, paymentRequest);
                // The CX default is applied after Validate, so a missing ApplCode is never an
                // error on this route. Any other code of up to two characters that the caller
                // sends is accepted as given.
                if (string.IsNullOrWhiteSpace(paymentRequest.ApplCode))
                {
                    paymentRequest.ApplCode = "CX";
                }
                // Validation failures return only the ErrorCode and ErrorMessage entries, while
                // success and exception paths return four. Callers must not assume a fixed entry
                // count.
                if (validationList.Count > 0)
                {
                    return FusionService.BuildResultList(
                        new string[] { "ErrorCode", "ErrorMessage" },
                        new string[] { "8888", string.Join(", ", validationList.ToArray()) });
                }

                // CreatePaymentXml loads the template files from disk and fills them in. OuterXml
                // serializes the whole envelope to the string that SendPaymentRequest posts.
                string xmlText = CreatePaymentXml(paymentRequest).OuterXml;
                return SendPaymentRequest(xmlText);
            }
            catch (Exception ex)
            {
                // Any exception from building or sending lands here. Examples are a missing
                // template file, a template node that SelectSingleNode cannot find, or a
                // WebException from UploadData. The caller gets 9994 with the exception text and
                // RoutingID "0".
                string errResponse = "Error";
                string errMsg = ex.Message;
                classLogger.Log(LogLevel.Error, errMsg);
                return FusionService.BuildResultList(
                    new string[] { "ErrorCode", "ErrorMessage", "ErrorResponse", "RoutingID" },
                    new string[] { "9994", errMsg, errResponse, "0" });
            }
        }

        /// <summary>
        ///  Uses SPS web service to submit a batch post request
        /// </summary>
        /// <param name="formData">
        /// appCode = Required. Application code of the batch.
        /// jobData = Required. Job data passed to the batch post service.
        /// </param>
        /// <returns>Result list contains
        /// List element 1 is the ErrorCode. Values - 0000 is no error; 8888-validation error; 9994-web service error
        /// List element 2 is ErrorMessage.  Details in event of above errors.
        /// List element 3 is the response from the host - status; Unable to read status from result.
        ///</returns>
        ///
        [HttpPost]
        [Route("BatchRequest")]
        public Result PostBatchRequest([FromBody] FormDataCollection formData)
        {
            // Authorization is checked before the try, as in PostPayment, so anything it throws
            // escapes as is.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());
            Credentials userCredentials = new Credentials();

            List<string> validationList = new List<string>();
            try
            {
                // A missing key is read as "" and then URL-decoded, so a "+" in the value becomes
                // a space. Both appCode and jobData are required, and both errors can be reported
                // together in one 8888 result.
                string appCode = formData.Get("appCode") ?? "";
                appCode = HttpUtility.UrlDecode(appCode);
                if (string.IsNullOrWhiteSpace(appCode))
                {
                    validationList.Add("App Code is required.");
                }

                string jobData = formData.Get("jobData") ?? "";
                jobData = HttpUtility.UrlDecode(jobData);
                if (string.IsNullOrWhiteSpace(jobData))
                {
                    validationList.Add("Job Data is required.");
                }

                if (validationList.Count > 0)
                {
                    return FusionService.BuildResultList(
                        new string[] { "ErrorCode", "ErrorMessage" },
                        new string[] { "8888", string.Join(", ", validationList.ToArray()) });
                }

                // The batch path builds its XML from BatchPost.xml and posts it through
                // SendBatchPostRequest. Unlike the payment paths, it never calls Primer.
                string xmlText = CreateBatchRequestXml(appCode, jobData).OuterXml;
                return SendBatchPostRequest(xmlText);
            }
            catch (Exception ex)
            {
                // Template, node or transport failures become 9994 with RoutingID "0". These are
                // the same four entries that the payment routes return on exceptions.
                string errResponse = "Error";
                string errMsg = ex.Message;
                classLogger.Log(LogLevel.Error, errMsg);
                return FusionService.BuildResultList(
                    new string[] { "ErrorCode", "ErrorMessage", "ErrorResponse", "RoutingID" },
                    new string[] { "9994", errMsg, errResponse, "0" });
            }
        }






        /// <summary>
        /// Uses SPS web service (client proxy) to post a payment through the Payment Gateway.
        /// Falls back to posting the XML directly when the host reports an unrecognized message version.
        /// </summary>
        /// <returns>Result list contains
        /// List element 1 is the ErrorCode. Values - 0000 is no error; 9995-validation error; 9992-exception calling the host; 9993-host returned Error
        /// List element 2 is ErrorMessage.  Details in event of above errors.
        /// List element 3 is the response from the host.</returns>
        /// 
        [HttpPost]
        [Route("Utilities/Old")]
        public Result PostPaymentOld([FromBody] PostPaymentFormBody formBody)
        {
            debugMsg = "PostPayment - IN";
            classLogger.Log(debugLevel, debugMsg);

            // Authorization runs outside any try, before the body's own validation.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());
            Credentials userCredentials = new Credentials();

            // PostPaymentFormBody.Validate is the model's own check and is not the controller's
            // Validate. Its errors come back as 9995 rather than 8888, and none of the
            // controller's defaults (OrigCode 11, Quantity 1.00, AfcMiscRevFlag Y) are applied on
            // this path.
            List<string> validationList = formBody.Validate();
            if (validationList.Count > 0)
            {
                return FusionService.BuildResultList(
                    new string[] { "ErrorCode", "ErrorMessage" },
                    new string[] { "9995", string.Join(", ", validationList.ToArray()) });
            }

            // On this route Primer runs only after the body has passed validation, unlike
            // PostPayment, which primes first.
            Primer();

            crWebPymtRequest req = new crWebPymtRequest();

            debugMsg = "PostPayment - CRpaymentSEC";
            classLogger.Log(debugLevel, debugMsg);
            // Security block for the proxy call. User and password come from Credentials, and the
            // user name is the fixed "Fusion".
            CRpaymentSEC req_sec = new CRpaymentSEC
            {
                userID = userCredentials.User,
                userPW = userCredentials.Password,
                userName = "Fusion"
            };

            debugMsg = "PostPayment - CRpaymentENV";
            classLogger.Log(debugLevel, debugMsg);
            // Environment block taken from Global settings, with additionalLib and suffix left
            // blank. Primer and the ENV nodes in CreatePaymentXml use the same Global values.
            CRpaymentENV req_env = new CRpaymentENV
            {
                programLib = Global.ProgramLibrary,
                dataLib = Global.DataLibrary,
                application = Global.AppCode,
                environment = Global.Env,
                additionalLib = "",
                suffix = ""
            };

            debugMsg = "PostPayment - CRpaymentDTL";
            classLogger.Log(debugLevel, debugMsg);
            // Walks through the same fields and conversions that the CRpaymentDTL initializer
            // uses, logging each field name first. If a conversion throws, the last trace line
            // names the failing field. debugLevel starts as Trace and nothing shown changes it, so
            // the block runs on every call, and its own conversions throw exactly as the
            // initializer's would.
            if (LogLevel.Trace == debugLevel)
            {
                debugMsg = "PostPayment - CRpaymentDTL - AddtlFeeCode";
                classLogger.Log(debugLevel, debugMsg);
                string tempStr = formBody.AddtlFeeCode;
                debugMsg = "PostPayment - CRpaymentDTL - AfcMiscRevFlag";
                classLogger.Log(debugLevel, debugMsg);
                tempStr = formBody.AfcMiscRevFlag;
                debugMsg = "PostPayment - CRpaymentDTL - OtherKeyFld";
                classLogger.Log(debugLevel, debugMsg);
                tempStr = formBody.OtherKeyFld;
                debugMsg = "PostPayment - CRpaymentDTL - CommentSpcInstr";
                classLogger.Log(debugLevel, debugMsg);
                tempStr = formBody.CommentSpcInstr;
                debugMsg = "PostPayment - CRpaymentDTL - CommentSpcInstr";
                classLogger.Log(debugLevel, debugMsg);
                tempStr = formBody.CommentSpcInstr;
                debugMsg = "PostPayment - CRpaymentDTL - Quantity";
                classLogger.Log(debugLevel, debugMsg);
                // Convert.ToDecimal returns 0 for a null string and throws FormatException for ""
                // or non-numeric text. Quantity therefore falls back to "1" only when it is null;
                // for example, "2.50" becomes 2.50m.
                decimal tempDecimal = Convert.ToDecimal(formBody.Quantity ?? "1");
                debugMsg = "PostPayment - CRpaymentDTL - PaymentAmount " + formBody.PaymentAmount;
                classLogger.Log(debugLevel, debugMsg);
                // A PaymentAmount of "12,34" or "$5.00" would normally throw here, and that
                // exception escapes the action because no try surrounds this block.
                tempDecimal = Convert.ToDecimal(formBody.PaymentAmount);
                debugMsg = "PostPayment - CRpaymentDTL - PaymentDesc";
                classLogger.Log(debugLevel, debugMsg);
                tempStr = formBody.PaymentDesc;
                debugMsg = "PostPayment - CRpaymentDTL - CustomerID " + formBody.CustomerID;
                classLogger.Log(debugLevel, debugMsg);
                // CustomerID, LocationID, LienNbr and BankCode are all sent as decimals on this
                // path. Leading zeros in a value such as "000012345" are lost, and the proxy
                // receives 12345.
                tempDecimal = Convert.ToDecimal(formBody.CustomerID);
                debugMsg = "PostPayment - CRpaymentDTL - LocationID " + formBody.LocationID;
                classLogger.Log(debugLevel, debugMsg);
                tempDecimal = Convert.ToDecimal(formBody.LocationID);
                debugMsg = "PostPayment - CRpaymentDTL - ServiceCode";
                classLogger.Log(debugLevel, debugMsg);
                tempStr = formBody.ServiceCode;
                debugMsg = "PostPayment - CRpaymentDTL - LienableNonlienableCode";
                classLogger.Log(debugLevel, debugMsg);
                tempStr = formBody.LienableNonlienableCode;
                debugMsg = "PostPayment - CRpaymentDTL - LienNbr";
                classLogger.Log(debugLevel, debugMsg);
                tempDecimal = Convert.ToDecimal(formBody.LienNbr);
                debugMsg = "PostPayment - CRpaymentDTL - CitationNbr";
                classLogger.Log(debugLevel, debugMsg);
                tempStr = formBody.CitationNbr;
                debugMsg = "PostPayment - CRpaymentDTL - CaseNbr";
                classLogger.Log(debugLevel, debugMsg);
                tempStr = formBody.CaseNbr;
                debugMsg = "PostPayment - CRpaymentDTL - StockNbr";
                classLogger.Log(debugLevel, debugMsg);
                tempStr = formBody.StockNbr;
                debugMsg = "PostPayment - CRpaymentDTL - BankCode";
                classLogger.Log(debugLevel, debugMsg);
                tempDecimal = Convert.ToDecimal(formBody.BankCode);
                debugMsg = "PostPayment - CRpaymentDTL - ProjectNbr";
                classLogger.Log(debugLevel, debugMsg);
                tempStr = formBody.ProjectNbr;
                debugMsg = "PostPayment - CRpaymentDTL - CreditAcct";
                classLogger.Log(debugLevel, debugMsg);
                tempStr = formBody.CreditAcct;
                debugMsg = "PostPayment - CRpaymentDTL - DebitAcct";
                classLogger.Log(debugLevel, debugMsg);
                tempStr = formBody.DebitAcct;
                debugMsg = "PostPayment - CRpaymentDTL - PaymentComment";
                classLogger.Log(debugLevel, debugMsg);
                tempStr = formBody.PaymentComment;
            }
            // Builds the detail line for the proxy call. These conversions sit before the try
            // block, so a FormatException here leaves the action instead of producing a 9992
            // result. PaymentDesc defaults to "Payment" only when it is null.
            CRpaymentDTL req_dtl = new CRpaymentDTL
            {

                otherKeyFld = formBody.OtherKeyFld,
                commentSpclInstr = formBody.CommentSpcInstr,
                quantity = Convert.ToDecimal(formBody.Quantity ?? "1"),
                paymentAmount = Convert.ToDecimal(formBody.PaymentAmount),
                paymentDesc = formBody.PaymentDesc ?? "Payment",
                customerID = Convert.ToDecimal(formBody.CustomerID),
                locationID = Convert.ToDecimal(formBody.LocationID),

                addtlFeeCode = formBody.AddtlFeeCode,
                afcMiscRevFlag = formBody.AfcMiscRevFlag,
                serviceCode = formBody.ServiceCode,
                lienableNonlienableCode = formBody.LienableNonlienableCode,
                lienNbr = Convert.ToDecimal(formBody.LienNbr),
                citationNbr = formBody.CitationNbr,
                caseNbr = formBody.CaseNbr,
                stockNbr = formBody.StockNbr,
                bankCode = Convert.ToDecimal(formBody.BankCode),
                projectNbr = formBody.ProjectNbr,
                creditAcct = formBody.CreditAcct,
                debitAcct = formBody.DebitAcct,
                paymentComment = formBody.PaymentComment
            };

            // Date and time come from one DateTime.Now reading, so the two defaults agree even
            // across a second boundary. They are used only when the request omits PaymentDate or
            // PaymentTime.
            DateTime thisMoment = DateTime.Now;
            string dateStr = thisMoment.ToString("yyyyMMdd");
            string timeStr = thisMoment.ToString("HHmmss");
            debugMsg = "PostPayment - CRpaymentHDR";
            classLogger.Log(debugLevel, debugMsg);
            debugMsg = "PostPayment - CRpaymentHDR - ApplCode: " + formBody.ApplCode;
            classLogger.Log(debugLevel, debugMsg);
            debugMsg = "PostPayment - CRpaymentHDR - OrigCode: " + formBody.OrigCode;
            classLogger.Log(debugLevel, debugMsg);
            debugMsg = "PostPayment - CRpaymentHDR - Modifier: " + formBody.Modifier;
            classLogger.Log(debugLevel, debugMsg);
            debugMsg = "PostPayment - CRpaymentHDR - ForeignKey: " + formBody.ForeignKey;
            classLogger.Log(debugLevel, debugMsg);

            // Header for the proxy call. totalPaidAmount is copied from the detail's
            // paymentAmount, not from the request's TotalPaidAmount, so a convenience fee never
            // enters the total on this path. PaymentStatus defaults to "99".
            CRpaymentHDR req_hdr = new CRpaymentHDR
            {
                appCode = formBody.ApplCode,
                origCode = formBody.OrigCode,
                modifier = formBody.Modifier,
                foreignKey = formBody.ForeignKey,
                linkedForeignKey = formBody.LinkedForeignKey,
                specialNote = formBody.SpecialNote,
                tenderProcessFlag = formBody.TenderProcessFlag,
                paymentDate = formBody.PaymentDate ?? dateStr,
                paymentTime = formBody.PaymentTime ?? timeStr,
                paymentStatus = formBody.PaymentStatus ?? "99",
                totalPaidAmount = req_dtl.paymentAmount,
                overrideTenderMethod = formBody.OverrideTenderMethod,
                comment1 = formBody.Comment1,
                comment2 = formBody.Comment2,
                comment3 = formBody.Comment3,
                comment4 = formBody.Comment4,

                authCode = formBody.AuthCode,
                cardType = formBody.CardType,
                cardNumber = formBody.CardNumber
            };

            // The code stays "0000" unless the host returns the status "Error" (9993) or the call
            // throws (9992). message starts as "FAIL" and is overwritten either by the out
            // parameter or by the exception text.
            string response = "0000";
            string message = "FAIL";
            string xmlOut;
            //use this to trap <Message>Unrecognized message version: on the iSeries - use alternate which passes in xml format
            try
            {
                debugMsg = "PostPayment - CustomBinding";
                classLogger.Log(debugLevel, debugMsg);
                // SOAP 1.1 text messages in iso-8859-1 with content type text/xml, carried by an
                // HTTP transport element. The fallback below is triggered when the host rejects
                // this message version.
                CustomBinding cpsBinding = new CustomBinding(
                 new CustomTextMessageBindingElement("iso-8859-1", "text/xml",
                 MessageVersion.Soap11),
                 new HttpTransportBindingElement());

                // Each timeout is read from app settings as whole minutes plus seconds. With no
                // settings, open is 1:00, receive 0:30 and send 1:00. TimeSpan normalizes
                // overflow, so minutes "0" and seconds "90" give 1:30. A non-integer setting makes
                // Convert.ToInt32 throw, which is caught below as 9992.
                int openTimeoutMin = Convert.ToInt32(Global.GetAppSetting("SPS:OpenTimeout", "1"));
                int openTimeoutSec = Convert.ToInt32(Global.GetAppSetting("SPS:OpenTimeoutSec", "0"));
                cpsBinding.OpenTimeout = new TimeSpan(0, openTimeoutMin, openTimeoutSec);

                int receiveTimeoutMin = Convert.ToInt32(Global.GetAppSetting("SPS:ReceiveTimeout", "0"));
                int receiveTimeoutSec = Convert.ToInt32(Global.GetAppSetting("SPS:ReceiveTimeoutSec", "30"));
                cpsBinding.ReceiveTimeout = new TimeSpan(0, receiveTimeoutMin, receiveTimeoutSec);  // 30 seconds

                // The send timeout follows the same minutes-plus-seconds pattern. For example,
                // settings "2" and "15" give 2 minutes 15 seconds.
                int sendTimeoutMin = Convert.ToInt32(Global.GetAppSetting("SPS:SendTimeout", "1"));
                int sendTimeoutSec = Convert.ToInt32(Global.GetAppSetting("SPS:SendTimeoutSec", "0"));
                cpsBinding.SendTimeout = new TimeSpan(0, sendTimeoutMin, sendTimeoutSec); // 1.0 minute

                // "crwebpymtc" is appended straight onto the configured base address, so the base
                // address must already end with the path separator. Primer and SendPaymentRequest
                // compose the endpoint the same way.
                string endpointDescription = Global.GetAppSetting("SPS:iSeriesPaymentService", Global.PaymentService) + "crwebpymtc";

                EndpointAddress cpsEndpointAddress = new EndpointAddress(endpointDescription);
                debugMsg = "PostPayment - SPS:iSeriesPaymentService = " + endpointDescription;
                // Logged at Info through a fresh logger lookup rather than at debugLevel, so the
                // endpoint in use shows up even when trace lines are filtered out.
                NLog.LogManager.GetCurrentClassLogger().Log(LogLevel.Info, debugMsg);

                //Instantiate client to consume cps Service
                crWebPymt_PortTypeClient client = new crWebPymt_PortTypeClient(cpsBinding, cpsEndpointAddress);

                debugMsg = "PostPayment - Before crWebPymt";
                classLogger.Log(debugLevel, debugMsg);
                // Sends all four blocks through the generated proxy. The return value is the host
                // status text, and the host message arrives through the out parameter.
                xmlOut = client.crWebPymt(req_sec, req_env, req_hdr, req_dtl, out message);
                debugMsg = "PostPayment - After crWebPymt";
                classLogger.Log(debugLevel, debugMsg);
                debugMsg = "PostPayment - response = " + xmlOut;
                classLogger.Log(debugLevel, debugMsg);
                debugMsg = "PostPayment - message = " + message;
                classLogger.Log(debugLevel, debugMsg);

                // Only the exact status "Error" maps to 9993. Any other text, including a
                // different case, leaves the code at 0000 and is returned as ErrorResponse.
                if (xmlOut == "Error")
                {
                    response = "9993";
                }
            }
            catch (Exception e)
            {
                debugMsg = "PostPayment - Exception crWebPymt: " + e.Message;
                classLogger.Log(debugLevel, debugMsg);

                // Records the full exception with its stack at Error level under the tag "iSeries
                // Payment", in addition to the trace line above.
                classLogger.ErrorException("iSeries Payment", e);

                message = e.Message;
                // "Exception" is placed in ErrorResponse so callers can tell a failed call from a
                // host status.
                xmlOut = "Exception";

                response = "9992";


                // when the host rejects the message version, post the payment as XML instead
                if (message.Contains("Unrecognized message version"))
                {
                    // Returns the XML fallback's result instead of 9992. formBody has not gone
                    // through the controller's Validate, so AddtlFeeAmount and FeeCode still hold
                    // their empty initial values when CreatePaymentXml reads them.
                    return PostPaymentXML(formBody);
                }
            }

            // This path returns three entries and never a RoutingID.
            return FusionService.BuildResultList(
                new string[] { "ErrorCode", "ErrorMessage", "ErrorResponse" },
                new string[] { response, message, xmlOut });
        }

        /// <summary>
        /// this method is to call the iSeries web service to initialize it.  When it is first called may
        ///     appear to hang about 1 minute while it is initializing and compiling.  Runs once a day, at the first
        ///     Post Payment of the day, so the iSeries service is already compiled when the real call happens.
        /// </summary>
        /// <returns>Returns returnResult data object to caller, or null when the primer already ran today.</returns>
        private Result Primer()
        {
            // The date is formatted as yyyy-MM-dd to match the start of log lines, unlike the
            // yyyyMMdd format used inside payment payloads.
            DateTime currentLocalTime = DateTime.Now;
            string todayStr = currentLocalTime.ToString("yyyy-MM-dd");
            // Resolves the current file of the NLog target named "logfile". An empty name makes
            // File.Exists false, so with no such file target the primer runs on every call.
            string attemptLogFileName = GetLogFileName("logfile");
            // check log file for first attempt today
            if (File.Exists(attemptLogFileName))
            {

                bool foundPrimerAttempt = false;
                string line;
                using (StreamReader readerToExist = new StreamReader(attemptLogFileName))
                {
                    // Reads line by line and stops as soon as a match is found, because the loop
                    // condition also tests the flag. Large log files are scanned from the top each
                    // time.
                    while ((line = readerToExist.ReadLine()) != null && foundPrimerAttempt == false)
                    {
                        // A line counts only if it starts with today's date and contains "Primer -
                        // IN". This works only when the target's layout puts the date in that
                        // format at the start of each line; earlier days' markers are ignored.
                        if (line.Contains("Primer - IN") && line.StartsWith(todayStr))
                        {
                            foundPrimerAttempt = true;
                        }
                    }
                }
                // The callers shown discard the returned Result, so returning null here only means
                // the warm-up was skipped.
                if (foundPrimerAttempt)
                {
                    return null;
                }
            }

            debugMsg = "Primer - IN";
            // Logged at Error rather than debugLevel so the marker is written even when trace
            // output is filtered out. Later calls look for exactly this text, so changing its
            // wording or level makes the primer run on every payment. The marker is written before
            // the call, so a failed warm-up still counts as today's attempt.
            classLogger.Log(LogLevel.Error, debugMsg);
            // get payment info for call to SPS
            Credentials userCredentials = new Credentials();
            crWebPymtRequest primerRequest = new crWebPymtRequest();

            // get API credentials for call to SPS
            CRpaymentSEC primerSec = new CRpaymentSEC
            {
                userID = userCredentials.User,
                userPW = userCredentials.Password,
                userName = "Fusion"
            };

            // Uses the same environment values as a real payment, so the warm-up exercises the
            // same host program and libraries.
            CRpaymentENV primerEnv = new CRpaymentENV
            {
                programLib = Global.ProgramLibrary,
                dataLib = Global.DataLibrary,
                application = Global.AppCode,
                environment = Global.Env,
                additionalLib = "",
                suffix = ""
            };

            debugMsg = "Primer - CRpaymentDTL";
            classLogger.Log(debugLevel, debugMsg);
            // A zero-amount detail with quantity 1 and blank or zero keys. Only paymentDesc and
            // paymentComment identify it as the primer.
            CRpaymentDTL primerDtl = new CRpaymentDTL
            {
                addtlFeeCode = "",
                afcMiscRevFlag = "",
                otherKeyFld = "",
                commentSpclInstr = "",
                quantity = 1m,
                paymentAmount = Convert.ToDecimal("0.00"),
                paymentDesc = "Fusion Primer Payment",
                customerID = 0m,
                locationID = 0m,
                serviceCode = "",
                lienableNonlienableCode = "",
                lienNbr = 0m,
                citationNbr = "",
                caseNbr = "",
                stockNbr = "",
                bankCode = 0m,
                projectNbr = "",
                creditAcct = "",
                debitAcct = "",
                paymentComment = "Fusion Primer"
            };

            DateTime thisMoment = DateTime.Now;
            string dateStr = thisMoment.ToString("yyyyMMdd");
            string timeStr = thisMoment.ToString("HHmmss");
            // Fixed header for the warm-up: application CX, origin 11, foreign key "0", status 99,
            // total 0.00, stamped with the current date and time.
            CRpaymentHDR primerHdr = new CRpaymentHDR
            {
                appCode = "CX",
                origCode = "11",
                modifier = "",
                foreignKey = "0",
                linkedForeignKey = "",
                specialNote = "",
                tenderProcessFlag = "",
                paymentDate = dateStr,
                paymentTime = timeStr,
                paymentStatus = "99",
                totalPaidAmount = Convert.ToDecimal("0.00"),
                overrideTenderMethod = "",
                comment1 = "",
                comment2 = "",
                comment3 = "",
                comment4 = "",

                authCode = "",
                cardType = "",
                cardNumber = ""
            };

            // Same result convention as PostPaymentOld: 0000, 9993 when the host status is
            // "Error", 9992 when the call throws.
            string response = "0000";
            string message = "FAIL";
            string xmlOut;
            try
            {
                debugMsg = "Primer - CustomBinding";
                classLogger.Log(debugLevel, debugMsg);
                CustomBinding cpsBinding = new CustomBinding(
                 new CustomTextMessageBindingElement("iso-8859-1", "text/xml",
                 MessageVersion.Soap11),
                 new HttpTransportBindingElement());

                // Fixed short limits (15 seconds open, 10 receive, 5 send) rather than the SPS
                // settings used for real payments. A slow first call fails quickly, and that
                // failure is caught below.
                cpsBinding.OpenTimeout = new TimeSpan(0, 0, 15); // 15 seconds

                cpsBinding.ReceiveTimeout = new TimeSpan(0, 0, 10); // 10 seconds

                cpsBinding.SendTimeout = new TimeSpan(0, 0, 5);     // 5 seconds

                // Same endpoint composition as the payment paths, so a warm-up reaches the same
                // service that the following payment will call.
                string endpointDescription = Global.GetAppSetting("SPS:iSeriesPaymentService", Global.PaymentService) + "crwebpymtc";

                EndpointAddress cpsEndpointAddress = new EndpointAddress(endpointDescription);
                debugMsg = "Primer - SPS:iSeriesPaymentService = " + endpointDescription;
                NLog.LogManager.GetCurrentClassLogger().Log(LogLevel.Info, debugMsg);

                //Instantiate client to consume cps Service
                crWebPymt_PortTypeClient client = new crWebPymt_PortTypeClient(cpsBinding, cpsEndpointAddress);

                debugMsg = "Primer - Before crWebPymt";
                classLogger.Log(debugLevel, debugMsg);
                // Same proxy operation as PostPaymentOld, carrying the placeholder blocks.
                xmlOut = client.crWebPymt(primerSec, primerEnv, primerHdr, primerDtl, out message);
                debugMsg = "Primer - After crWebPymt";
                classLogger.Log(debugLevel, debugMsg);
                debugMsg = "Primer - response = " + xmlOut;
                classLogger.Log(debugLevel, debugMsg);
                debugMsg = "Primer - message = " + message;
                classLogger.Log(debugLevel, debugMsg);

                // Only the exact "Error" status maps to 9993. Anything else counts as success for
                // the warm-up.
                if (xmlOut == "Error")
                {
                    response = "9993";
                }
            }
            catch (Exception e)
            {
                debugMsg = "Primer - Exception crWebPymt: " + e.Message;
                classLogger.Log(debugLevel, debugMsg);

                classLogger.ErrorException("iSeries Payment", e);

                // Failures of the warm-up call end here and do not propagate, so the payment that
                // triggered priming goes on to its own call.
                message = e.Message;
                xmlOut = "Exception";

                response = "9992";
            }

            // Three-entry result, though the callers shown ignore it.
            return FusionService.BuildResultList(
                new string[] { "ErrorCode", "ErrorMessage", "ErrorResponse" },
                new string[] { response, message, xmlOut });
        }

        // helper function to get the log file name
        // can be used for checking file timestamps (last updated)
        // or for error reporting and checking if the log file exists
        private string GetLogFileName(string targetName)
        {
            // Returns "" whenever no file name can be derived, so callers can pass the result
            // straight to File.Exists.
            string currentFileName = null;
            // Without a loaded NLog configuration, or one with no named targets, there is no file
            // to scan.
            if (NLog.LogManager.Configuration != null && NLog.LogManager.Configuration.ConfiguredNamedTargets.Count != 0)
            {
                // FindTargetByName returns null when no target has this name, and that case also
                // yields "".
                Target target = NLog.LogManager.Configuration.FindTargetByName(targetName);
                if (target == null)
                {
                    return "";
                }
                FileTarget fileTarget = null;
                // Unwraps exactly one wrapper layer, such as an async wrapper around a file
                // target. A file target nested two wrappers deep is not found, and the method
                // returns "".
                var wrapperTarget = target as NLog.Targets.Wrappers.WrapperTargetBase;
                if (wrapperTarget == null)
                {
                    fileTarget = target as FileTarget;
                }
                else
                {
                    fileTarget = wrapperTarget.WrappedTarget as FileTarget;
                }

                // A named target that is not a file target (for example a console target) gives
                // "".
                if (fileTarget == null)
                {
                    return "";
                }
                var logEventInfo = new LogEventInfo { TimeStamp = DateTime.Now };
                // Renders the FileName layout with the current time, so date-based file names
                // resolve to today's file rather than a fixed path.
                currentFileName = fileTarget.FileName.Render(logEventInfo);
            }
            else
            {
                return "";
            }
            // The rendered name is returned whether or not the file exists yet. Primer does its
            // own File.Exists check.
            if (File.Exists(currentFileName))
            {
                return currentFileName;
            }
            return currentFileName;
        }

        /// <summary>
        /// Builds the payment XML and posts it through the Payment Gateway with a webclient.
        /// </summary>
        /// <returns>Returns the host response encapsulated in a Result. 
        /// Result list contains
        /// List element 1 is the ErrorCode. Values - 0000 is no error; 9994-web service error; 9996-mainframe data validation error
        /// List element 2 is ErrorMessage.  Details in event of above errors.
        /// List element 3 is the response (first half) from the host - status = OK or Error; Unable to read status from result.
        /// List element 4 is the remaining response from the host - routingId from cash receipt.
        /// </returns>
        /// 
        private Result PostPaymentXML([FromBody] PostPaymentFormBody paymentData)
        {

            // Reached only as PostPaymentOld's fallback when the host rejects the SOAP message
            // version, so the same payment is retried as raw XML.
            debugMsg = "PostPaymentXML - IN";
            classLogger.Log(debugLevel, debugMsg);

            // GetCurrentMethod here is PostPaymentXML itself, so authorization is checked against
            // this private method's MethodInfo, not the public action's.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());
            string errResponse;
            try
            {
                debugMsg = "PostPaymentXML - CreatePaymentXml";
                classLogger.Log(debugLevel, debugMsg);
                // Builds the XML straight from the bound body without the controller's Validate.
                // Defaults such as OrigCode 11, status 99 and Quantity 1.00 apply only where the
                // body already holds them.
                string xmlText = CreatePaymentXml(paymentData).OuterXml;

                debugMsg = "PostPaymentXML - SendPaymentRequest";
                classLogger.Log(debugLevel, debugMsg);
                // Goes through SendPaymentRequest, so Primer, the WebClient post and the status
                // and routing-id parsing all apply here as well.
                return SendPaymentRequest(xmlText);
            }
            catch (Exception ex)
            {
                errResponse = "Error";
                // The error text ends with the last step label, for example "Object reference not
                // set to an instance of an object. Last action:PostPaymentXML - CreatePaymentXml".
                string errMsg = ex.Message + " Last action:" + debugMsg;
                classLogger.Log(LogLevel.Error, errMsg);
                return FusionService.BuildResultList(
                    new string[] { "ErrorCode", "ErrorMessage", "ErrorResponse", "RoutingID" },
                    new string[] { "9994", errMsg, errResponse, "0" });
            }
        }

        /// <summary>
        /// Copy of PostPayment via XML for Utility Billing.
        /// </summary>
        /// 
        [HttpPost]
        [Route("BP")]
        public Result PostPaymentBP([FromBody] PostPaymentFormBody formData)
        {

            // Accepts a JSON or form model directly, so field values reach the template as the
            // caller sent them, without the decoding, uppercasing, truncation and defaults that
            // Validate applies.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            string errResponse = "Error";
            try
            {

                List<string> validationList = new List<string>();
                if (validationList.Count > 0)
                {
                    return FusionService.BuildResultList(
                        new string[] { "ErrorCode", "ErrorMessage" },
                        new string[] { "8888", string.Join(", ", validationList.ToArray()) });
                }

                // Any detail list or AddtlFeeCode on the bound body decides the detail layout
                // inside CreatePaymentXml. FeeCode stays empty on this route, so no summary detail
                // is added.
                string xmlText = CreatePaymentXml(formData).OuterXml;
                return SendPaymentRequest(xmlText);
            }
            catch (Exception ex)
            {

                errResponse = "Error";
                string errMsg = ex.Message;
                classLogger.Log(LogLevel.Error, errMsg);
                return FusionService.BuildResultList(
                    new string[] { "ErrorCode", "ErrorMessage", "ErrorResponse", "RoutingID" },
                    new string[] { "9994", errMsg, errResponse, "0" });
            }
        }

        /// <summary>
        /// Copy of PostPayment via XML for Garbage Management.
        /// </summary>
        /// 
        [HttpPost]
        [Route("GM")]
        public Result PostPaymentGM([FromBody] PostPaymentFormBody formData)
        {

            // Same flow as PostPaymentBP: the bound body goes straight into the XML with no
            // controller validation.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            string errResponse = "Error";
            try
            {


                List<string> validationList = new List<string>();
                if (validationList.Count > 0)
                {
                    return FusionService.BuildResultList(
                        new string[] { "ErrorCode", "ErrorMessage" },
                        new string[] { "8888", string.Join(", ", validationList.ToArray()) });
                }

                // Template and transport errors from these two calls end in the 9994 catch below.
                string xmlText = CreatePaymentXml(formData).OuterXml;
                return SendPaymentRequest(xmlText);
            }
            catch (Exception ex)
            {

                errResponse = "Error";
                string errMsg = ex.Message;
                classLogger.Log(LogLevel.Error, errMsg);
                return FusionService.BuildResultList(
                    new string[] { "ErrorCode", "ErrorMessage", "ErrorResponse", "RoutingID" },
                    new string[] { "9994", errMsg, errResponse, "0" });
            }
        }


        /// <summary>
        ///  Uses SPS web service to post a payment through the Payment Gateway
        ///  Copy of PostPayment for Code Enforcement payments.
        /// </summary>
        /// <param name="formData">formData is a list of key value pairs.
        /// Parameters and descriptions are the same as PostPayment() except:
        /// CaseYear (or CustomerID) - required, numeric, 2-digit year.
        /// CaseID (or LocationID) - required, numeric, max of 8 digits.
        /// FeeCode - required, max 2 char code.
        ///</param>
        /// <returns>Result list contains
        /// List element 1 is the ErrorCode. Values - 0000 is no error; 8888-validation error; 9994-web service error; 9996-mainframe data validation error
        /// List element 2 is ErrorMessage.  Details in event of above errors.
        /// List element 3 is the response (first half) from the host - status = OK or Error; Unable to read status from result.
        /// List element 4 is the remaining response from the host - routingId from cash receipt.
        ///</returns>
        ///
        [HttpPost]
        [Route("CE")]
        public Result PostPaymentCE([FromBody] FormDataCollection formData)
        {

            // Authorization happens before the try, so a failure there is not converted into a
            // Result.
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            string errResponse = "Error";

            try
            {
                PostPaymentFormBody paymentRequest = new PostPaymentFormBody();
                List<string> validationList = Validate(formData, paymentRequest);

                // Defaults to CE, then rejects any other code. For example, "cx" is uppercased by
                // Validate to "CX" and produces the error below.
                if (string.IsNullOrWhiteSpace(paymentRequest.ApplCode))
                {
                    paymentRequest.ApplCode = "CE";
                }
                if (paymentRequest.ApplCode != "CE")
                {
                    validationList.Add("ApplCode must be CE for Code Enforcement payment");
                }

                // CaseYear is read first, and CustomerID is used only when CaseYear is blank. The
                // result replaces the CustomerID that Validate stored.
                string caseYear = formData.Get("CaseYear") ?? "";
                caseYear = HttpUtility.UrlDecode(caseYear);
                if (string.IsNullOrWhiteSpace(caseYear))
                {
                    caseYear = formData.Get("CustomerID") ?? "";
                    caseYear = HttpUtility.UrlDecode(caseYear);
                    if (string.IsNullOrWhiteSpace(caseYear))
                    {
                        validationList.Add("CaseYear is required for Code Enforcement Payment ");
                    }
                }

                // At most two digits and not zero-filled. "23" passes, while "2023" or "2A" is
                // rejected.
                if (!string.IsNullOrWhiteSpace(caseYear))
                {
                    if (!Global.IsNumeric(caseYear) || caseYear.Length > 2)
                    {
                        validationList.Add("CaseYear is invalid.  It must be numeric, 2-digit year.");
                    }
                }
                paymentRequest.CustomerID = caseYear;

                // CaseID is read first, with LocationID as the fallback. It replaces the
                // LocationID that Validate stored, which had been zero-filled to width 9.
                string caseId = formData.Get("CaseID") ?? "";
                caseId = HttpUtility.UrlDecode(caseId);
                if (string.IsNullOrWhiteSpace(caseId))
                {
                    caseId = formData.Get("LocationID") ?? "";
                    caseId = HttpUtility.UrlDecode(caseId);
                    if (string.IsNullOrWhiteSpace(caseId))
                    {
                        validationList.Add("CaseID is required for Code Enforcement Payment.");
                    }
                }

                if (!string.IsNullOrWhiteSpace(caseId))
                {
                    if (!Global.IsNumeric(caseId) || caseId.Length > 8)
                    {
                        validationList.Add("CaseID is invlaid.  It must be numeric, max of 8 digits.");
                    }
                    // Zero-fill width is 8 here instead of Validate's 9. It runs even when the
                    // check above failed, but then the 8888 return comes before any XML is built.
                    caseId = Helpers.FillZero(caseId, 8);
                }
                paymentRequest.LocationID = caseId;

                // FeeCode goes into the controller field, not paymentRequest, because
                // CreatePaymentXml reads the field to set the main detail's fee code and add the
                // summary detail.
                FeeCode = formData.Get("FeeCode") ?? "";
                FeeCode = HttpUtility.UrlDecode(FeeCode);
                FeeCode = FeeCode.ToUpper();
                // Required, at most two characters, uppercased first, so "ab" is stored as "AB".
                if (string.IsNullOrWhiteSpace(FeeCode))
                {
                    validationList.Add("FeeCode is required for Code Enforcement payment");
                }
                else if (FeeCode.Length > 2)
                {
                    validationList.Add("FeeCode is invalid.  Max 2 char code.");
                }

                // The list holds Validate's errors plus the CE-specific ones, all reported in one
                // message.
                if (validationList.Count > 0)
                {
                    return FusionService.BuildResultList(
                        new string[] { "ErrorCode", "ErrorMessage" },
                        new string[] { "8888", string.Join(", ", validationList.ToArray()) });
                }

                string xmlText = CreatePaymentXml(paymentRequest).OuterXml;
                return SendPaymentRequest(xmlText);
            }
            catch (Exception ex)
            {
                errResponse = "Error";
                string errMsg = ex.Message;
                classLogger.Log(LogLevel.Error, errMsg);
                return FusionService.BuildResultList(
                    new string[] { "ErrorCode", "ErrorMessage", "ErrorResponse", "RoutingID" },
                    new string[] { "9994", errMsg, errResponse, "0" });
            }
        }


        /// <summary>
        ///  Uses SPS web service to post a payment through the Payment Gateway
        ///  Copy of PostPayment with parameter restriction to text key field OtherKeyFld.
        /// </summary>
        /// <param name="formData">formData is a list of key value pairs.
        /// Parameters and descriptions are the same as PostPayment() except:
        /// OtherKeyFld - required. Either C/ case number, P/ plan id or a numeric citation number.
        /// MRNUM (or CustomerID) and MRCSID (or LocationID) - numeric, 9 digits or less. Default to 0 for plans.
        ///</param>
        /// <returns>Result list contains
        /// List element 1 is the ErrorCode. Values - 0000 is no error; 8888-validation error; 9994-web service error; 9996-mainframe data validation error
        /// List element 2 is ErrorMessage.  Details in event of above errors.
        /// List element 3 is the response (first half) from the host - status = OK or Error; Unable to read status from result.
        /// List element 4 is the remaining response from the host - routingId from cash receipt.
        ///</returns>
        ///
        [HttpPost]
        [Route("CS")]
        public Result PostPaymentCS([FromBody] FormDataCollection formData)
        {

            // Each step updates debugMsg, which the catch below appends as "Last action" to the
            // error text.
            debugMsg = "PostPaymentCS - Authorize";
            classLogger.Log(debugLevel, debugMsg);

            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            string errResponse = "Error";

            bool bPlan = false;
            bool bCase = false;
            bool bCitation = false;
            try
            {
                PostPaymentFormBody paymentRequest = new PostPaymentFormBody();
                debugMsg = "PostPaymentCS - Validate";
                classLogger.Log(debugLevel, debugMsg);
                List<string> validationList = Validate(formData, paymentRequest);
                if (string.IsNullOrWhiteSpace(paymentRequest.ApplCode))
                {
                    // Defaults to CS, then rejects any other code. Validate has already uppercased
                    // the incoming value.
                    paymentRequest.ApplCode = "CS";
                }
                if (paymentRequest.ApplCode != "CS")
                {
                    validationList.Add("ApplCode must be CS for CS Payment");
                }

                // OtherKeyFld is read again from the form even though Validate already stored it,
                // so it can be classified here. Uppercasing first lets "c/..." and "p/..." count
                // as case and plan keys.
                string otherKeyFld = formData.Get("OtherKeyFld") ?? "";
                otherKeyFld = HttpUtility.UrlDecode(otherKeyFld);
                otherKeyFld = otherKeyFld.ToUpper();
                if (string.IsNullOrWhiteSpace(otherKeyFld))
                {
                    validationList.Add("OtherKeyFld must contain either 1) CaseNumber as C/T00041-13-07A 2) Plan Id as P/3456789 or 3) Citation number");
                }
                else
                {
                    // The "C/" prefix marks a case key. No format check follows for the rest of
                    // the text; the numeric case number comes separately in CaseNbr.
                    if (otherKeyFld.StartsWith("C/"))
                    {
                        bCase = true;
                    }
                    if (otherKeyFld.StartsWith("P/"))
                    {
                        bPlan = true;
                        // The text after "P/" must be numeric. For example, "P/3456789" is checked
                        // as "3456789".
                        if (!Global.IsNumeric(otherKeyFld.Substring(2, otherKeyFld.Length - 2)))
                        {

                            validationList.Add("Plan ID in OtherKeyFld is not numeric. Format should be P/3456789");
                        }
                       
                    }

                    // A key with neither prefix is taken as a citation and must be numeric as a
                    // whole. "1234567" passes, while "X/12" is treated as a citation and fails the
                    // check.
                    if (!bCase && !bPlan)
                    {
                        bCitation = true;
                        if (!Global.IsNumeric(otherKeyFld))
                        {
                            validationList.Add("For Citation, OtherKeyFld must be numeric.");
                        }
                    }
                }
                paymentRequest.OtherKeyFld = otherKeyFld;

                // CaseNbr is required only for case keys. Leaving it blank on a plan or citation
                // adds no error.
                string caseNbr = formData.Get("CaseNbr") ?? "";
                caseNbr = HttpUtility.UrlDecode(caseNbr);
                caseNbr = caseNbr.ToUpper();
                if (string.IsNullOrWhiteSpace(caseNbr))
                {
                    if (bCase)
                        validationList.Add("CaseNbr is required.");
                }
                else
                {
                    if (bCase)
                    {
                        // At most nine digits, then zero-filled to width 9, for example for the
                        // case number field of a "C/" key.
                        if (!Global.IsNumeric(caseNbr) || caseNbr.Length > 9)
                        {
                            validationList.Add("CaseNbr must be numeric.  max of 9 digits.");
                        }
                        caseNbr = Helpers.FillZero(caseNbr, 9);
                    }
                    else
                    if (bPlan | bCitation)
                    {
                        // Any CaseNbr sent with a plan or citation is blanked, so it never reaches
                        // the host detail.
                        caseNbr = "";
                    }
                }
                paymentRequest.CaseNbr = caseNbr;

                // MRNUM is URL-decoded and uppercased. The CustomerID fallback is used exactly as
                // read, without those two steps.
                string mrNum = formData.Get("MRNUM") ?? "";
                mrNum = HttpUtility.UrlDecode(mrNum);
                mrNum = mrNum.ToUpper();
                if (string.IsNullOrWhiteSpace(mrNum))
                {
                    mrNum = formData.Get("CustomerID") ?? "";
                    if (string.IsNullOrWhiteSpace(mrNum))
                    {
                        // Plans may omit both MRNUM and CustomerID and get "0". Case and citation
                        // keys require one of them.
                        if (bPlan)
                        {
                            mrNum = "0";
                        }
                        else
                        {
                            validationList.Add("MRNUM is required for CS Payment");
                        }
                    }
                }

                // The "0" plan default also passes through here, so it goes through the numeric
                // check and the width-9 zero fill like a real value.
                if (!string.IsNullOrWhiteSpace(mrNum))
                {
                    if (!Global.IsNumeric(mrNum) || mrNum.Length > 9)
                    {
                        validationList.Add("MRNUM is invalid.  It must be numeric, and 9 digits");
                    }
                    mrNum = Helpers.FillZero(mrNum, 9);
                }
                paymentRequest.CustomerID = mrNum;

                // Same rules as MRNUM, with LocationID as the fallback and "0" allowed only for
                // plans.
                string mrCsid = formData.Get("MRCSID") ?? "";
                mrCsid = HttpUtility.UrlDecode(mrCsid);
                mrCsid = mrCsid.ToUpper();
                if (string.IsNullOrWhiteSpace(mrCsid))
                {
                    mrCsid = formData.Get("LocationID") ?? "";
                    if (string.IsNullOrWhiteSpace(mrCsid))
                    {
                        if (bPlan)
                        {
                            mrCsid = "0";
                        }
                        else
                        {
                            validationList.Add("MRCSID is required for CS Payment");
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(mrCsid))
                {
                    if (!Global.IsNumeric(mrCsid) || mrCsid.Length > 9)
                    {
                        validationList.Add("MRCSID must be numeric, and 9 digits or less");
                    }
                    mrCsid = Helpers.FillZero(mrCsid, 9);
                }
                paymentRequest.LocationID = mrCsid;


                // All classification and key errors are reported together, before any XML is
                // built.
                if (validationList.Count > 0)
                {
                    return FusionService.BuildResultList(
                        new string[] { "ErrorCode", "ErrorMessage" },
                        new string[] { "8888", string.Join(", ", validationList.ToArray()) });
                }

                debugMsg = "PostPaymentCS - CreatePaymentXml";
                classLogger.Log(debugLevel, debugMsg);
                string xmlText = CreatePaymentXml(paymentRequest).OuterXml;

                debugMsg = "PostPaymentCS - SendPaymentRequest";
                classLogger.Log(debugLevel, debugMsg);
                return SendPaymentRequest(xmlText);
            }
            catch (Exception ex)
            {
                errResponse = "Error";
                // The "Last action" suffix shows how far the request got, for example
                // "PostPaymentCS - SendPaymentRequest".
                string errMsg = ex.Message + " Last action:" + debugMsg;
                classLogger.Log(LogLevel.Error, errMsg);
                return FusionService.BuildResultList(
                    new string[] { "ErrorCode", "ErrorMessage", "ErrorResponse", "RoutingID" },
                    new string[] { "9994", errMsg, errResponse, "0" });
            }
        }


        /// <summary>
        ///  Uses SPS web service to post a payment through the Payment Gateway
        ///  Copy of PostPayment for a case; OtherKeyFld is built as C/ plus CaseNumber.
        /// </summary>
        /// <param name="formData">formData is a list of key value pairs.
        /// Parameters and descriptions are the same as PostPayment() except:
        /// CaseNumber - required.
        /// CaseID (or CaseNbr) - required, numeric, max of 9 digits.
        /// MRNUM (or CustomerID) and MRCSID (or LocationID) - required, numeric, 9 digits or less.
        ///</param>
        /// <returns>Result list contains
        /// List element 1 is the ErrorCode. Values - 0000 is no error; 8888-validation error; 9994-web service error; 9996-mainframe data validation error
        /// List element 2 is ErrorMessage.  Details in event of above errors.
        /// List element 3 is the response (first half) from the host - status = OK or Error; Unable to read status from result.
        /// List element 4 is the remaining response from the host - routingId from cash receipt.
        ///</returns>
        ///
        [HttpPost]
        [Route("CS/Case")]
        public Result PostPaymentCSCase([FromBody] FormDataCollection formData)
        {

            debugMsg = "PostPaymentCSCase - Authorize";
            classLogger.Log(debugLevel, debugMsg);

            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            string errResponse = "Error";

            // bCase is never set to true in this method, so the "0" defaults for MRNUM and MRCSID
            // below are not reached. A request missing both MRNUM and CustomerID, or both MRCSID
            // and LocationID, always gets a validation error.
            bool bCase = false;

            try
            {
                PostPaymentFormBody paymentRequest = new PostPaymentFormBody();
                debugMsg = "PostPaymentCSCase - Validate";
                classLogger.Log(debugLevel, debugMsg);
                List<string> validationList = Validate(formData, paymentRequest);

                if (string.IsNullOrWhiteSpace(paymentRequest.ApplCode))
                {
                    paymentRequest.ApplCode = "CS";
                }
                if (paymentRequest.ApplCode != "CS")
                {
                    validationList.Add("ApplCode must be CS for CS Payment");
                }

                // CaseNumber is required and becomes the text after "C/". For example,
                // "t00041-13-07a" yields "C/T00041-13-07A".
                string caseNbr = formData.Get("CaseNumber") ?? "";
                caseNbr = HttpUtility.UrlDecode(caseNbr);
                caseNbr = caseNbr.ToUpper();
                if (string.IsNullOrWhiteSpace(caseNbr))
                {
                    validationList.Add("CaseNumber is required.");
                }
                // This overwrites Validate's OtherKeyFld. Validate's 30-character check applied
                // only to the form's OtherKeyFld, not to this built value.
                paymentRequest.OtherKeyFld = "C/" + caseNbr;

                // CaseID is read first. When it is present it must be numeric with at most nine
                // digits and is zero-filled to width 9.
                string caseId = formData.Get("CaseID") ?? "";
                caseId = HttpUtility.UrlDecode(caseId);
                caseId = caseId.ToUpper();
                if (string.IsNullOrWhiteSpace(caseId))
                {
                    // The CaseNbr fallback is taken as read. The numeric check and zero fill sit
                    // in the else branch, so they skip this value.
                    caseId = formData.Get("CaseNbr") ?? "";
                    if (string.IsNullOrWhiteSpace(caseId))
                    {
                        validationList.Add("CaseID is required.");
                    }
                }
                else
                {
                    if (!Global.IsNumeric(caseId) || caseId.Length > 9)
                    {
                        validationList.Add("CaseID must be numeric.  max of 9 digits.");
                    }
                    caseId = Helpers.FillZero(caseId, 9);
                }
                // The case id goes into CaseNbr, while the case number text travels in
                // OtherKeyFld.
                paymentRequest.CaseNbr = caseId;

                // MRNUM is decoded and uppercased. The CustomerID fallback is not, and one of the
                // two is required on this route.
                string mrNum = formData.Get("MRNUM") ?? "";
                mrNum = HttpUtility.UrlDecode(mrNum);
                mrNum = mrNum.ToUpper();
                if (string.IsNullOrWhiteSpace(mrNum))
                {
                    mrNum = formData.Get("CustomerID") ?? "";
                    if (string.IsNullOrWhiteSpace(mrNum))
                    {
                        if (bCase)
                        {
                            mrNum = "0";
                        }
                        else
                        {
                            validationList.Add("MRNUM is required for CS Payment");
                        }
                    }
                }

                // Numeric with at most nine digits, then zero-filled to width 9, the same rule as
                // on the CS route.
                if (!string.IsNullOrWhiteSpace(mrNum))
                {
                    if (!Global.IsNumeric(mrNum) || mrNum.Length > 9)
                    {
                        validationList.Add("MRNUM is invalid.  It must be numeric, and 9 digits");
                    }
                    mrNum = Helpers.FillZero(mrNum, 9);
                }
                paymentRequest.CustomerID = mrNum;

                // MRCSID follows the same rules, with LocationID as the fallback.
                string mrCsid = formData.Get("MRCSID") ?? "";
                mrCsid = HttpUtility.UrlDecode(mrCsid);
                mrCsid = mrCsid.ToUpper();
                if (string.IsNullOrWhiteSpace(mrCsid))
                {
                    mrCsid = formData.Get("LocationID") ?? "";
                    if (string.IsNullOrWhiteSpace(mrCsid))
                    {
                        if (bCase)
                        {
                            mrCsid = "0";
                        }
                        else
                        {
                            validationList.Add("MRCSID is required for CS Payment");
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(mrCsid))
                {
                    if (!Global.IsNumeric(mrCsid) || mrCsid.Length > 9)
                    {
                        validationList.Add("MRCSID must be numeric, and 9 digits or less");
                    }
                    mrCsid = Helpers.FillZero(mrCsid, 9);
                }
                paymentRequest.LocationID = mrCsid;

                // Validation stops the request before Primer or any template is touched.
                if (validationList.Count > 0)
                {
                    return FusionService.BuildResultList(
                        new string[] { "ErrorCode", "ErrorMessage" },
                        new string[] { "8888", string.Join(", ", validationList.ToArray()) });
                }

                debugMsg = "PostPaymentCSCase - CreatePaymentXml";
                classLogger.Log(debugLevel, debugMsg);
                string xmlText = CreatePaymentXml(paymentRequest).OuterXml;

                debugMsg = "PostPaymentCSCase - SendPaymentRequest";
                classLogger.Log(debugLevel, debugMsg);
                return SendPaymentRequest(xmlText);
            }
            catch (Exception ex)
            {
                errResponse = "Error";
                // Carries the last step label, as in the other CS routes.
                string errMsg = ex.Message + " Last action:" + debugMsg;
                classLogger.Log(LogLevel.Error, errMsg);
                return FusionService.BuildResultList(
                    new string[] { "ErrorCode", "ErrorMessage", "ErrorResponse", "RoutingID" },
                    new string[] { "9994", errMsg, errResponse, "0" });
            }
        }


        /// <summary>
        ///  Uses SPS web service to post a payment through the Payment Gateway
        ///  Copy of PostPayment for a plan; OtherKeyFld is built as P/ plus PlanID.
        /// </summary>
        /// <param name="formData">formData is a list of key value pairs.
        /// Parameters and descriptions are the same as PostPayment() except:
        /// PlanID - required, numeric.
        /// CustomerID and LocationID are always sent as 0.
        ///</param>
        /// <returns>Result list contains
        /// List element 1 is the ErrorCode. Values - 0000 is no error; 8888-validation error; 9994-web service error; 9996-mainframe data validation error
        /// List element 2 is ErrorMessage.  Details in event of above errors.
        /// List element 3 is the response (first half) from the host - status = OK or Error; Unable to read status from result.
        /// List element 4 is the remaining response from the host - routingId from cash receipt.
        ///</returns>
        ///
        [HttpPost]
        [Route("CS/Plan")]
        public Result PostPaymentCSPlan([FromBody] FormDataCollection formData)
        {

            debugMsg = "PostPaymentCSPlan - Authorize";
            classLogger.Log(debugLevel, debugMsg);

            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            string errResponse = "Error";

            // The flags are fixed below to describe a plan, so the shared CaseNbr logic clears any
            // case number.
            bool bPlan = false;
            bool bCase = false;
            bool bCitation = false;
            try
            {
                PostPaymentFormBody paymentRequest = new PostPaymentFormBody();
                debugMsg = "PostPaymentCSPlan - Validate";
                classLogger.Log(debugLevel, debugMsg);
                List<string> validationList = Validate(formData, paymentRequest);
                if (string.IsNullOrWhiteSpace(paymentRequest.ApplCode))
                {
                    paymentRequest.ApplCode = "CS";
                }
                if (paymentRequest.ApplCode != "CS")
                {
                    validationList.Add("ApplCode must be CS for CS Payment");
                }

                // PlanID is trimmed after decoding. " 3456789 " becomes "3456789", and a blank
                // value after trimming is an error.
                string planID = formData.Get("PlanID") ?? "";
                planID = HttpUtility.UrlDecode(planID).Trim();
                if (string.IsNullOrWhiteSpace(planID))
                {
                    validationList.Add("PlanID is required.");
                }
                else if (!Global.IsNumeric(planID))
                {
                    validationList.Add("PlanID is invalid.  Must be numeric.");
                }
                // The route always treats the key as a plan, regardless of any OtherKeyFld the
                // caller sends.
                bPlan = true;
                bCase = false;
                string otherKeyFld = formData.Get("OtherKeyFld") ?? "";

                // The plan key is built as "P/" plus the trimmed id, giving "P/3456789" for the
                // example above. It overwrites Validate's OtherKeyFld.
                paymentRequest.OtherKeyFld = "P/" + planID;

                // With bPlan set, a CaseNbr sent by the caller is replaced with "" below.
                string caseNbr = formData.Get("CaseNbr") ?? "";
                caseNbr = HttpUtility.UrlDecode(caseNbr);
                caseNbr = caseNbr.ToUpper();
                if (string.IsNullOrWhiteSpace(caseNbr))
                {
                    if (bCase)
                        validationList.Add("CaseNbr is required.");
                }
                else
                {
                    if (bCase)
                    {
                        if (!Global.IsNumeric(caseNbr) || caseNbr.Length > 9)
                        {
                            validationList.Add("CaseNbr must be numeric.  max of 9 digits.");
                        }
                        caseNbr = Helpers.FillZero(caseNbr, 9);
                    }
                    else
                    if (bPlan | bCitation)
                    {
                        // no case number for a plan or citation
                        caseNbr = "";
                    }
                }
                paymentRequest.CaseNbr = caseNbr;

                string mrNum = formData.Get("MRNUM") ?? "";
                mrNum = HttpUtility.UrlDecode(mrNum).Trim();
                // CustomerID is always "0" on this route, without zero fill, whatever the form
                // holds.
                paymentRequest.CustomerID = "0";

                string mrCsid = formData.Get("MRCSID") ?? "";
                mrCsid = HttpUtility.UrlDecode(mrCsid).Trim();
                // LocationID is also always "0". It replaces the zero-filled value that Validate
                // may have stored.
                paymentRequest.LocationID = "0";


                // Only Validate's errors, the ApplCode check and the PlanID checks can reach this
                // list.
                if (validationList.Count > 0)
                {
                    return FusionService.BuildResultList(
                        new string[] { "ErrorCode", "ErrorMessage" },
                        new string[] { "8888", string.Join(", ", validationList.ToArray()) });
                }

                debugMsg = "PostPaymentCSPlan - CreatePaymentXml";
                classLogger.Log(debugLevel, debugMsg);
                string xmlText = CreatePaymentXml(paymentRequest).OuterXml;

                debugMsg = "PostPaymentCSPlan - SendPaymentRequest";
                classLogger.Log(debugLevel, debugMsg);
                return SendPaymentRequest(xmlText);
            }
            catch (Exception ex)
            {
                errResponse = "Error";
                // The error text carries the last step label.
                string errMsg = ex.Message + " Last action:" + debugMsg;
                classLogger.Log(LogLevel.Error, errMsg);
                return FusionService.BuildResultList(
                    new string[] { "ErrorCode", "ErrorMessage", "ErrorResponse", "RoutingID" },
                    new string[] { "9994", errMsg, errResponse, "0" });
            }
        }


        /// <summary>
        ///  Uses SPS web service to post a payment through the Payment Gateway
        ///  Copy of PostPayment with parameter restriction to text key field MasterID.
        /// </summary>
        /// <param name="formData">formData is a list of key value pairs.
        /// Parameters and descriptions are the same as PostPayment() except:
        /// OtherKeyFld - optional, numeric billing number.
        /// MasterID (or CustomerID) and CustID (or LocationID) - required, numeric, 9 digits or less.
        ///</param>
        /// <returns>Result list contains
        /// List element 1 is the ErrorCode. Values - 0000 is no error; 8888-validation error; 9994-web service error; 9996-mainframe data validation error
        /// List element 2 is ErrorMessage.  Details in event of above errors.
        /// List element 3 is the response (first half) from the host - status = OK or Error; Unable to read status from result.
        /// List element 4 is the remaining response from the host - routingId from cash receipt.
        ///</returns>
        ///
        [HttpPost]
        [Route("MR")]
        public Result PostPaymentMR([FromBody] FormDataCollection formData)
        {

            debugMsg = "PostPaymentMR - Authorize";
            classLogger.Log(debugLevel, debugMsg);

            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            string errResponse = "Error";

            try
            {
                PostPaymentFormBody paymentRequest = new PostPaymentFormBody();
                debugMsg = "PostPaymentMR - Validate";
                classLogger.Log(debugLevel, debugMsg);
                List<string> validationList = Validate(formData, paymentRequest);

                // Defaults to MR, then rejects any other code.
                if (string.IsNullOrWhiteSpace(paymentRequest.ApplCode))
                {
                    paymentRequest.ApplCode = "MR";
                }
                if (paymentRequest.ApplCode != "MR")
                {
                    validationList.Add("ApplCode must be MR for MR Payment");
                }

                string otherKeyFld = formData.Get("OtherKeyFld") ?? "";
                otherKeyFld = HttpUtility.UrlDecode(otherKeyFld);
                otherKeyFld = otherKeyFld.ToUpper();
                // OtherKeyFld is optional. When present it must be numeric, so "00123" passes and
                // "B-123" is rejected.
                if (!string.IsNullOrWhiteSpace(otherKeyFld) && !Global.IsNumeric(otherKeyFld))
                {
                   validationList.Add("OtherKeyFld is not numeric. This should be the billing number");
                }
                // This overwrites Validate's stored value with the uppercased form value, which
                // for a numeric key is the same text.
                paymentRequest.OtherKeyFld = otherKeyFld;


                // MasterID is URL-decoded and uppercased, and CustomerID is the raw fallback. One
                // of them is required.
                string mrNum = formData.Get("MasterID") ?? "";
                mrNum = HttpUtility.UrlDecode(mrNum);
                mrNum = mrNum.ToUpper();
                if (string.IsNullOrWhiteSpace(mrNum))
                {
                    mrNum = formData.Get("CustomerID") ?? "";
                    if (string.IsNullOrWhiteSpace(mrNum))
                    {
                        validationList.Add("MasterID is required for MR Payment.");
                    }
                }

                if (!string.IsNullOrWhiteSpace(mrNum))
                {
                    if (!Global.IsNumeric(mrNum) || mrNum.Length > 9)
                    {
                        validationList.Add("MasterID is invalid.  It must be numeric, and 9 digits");
                    }
                    // Zero-filled to width 9 after the numeric check with at most nine digits.
                    mrNum = Helpers.FillZero(mrNum, 9);
                }
                paymentRequest.CustomerID = mrNum;

                // CustID is read first, with LocationID as the raw fallback. One of them is
                // required.
                string mrCsid = formData.Get("CustID") ?? "";
                mrCsid = HttpUtility.UrlDecode(mrCsid);
                mrCsid = mrCsid.ToUpper();
                if (string.IsNullOrWhiteSpace(mrCsid))
                {
                    mrCsid = formData.Get("LocationID") ?? "";
                    if (string.IsNullOrWhiteSpace(mrCsid))
                    {
                        validationList.Add("CustID is required for MR Payment");
                    }
                }

                if (!string.IsNullOrWhiteSpace(mrCsid))
                {
                    if (!Global.IsNumeric(mrCsid) || mrCsid.Length > 9)
                    {
                        validationList.Add("CustID must be numeric, and 9 digits or less");
                    }
                    // Same width-9 zero fill as MasterID. It replaces Validate's LocationID.
                    mrCsid = Helpers.FillZero(mrCsid, 9);
                }
                paymentRequest.LocationID = mrCsid;

                if (validationList.Count > 0)
                {
                    return FusionService.BuildResultList(
                        new string[] { "ErrorCode", "ErrorMessage" },
                        new string[] { "8888", string.Join(", ", validationList.ToArray()) });
                }

                debugMsg = "PostPaymentMR - CreatePaymentXml";
                classLogger.Log(debugLevel, debugMsg);
                string xmlText = CreatePaymentXml(paymentRequest).OuterXml;

                debugMsg = "PostPaymentMR - SendPaymentRequest";
                classLogger.Log(debugLevel, debugMsg);
                return SendPaymentRequest(xmlText);
            }
            catch (Exception ex)
            {
                errResponse = "Error";
                string errMsg = ex.Message + " Last action:" + debugMsg;
                classLogger.Log(LogLevel.Error, errMsg);
                return FusionService.BuildResultList(
                    new string[] { "ErrorCode", "ErrorMessage", "ErrorResponse", "RoutingID" },
                    new string[] { "9994", errMsg, errResponse, "0" });
            }
        }


        /// <summary>
        ///  Uses SPS web service to post a payment through the Payment Gateway
        ///  Copy of PostPayment for Planning and Engineering payments.
        /// </summary>
        /// <param name="formData">formData is a list of key value pairs.
        /// Parameters and descriptions are the same as PostPayment() except:
        /// ProjectYear (or CustomerID) - required, numeric, max of 2 digits.
        /// ProjectNumber (or LocationID) - required, numeric.
        /// FeeCode - required, max 2 char code.
        /// </param>
        /// <returns>Result list contains
        /// List element 1 is the ErrorCode. Values - 0000 is no error; 8888-validation error; 9994-web service error; 9996-mainframe data validation error
        /// List element 2 is ErrorMessage.  Details in event of above errors.
        /// List element 3 is the response (first half) from the host - status = OK or Error; Unable to read status from result.
        /// List element 4 is the remaining response from the host - routingId from cash receipt.
        ///</returns>
        ///
        [HttpPost]
        [Route("PE")]
        public Result PostPaymentPE([FromBody] FormDataCollection formData)
        {

            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            string errResponse = "Error";

            try
            {
                PostPaymentFormBody paymentRequest = new PostPaymentFormBody();
                List<string> validationList = Validate(formData, paymentRequest);

                // Planning and Engineering payments use application code PZ, and any other code is
                // rejected.
                if (string.IsNullOrWhiteSpace(paymentRequest.ApplCode))
                {
                    paymentRequest.ApplCode = "PZ";
                }
                if (paymentRequest.ApplCode != "PZ")
                {
                    validationList.Add("ApplCode must be PZ for Planning and Engineering payment");
                }

                // ProjectYear is decoded and uppercased. The CustomerID fallback is used as read,
                // and the result must be numeric with at most two digits.
                string projectYear = formData.Get("ProjectYear") ?? "";
                projectYear = HttpUtility.UrlDecode(projectYear).ToUpper();
                if (string.IsNullOrWhiteSpace(projectYear))
                {
                    projectYear = formData.Get("CustomerID") ?? "";
                    if (string.IsNullOrWhiteSpace(projectYear))
                    {
                        validationList.Add("ProjectYear is required for Planning and Engineering payment.");
                    }
                }

                if (!string.IsNullOrWhiteSpace(projectYear))
                {
                    if (!Global.IsNumeric(projectYear) || projectYear.Length > 2)
                    {
                        validationList.Add("ProjectYear is invalid.  It must be numeric, max of 2 digits.");
                    }
                }
                // The year is not zero-filled, so "5" is sent as "5" in CustomerID.
                paymentRequest.CustomerID = projectYear;

                // ProjectNumber is read first, with LocationID as the raw fallback. Only numeric
                // content is checked, with no length limit.
                string projectNumber = formData.Get("ProjectNumber") ?? "";
                projectNumber = HttpUtility.UrlDecode(projectNumber);
                projectNumber = projectNumber.ToUpper();
                if (string.IsNullOrWhiteSpace(projectNumber))
                {
                    projectNumber = formData.Get("LocationID") ?? "";
                    if (string.IsNullOrWhiteSpace(projectNumber))
                    {
                        validationList.Add("ProjectNumber is required for Planning and Engineering payment");
                    }
                }

                if (!string.IsNullOrWhiteSpace(projectNumber))
                {
                    if (!Global.IsNumeric(projectNumber))
                    {
                        validationList.Add("ProjectNumber must be numeric.");
                    }
                    // Zero-filled to width 8. It replaces the width-9 LocationID that Validate
                    // produced.
                    projectNumber = Helpers.FillZero(projectNumber, 8);
                }
                paymentRequest.LocationID = projectNumber;

                // As on the CE route, FeeCode is stored in the controller field so that
                // CreatePaymentXml adds the fee code and the summary detail.
                FeeCode = formData.Get("FeeCode") ?? "";
                FeeCode = HttpUtility.UrlDecode(FeeCode);
                FeeCode = FeeCode.ToUpper();
                if (string.IsNullOrWhiteSpace(FeeCode))
                {
                    validationList.Add("FeeCode is required for Planning and Engineering payment");
                }
                else if (FeeCode.Length > 2)
                {
                    validationList.Add("FeeCode is invalid.  Max 2 char code.");
                }

                if (validationList.Count > 0)
                {
                    return FusionService.BuildResultList(
                        new string[] { "ErrorCode", "ErrorMessage" },
                        new string[] { "8888", string.Join(", ", validationList.ToArray()) });
                }

                string xmlText = CreatePaymentXml(paymentRequest).OuterXml;
                return SendPaymentRequest(xmlText);

            }
            catch (Exception ex)
            {
                errResponse = "Error";
                string errMsg = ex.Message;
                classLogger.Log(LogLevel.Error, errMsg);
                return FusionService.BuildResultList(
                    new string[] { "ErrorCode", "ErrorMessage", "ErrorResponse", "RoutingID" },
                    new string[] { "9994", errMsg, errResponse, "0" });
            }
        }


        // builds the payment data from the formData key value pairs (x-www-form-urlencoded values),
        // checks the field formats and lengths and returns the list of validation errors
        private List<string> Validate(FormDataCollection formData, PostPaymentFormBody paymentData)
        {
            // Reset first, so only this request's AddtlFeeCode decides the fee flag.
            bConvenienceFee = false;
            string dbgSt = "PostPayment - ";

            List<string> validations = new List<string>();
            // Each field follows the same steps: read ("" when missing), URL-decode, uppercase,
            // check only when non-blank, log, store. ApplCode may be blank here because callers
            // apply their own route default afterwards.
            string t = formData.Get("ApplCode") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (t.Length > 2)
                {
                    validations.Add("ApplCode is invalid.  Must be a 2 char code");
                }
                classLogger.Log(debugLevel, dbgSt + "ApplCode: " + t);
            }
            // Stored even when invalid. The caller returns 8888 before the value is used.
            paymentData.ApplCode = t;


            // A blank OrigCode defaults to "11" and skips the check. Otherwise it must be numeric
            // with at most two digits.
            t = formData.Get("OrigCode") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (string.IsNullOrWhiteSpace(t))
            {
                t = "11"; // default- Internet Payments
            }
            else
            {
                if (!Global.IsNumeric(t) || t.Length > 2)
                {
                    validations.Add("OrigCode is invalid.  Must be a 2 digit number");
                }
                classLogger.Log(debugLevel, dbgSt + "OrigCode: " + t);
            }
            paymentData.OrigCode = t;

            // Modifier is optional and at most one character.
            t = formData.Get("Modifier") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (string.IsNullOrWhiteSpace(t))
            {
                t = "";
            }
            else
            {
                if (t.Length > 1)
                {
                    validations.Add("Modifier is invalid.  Must be a 1 char code");
                }
                classLogger.Log(debugLevel, dbgSt + "Modifier: " + t);
            }
            paymentData.Modifier = t;

            // ForeignKey is the only field this method always requires. It may be at most 36
            // characters and is uppercased.
            t = formData.Get("ForeignKey") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (string.IsNullOrWhiteSpace(t))
            {
                validations.Add("ForeignKey is required");
            }
            else
            {
                if (t.Length > 36)
                {
                    validations.Add("ForeignKey is invalid.  36 char max.");
                }
                classLogger.Log(debugLevel, dbgSt + "ForeignKey: " + t);
            }
            paymentData.ForeignKey = t;

            // A blank PaymentDate defaults to today in yyyyMMdd. A given date must pass
            // Global.IsValidyyyyMMdd.
            t = formData.Get("PaymentDate") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (string.IsNullOrWhiteSpace(t))
            {
                t = DateTime.Now.ToString("yyyyMMdd");
            }
            else
            {
                if (!Global.IsValidyyyyMMdd(t))
                {
                    validations.Add("PaymentDate is not a valid date in yyyyMMdd format");
                }
                classLogger.Log(debugLevel, dbgSt + "PaymentDate: " + t);
            }
            paymentData.PaymentDate = t;

            // A blank PaymentTime defaults to the current time as HHmmss. A given time must pass
            // Global.IsValidHHmmss.
            t = formData.Get("PaymentTime") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (string.IsNullOrWhiteSpace(t))
            {
                t = DateTime.Now.ToString("HHmmss");
            }
            else
            {
                if (!Global.IsValidHHmmss(t))
                {
                    validations.Add("PaymentTime is not a valid time in HHMMss format");
                }
                classLogger.Log(debugLevel, dbgSt + "PaymentTime: " + t);
            }
            paymentData.PaymentTime = t;

            // A blank PaymentStatus defaults to "99". Otherwise it must be numeric with at most
            // two digits.
            t = formData.Get("PaymentStatus") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (string.IsNullOrWhiteSpace(t))
            {
                t = "99"; // default- manual payment
            }
            else
            {
                if (!Global.IsNumeric(t) || t.Length > 2)
                {
                    validations.Add("PaymentStatus is invalid.  Must be a 2 digit number");
                }
                classLogger.Log(debugLevel, dbgSt + "PaymentStatus: " + t);
            }
            paymentData.PaymentStatus = t;

            // Optional here. It is reconciled with PaymentAmount and AddtlFeeAmount at the end of
            // the method.
            t = formData.Get("TotalPaidAmount") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (!Global.IsDecimal2(t))
                {
                    validations.Add("TotalPaidAmount is invalid.  Must be a decimal number with 2 decimal places.  I.e.  12.34.  No $ or commas.");
                }
                classLogger.Log(debugLevel, dbgSt + "TotalPaidAmount: " + t);
            }
            paymentData.TotalPaidAmount = t;

            t = formData.Get("LinkedForeignKey") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (t.Length > 15)
                {
                    validations.Add("LinkedForeignKey is invalid.  15 char max.");
                }
                classLogger.Log(debugLevel, dbgSt + "LinkedForeignKey: " + t);
            }
            paymentData.LinkedForeignKey = t;

            // Long notes are not rejected. They are passed through Helpers.Truncate with a limit
            // of 30 instead.
            t = formData.Get("SpecialNote") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                classLogger.Log(debugLevel, dbgSt + "SpecialNote: " + t);
            }
            paymentData.SpecialNote = Helpers.Truncate(t, 30);

            // TenderProcessFlag is optional, at most one character, and uppercased before storing.
            t = formData.Get("TenderProcessFlag") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (t.Length > 1)
                {
                    validations.Add("TenderProcessFlag is invalid.  Must be a 1 char code");
                }
                classLogger.Log(debugLevel, dbgSt + "TenderProcessFlag: " + t);
            }
            paymentData.TenderProcessFlag = t;

            // OverrideTenderMethod is optional, with at most two characters.
            t = formData.Get("OverrideTenderMethod") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (t.Length > 2)
                {
                    validations.Add("OverrideTenderMethod is invalid.  2 char max");
                }
                classLogger.Log(debugLevel, dbgSt + "OverrideTenderMethod: " + t);
            }
            paymentData.OverrideTenderMethod = t;

            // Comment1 through Comment4 are uppercased and passed to Helpers.Truncate with a limit
            // of 30 rather than rejected.
            t = formData.Get("Comment1") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                classLogger.Log(debugLevel, dbgSt + "Comment1: " + t);
            }
            paymentData.Comment1 = Helpers.Truncate(t, 30);

            t = formData.Get("Comment2") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                classLogger.Log(debugLevel, dbgSt + "Comment2: " + t);
            }
            paymentData.Comment2 = Helpers.Truncate(t, 30);

            t = formData.Get("Comment3") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                classLogger.Log(debugLevel, dbgSt + "Comment3: " + t);
            }
            paymentData.Comment3 = Helpers.Truncate(t, 30);

            t = formData.Get("Comment4") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                classLogger.Log(debugLevel, dbgSt + "Comment4: " + t);
            }
            paymentData.Comment4 = Helpers.Truncate(t, 30);

            // AuthCode is optional, with at most six characters.
            t = formData.Get("AuthCode") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (t.Length > 6)
                {
                    validations.Add("AuthCode is invalid.  6 chars max.");
                }
                classLogger.Log(debugLevel, dbgSt + "AuthCode: " + t);
            }
            paymentData.AuthCode = t;

            // CardType is optional, with at most ten characters.
            t = formData.Get("CardType") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (t.Length > 10)
                {
                    validations.Add("CardType is invalid.  10 char max.");
                }
                classLogger.Log(debugLevel, dbgSt + "CardType: " + t);
            }
            paymentData.CardType = t;

            // CardNumber is stored with no length or format check, and unlike the other fields it
            // is never written to the log.
            t = formData.Get("CardNumber") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            paymentData.CardNumber = t;

            // OperatorID and the batch fields below are not uppercased. OperatorID may have at
            // most ten characters.
            t = formData.Get("OperatorID") ?? "";
            t = HttpUtility.UrlDecode(t);
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (t.Length > 10)
                {
                    validations.Add("OperatorID is invalid.  10 chars max.");
                }
                classLogger.Log(debugLevel, dbgSt + "OperatorID: " + t);
            }
            paymentData.OperatorID = t;


            // cash receipt batch date in the format CyyMMdd
            t = formData.Get("BatchDate") ?? "";
            // BatchDate must pass Global.IsValidCyyMMdd, a seven-character date whose leading
            // digit picks the century.
            t = HttpUtility.UrlDecode(t);
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (!Global.IsValidCyyMMdd(t))
                {
                    validations.Add("BatchDate is invalid.  Must be  7 char date: format = CyyMMdd  C = 1 is for current century, 0 for previous century.");
                }
                classLogger.Log(debugLevel, dbgSt + "BatchDate: " + t);
            }
            paymentData.BatchDate = t;

            // BatchNbr must be numeric with at most two digits.
            t = formData.Get("BatchNbr") ?? "";
            t = HttpUtility.UrlDecode(t);
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (t.Length > 2 || !Global.IsNumeric(t))
                {
                    validations.Add("BatchNbr is invalid.  Must be numeric.  2 digits max.");
                }
                classLogger.Log(debugLevel, dbgSt + "BatchNbr: " + t);
            }
            paymentData.BatchNbr = t;

            // ReceiptNbr must be numeric with at most seven digits.
            t = formData.Get("ReceiptNbr") ?? "";
            t = HttpUtility.UrlDecode(t);
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (t.Length > 7 || !Global.IsNumeric(t))
                {
                    validations.Add("ReceiptNbr is invalid.  Must be numeric.  7 digits max.");
                }
                classLogger.Log(debugLevel, dbgSt + "ReceiptNbr: " + t);
            }
            paymentData.ReceiptNbr = t;

            // TenderSeqNbr must be numeric with at most eleven digits.
            t = formData.Get("TenderSeqNbr") ?? "";
            t = HttpUtility.UrlDecode(t);
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (t.Length > 11 || !Global.IsNumeric(t))
                {
                    validations.Add("TenderSeqNbr is invalid.  Must be numeric. 11 digits max.");
                }
                classLogger.Log(debugLevel, dbgSt + "TenderSeqNbr: " + t);
            }
            paymentData.TenderSeqNbr = t;

            // ReferenceNumber is free text with at most fifteen characters.
            t = formData.Get("ReferenceNumber") ?? "";
            t = HttpUtility.UrlDecode(t);
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (t.Length > 15)
                {
                    validations.Add("ReferenceNumber is invalid.  15 chars max.");
                }
                classLogger.Log(debugLevel, dbgSt + "ReferenceNumber: " + t);
            }
            paymentData.ReferenceNumber = t;

            // OtherKeyFld may have at most 30 characters. The CS and MR routes read it again and
            // apply their own rules.
            t = formData.Get("OtherKeyFld") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (t.Length > 30)
                {
                    validations.Add("OtherKeyFld invalid.  30 char max.");
                }
                classLogger.Log(debugLevel, dbgSt + "OtherKeyFld: " + t);
            }
            paymentData.OtherKeyFld = t;

            t = formData.Get("CommentSpcInstr") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                classLogger.Log(debugLevel, dbgSt + "CommentSpcInstr: " + t);
            }
            paymentData.CommentSpcInstr = Helpers.Truncate(t, 30);

            // Quantity defaults to "1.00"
            t = formData.Get("Quantity") ?? "";
            // A blank Quantity defaults to "1.00". A given value must pass Global.IsDecimal2.
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (string.IsNullOrWhiteSpace(t))
            {
                t = "1.00";
            }
            else
            {
                if (!Global.IsDecimal2(t))
                {
                    validations.Add("Quantity is invalid.  Must be a decimal number with 2 decimal places.  I.e.  12.34");
                }
                classLogger.Log(debugLevel, dbgSt + "Quantity: " + t);
            }
            paymentData.Quantity = t;

            // Optional here. A blank amount may be filled from TotalPaidAmount below.
            t = formData.Get("PaymentAmount") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (!Global.IsDecimal2(t))
                {
                    validations.Add("PaymentAmount is invalid.  Must be a decimal number with 2 decimal places.  I.e.  12.34.  No $ or commas.");
                }
                classLogger.Log(debugLevel, dbgSt + "PaymentAmount: " + t);
            }
            paymentData.PaymentAmount = t;

            // PaymentDesc is passed to Helpers.Truncate with a limit of 25.
            t = formData.Get("PaymentDesc") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                classLogger.Log(debugLevel, dbgSt + "PaymentDesc: " + t);
            }
            paymentData.PaymentDesc = Helpers.Truncate(t, 25);


            // Numeric with at most nine digits and stored without zero fill. Several routes
            // overwrite it with their own key.
            t = formData.Get("CustomerID") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (!Global.IsNumeric(t) || t.Length > 9)
                {
                    validations.Add("CustomerID must be numeric.  9 digit max.");
                }
                classLogger.Log(debugLevel, dbgSt + "CustomerID: " + t);
                // leave length as is
            }
            paymentData.CustomerID = t;

            // LocationID is numeric with at most nine digits. Unlike CustomerID, it is zero-filled
            // to width 9 below.
            t = formData.Get("LocationID") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (!Global.IsNumeric(t) || t.Length > 9)
                {
                    validations.Add("LocationID must be numeric.  9 digit max.");
                }
                classLogger.Log(debugLevel, dbgSt + "LocationID: " + t);
                // The zero fill runs even when the check above failed, but an invalid value never
                // reaches the XML because of the 8888 return.
                t = Helpers.FillZero(t, 9);
            }
            paymentData.LocationID = t;

            // ServiceCode is at most two characters. LienableNonlienableCode, checked next, is at
            // most one.
            t = formData.Get("ServiceCode") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (t.Length > 2)
                {
                    validations.Add("ServiceCode is invalid.  2 chars max.");
                }
                classLogger.Log(debugLevel, dbgSt + "ServiceCode: " + t);
            }
            paymentData.ServiceCode = t;

            t = formData.Get("LienableNonlienableCode") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (t.Length > 1)
                {
                    validations.Add("LienableNonlienableCode is invalid.  Must be a 1 char code");
                }
                classLogger.Log(debugLevel, dbgSt + "LienableNonlienableCode: " + t);
            }
            paymentData.LienableNonlienableCode = t;

            // LienNbr must be numeric with at most nine digits and is zero-filled to width 9.
            t = formData.Get("LienNbr") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (!Global.IsNumeric(t) || t.Length > 9)
                {
                    validations.Add("LienNbr must be numeric.  9 digit max.");
                }
                classLogger.Log(debugLevel, dbgSt + "LienNbr: " + t);
                t = Helpers.FillZero(t, 9);
            }
            paymentData.LienNbr = t;

            // CitationNbr is at most ten characters.
            t = formData.Get("CitationNbr") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (t.Length > 10)
                {
                    validations.Add("CitationNbr is invalid.  10 chars max.");
                }
                classLogger.Log(debugLevel, dbgSt + "CitationNbr: " + t);
            }
            paymentData.CitationNbr = t;

            // CaseNbr is only uppercased here. The CS routes apply their numeric checks and zero
            // fill.
            t = formData.Get("CaseNbr") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                classLogger.Log(debugLevel, dbgSt + "CaseNbr: " + t);
            }
            paymentData.CaseNbr = t;

            // StockNbr is passed to Helpers.Truncate with a limit of 11 rather than rejected.
            t = formData.Get("StockNbr") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                classLogger.Log(debugLevel, dbgSt + "StockNbr: " + t);
            }
            paymentData.StockNbr = Helpers.Truncate(t, 11);

            // BankCode has a two-character limit and no numeric check on this path.
            // PostPaymentOld, by contrast, converts it to a decimal.
            t = formData.Get("BankCode") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (t.Length > 2)
                {
                    validations.Add("BankCode is invalid.  2 chars max.");
                }
                classLogger.Log(debugLevel, dbgSt + "BankCode: " + t);
            }
            paymentData.BankCode = t;

            // ProjectNbr may have at most six characters.
            t = formData.Get("ProjectNbr") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                if (t.Length > 6)
                {
                    validations.Add("ProjectNbr is invalid.  6 chars max.");
                }
                classLogger.Log(debugLevel, dbgSt + "ProjectNbr: " + t);
            }
            paymentData.ProjectNbr = t;

            // CreditAcct and DebitAcct are passed to Helpers.Truncate with a limit of 50.
            t = formData.Get("CreditAcct") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                classLogger.Log(debugLevel, dbgSt + "CreditAcct: " + t);
            }
            paymentData.CreditAcct = Helpers.Truncate(t, 50);

            t = formData.Get("DebitAcct") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                classLogger.Log(debugLevel, dbgSt + "DebitAcct: " + t);
            }
            paymentData.DebitAcct = Helpers.Truncate(t, 50);

            // PaymentComment is passed to Helpers.Truncate with a limit of 25.
            t = formData.Get("PaymentComment") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                classLogger.Log(debugLevel, dbgSt + "PaymentComment: " + t);
            }
            paymentData.PaymentComment = Helpers.Truncate(t, 25);

            // A non-blank AddtlFeeCode marks the request as carrying a convenience fee, which
            // changes the defaults and checks that follow. The code may have at most five
            // characters.
            t = formData.Get("AddtlFeeCode") ?? "";
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (!string.IsNullOrWhiteSpace(t))
            {
                bConvenienceFee = true;
                if (t.Length > 5)
                {
                    validations.Add("AddtlFeeCode is invalid.  5 char max.");
                }
                classLogger.Log(debugLevel, dbgSt + "AddtlFeeCode: " + t);
            }
            paymentData.AddtlFeeCode = t;

            // convenience fee revenue flag when an additional fee code is passed in
            t = formData.Get("AfcMiscRevFlag") ?? "";
            // A blank flag becomes "Y" only when a fee code is present. Without one it stays "".
            t = HttpUtility.UrlDecode(t);
            t = t.ToUpper();
            if (string.IsNullOrWhiteSpace(t))
            {
                if (bConvenienceFee)
                {
                    t = "Y";
                }
            }
            else
            {
                if (t.Length > 1)
                {
                    validations.Add("AfcMiscRevFlag is invalid.  Must be 1 char code.");
                }
                classLogger.Log(debugLevel, dbgSt + "AfcMiscRevFlag: " + t);
            }
            paymentData.AfcMiscRevFlag = t;

            // AddtlFeeAmount - convenience fee amount in 99.99 decimal format
            AddtlFeeAmount = formData.Get("AddtlFeeAmount") ?? "";
            // The value is kept in the controller field because CreatePaymentXml uses it as the
            // fee detail's amount.
            AddtlFeeAmount = HttpUtility.UrlDecode(AddtlFeeAmount);
            AddtlFeeAmount = AddtlFeeAmount.ToUpper();
            if (string.IsNullOrWhiteSpace(AddtlFeeAmount))
            {
                if (bConvenienceFee)
                {
                    validations.Add("AddtlFeeAmount is required when AddtlFeeCode is included.");
                    // Set to "0" after recording the error. Because an error exists, the
                    // reconciliation below is skipped and no XML is built.
                    AddtlFeeAmount = "0";
                }
            }
            else
            {
                if (!Global.IsDecimal2(AddtlFeeAmount))
                {
                    validations.Add("AddtlFeeAmount is invalid.  Must be a decimal number with 2 decimal places.  I.e.  12.34.  No $ or commas.");
                }
                // A fee amount without a fee code is also an error, so the two fields must come
                // together.
                if (!bConvenienceFee)
                {
                    validations.Add("AddtlFeeCode is required when AddtlFeeAmount is included.");
                }
                classLogger.Log(debugLevel, dbgSt + "AddtlFeeAmount: " + AddtlFeeAmount);
            }


            // Without a fee, a blank PaymentAmount takes TotalPaidAmount's value, so a
            // TotalPaidAmount of "40.00" gives a PaymentAmount of "40.00". With a fee, both
            // amounts are required.
            if (string.IsNullOrWhiteSpace(paymentData.PaymentAmount))
            {
                if (!string.IsNullOrWhiteSpace(paymentData.TotalPaidAmount))
                {
                    if (bConvenienceFee)
                    {
                        validations.Add("PaymentAmount is required.");
                    }
                    else
                    {
                        paymentData.PaymentAmount = paymentData.TotalPaidAmount;
                    }
                }
                else
                {
                    validations.Add("PaymentAmount is required.");
                }
            }

            // Without a fee, a blank TotalPaidAmount copies PaymentAmount. If both were blank,
            // only the PaymentAmount error from above is reported.
            if (string.IsNullOrWhiteSpace(paymentData.TotalPaidAmount))
            {
                if (bConvenienceFee)
                {
                    validations.Add("TotalPaidAmount is required.");
                }
                else
                {
                    paymentData.TotalPaidAmount = paymentData.PaymentAmount;
                }
            }

            // The arithmetic check runs only when no earlier error was recorded, so
            // Convert.ToDecimal receives values that already passed Global.IsDecimal2.
            if (validations.Count == 0 && !string.IsNullOrWhiteSpace(paymentData.TotalPaidAmount) && !string.IsNullOrWhiteSpace(paymentData.PaymentAmount))
            {
                debugMsg = "Validate - convert TotalPaidAmount to decimal";
                classLogger.Log(debugLevel, debugMsg);
                decimal totalPaid = Convert.ToDecimal(paymentData.TotalPaidAmount);
                debugMsg = "Validate - convert PaymentAmount to decimal";
                classLogger.Log(debugLevel, debugMsg);
                decimal pmtAmt = Convert.ToDecimal(paymentData.PaymentAmount);
                if (bConvenienceFee)
                {
                    debugMsg = "Validate - convert AddtlFeeAmount to decimal";
                    classLogger.Log(debugLevel, debugMsg);
                    decimal feeAmt = Convert.ToDecimal(AddtlFeeAmount);
                    debugMsg = "Validate - check TotalPaidAmount must equal PaymentAmount + AddltFeeAmount.";
                    classLogger.Log(debugLevel, debugMsg);
                    // The decimal comparison is exact. PaymentAmount 50.00 plus AddtlFeeAmount
                    // 2.50 against TotalPaidAmount 52.50 passes, while 52.00 fails.
                    if ((pmtAmt + feeAmt) != totalPaid)
                    {
                        validations.Add("TotalPaidAmount must equal PaymentAmount + AddltFeeAmount.  You must enter each of these when including additional (convenience) fees.");
                    }
                }
                else
                {
                    debugMsg = "Validate - check TotalPaidAmount must equal PaymentAmount.";
                    classLogger.Log(debugLevel, debugMsg);
                    // Without a fee the two amounts must be equal, so 40.00 against 40.01 is
                    // rejected.
                    if (pmtAmt != totalPaid)
                    {
                        validations.Add("PaymentAmount must equal TotalPaidAmount.  Leave PaymentAmount blank to default to TotalPaidAmount.");
                    }
                }
            }

            // An empty list means paymentData is complete, and the fee fields hold this request's
            // values.
            return validations;
        }

        /// <summary>
        /// helper function to validate and extract the response XML from the webclient call to SPS.
        /// If there is no valid response XML, it will convert the error into an expected response.
        /// </summary>
        /// <param name="response">raw byte array response from webclient</param>
        /// <returns>Returns the response XML document.</returns>
        /// 
        private XmlDocument Response2XML(byte[] response)
        {
            // read response XML into xml document
            debugMsg = "Response2XML - new XmlWriterSettings";
            // Used by both send methods to turn raw reply bytes into a document, substituting the
            // error template when the reply lacks the payment status node.
            classLogger.Log(debugLevel, debugMsg);
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
            xmlWriterSettings.Indent = true;
            xmlWriterSettings.IndentChars = "\t";
            XmlDocument xDoc = new XmlDocument();

            string resultString = "";
            try
            {
                debugMsg = "Response2XML - resultString = Encoding.UTF8.GetString(response)";
                classLogger.Log(debugLevel, debugMsg);
                // The bytes are decoded as UTF-8. A null response makes GetString throw
                // ArgumentNullException, which the general catch below handles by returning the
                // still-empty document.
                resultString = System.Text.Encoding.UTF8.GetString(response);
                // Every "&" is escaped so that bare ampersands in host text do not break parsing.
                // An entity that was already escaped, such as "&lt;", comes out of the parse as
                // the literal text "&lt;".
                resultString = resultString.Replace("&", "&amp;");
                classLogger.Log(debugLevel, "response = " + resultString);
                // LoadXml throws XmlException for text that is not XML, such as an HTML error
                // page, and the first catch handles it.
                xDoc.LoadXml(resultString);
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(xDoc.NameTable);
                nsmgr.AddNamespace("soapenv", "http://schemas.xmlsoap.org/soap/envelope/");
                nsmgr.AddNamespace("crw", "http://www.example.org/crWebPymt/");
                // The status node is looked up under the payment response element. Without it, the
                // reply text is wrapped into the message node of the error template, so
                // SendPaymentRequest can still read a message from it.
                XmlNode statusNode = xDoc.SelectSingleNode("//soapenv:Envelope/soapenv:Body/crw:crWebPymtResponse/crw:status", nsmgr);
                if (statusNode == null)
                { // problem with decoding response, so we will wrap 
                    // an error in what we thought was the response XML
                    xDoc = ConvertErrorToXml(resultString);
                }
                debugMsg = "Response2XML -  " + xDoc.InnerXml;
                classLogger.Log(debugLevel, debugMsg);
            }
            catch (XmlException xEx)
            {
                debugMsg = "Response2XML -  caught LoadXML error decoding response " + xEx.Message;
                classLogger.Log(debugLevel, debugMsg);
                // Exceptions thrown by ConvertErrorToXml inside these catch blocks are not caught
                // in this method and reach the caller's own catch.
                if (response != null)
                {
                    if (resultString != null)
                    {
                        xDoc = ConvertErrorToXml(resultString);
                    }
                }
            }
            catch (Exception ex)
            {
                debugMsg = "Response2XML -  caught error decoding response " + ex.Message;
                classLogger.Log(debugLevel, debugMsg);
                if (response != null)
                {
                    if (resultString != null)
                    {
                        xDoc = ConvertErrorToXml(resultString);
                    }
                }
            }
            // The returned document is never null. It is either the parsed reply, the filled error
            // template, or an empty document when decoding failed.
            return xDoc;
        }

        /// <summary>
        /// Reads the XML payment error response from a file, then replaces the error message portion.
        /// </summary>
        /// <param name="errMessage"></param>
        /// <returns>XmlDocument</returns>
        /// 
        private XmlDocument ConvertErrorToXml(string errMessage)
        {
            // Gives callers a reply-shaped document so the same status and message lookups work on
            // failures.
            XmlDocument xDoc = new XmlDocument();
            // add put an error field in
            string xmlPostPaymentError = System.IO.Path.Combine(FusionService.GetBasePath(), "ProcedureMetadata", "PostPaymentError.xml");
            // PostPaymentError.xml is read from ProcedureMetadata under the base path. A missing
            // file makes Load throw.
            xDoc.Load(xmlPostPaymentError);
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xDoc.NameTable);
            nsmgr.AddNamespace("soapenv", "http://schemas.xmlsoap.org/soap/envelope/");
            nsmgr.AddNamespace("crw", "http://www.example.org/crWebPymt/");
            // The XPath uses the soapenv and crw prefixes registered just above, so the template
            // must use those same namespaces.
            XmlNode messageNode = xDoc.SelectSingleNode("//soapenv:Envelope/soapenv:Body/crw:crWebPymtResponse/crw:message", nsmgr);
            if (messageNode != null)
            {
                // InnerXml parses the text as markup, so errMessage must be a well-formed
                // fragment. Plain text works, while an unmatched "<" throws.
                messageNode.InnerXml = errMessage;
            }
            return xDoc;
        }


        /// <summary>
        /// This just builds the XML from the variables using XML templates
        /// Loads the file PostPayment.xml, fills in the security, environment and header nodes,
        /// then loads CRpaymentDTL.xml for each detail line, populates its child nodes
        /// and imports the Dtl nodes into the document's body.
        /// </summary>
        /// <param name="paymentData">PostPaymentFormBody</param>
        /// <returns>Returns the payment request XML document.</returns>
        /// 
        private XmlDocument CreatePaymentXml(PostPaymentFormBody paymentData)
        {
            debugMsg = "CreatePaymentXml -  new XmlDocument()";
            classLogger.Log(debugLevel, debugMsg);
            // A fresh document is loaded from disk on every call, so no request ever sees values
            // filled in for another.
            XmlDocument xDoc = new XmlDocument();

            // PostPayment.xml from ProcedureMetadata supplies the envelope plus the SEC, ENV and
            // HDR nodes that are filled in below.
            string postPaymentXML = System.IO.Path.Combine(FusionService.GetBasePath(), "ProcedureMetadata", "PostPayment.xml");
            debugMsg = "CreatePaymentXml -  postPaymentXML = " + postPaymentXML;
            classLogger.Log(debugLevel, debugMsg);
            debugMsg = "CreatePaymentXml - xDoc.Load(postPaymentXML)";
            classLogger.Log(debugLevel, debugMsg);
            xDoc.Load(postPaymentXML);
            var inxml = xDoc.OuterXml;
            // namespace manager is used when reading nodes from the loaded xml via xDoc.SelectNodes(strXpath)
            // The InnerText gets the value between the start and end node tag
            // However the namespace must be added and used to get the 'path' the node tag will be understood.
            debugMsg = "CreatePaymentXml - XmlNamespaceManager";
            classLogger.Log(debugLevel, debugMsg);
            // Only the userID lookup passes this manager. XPath names without a prefix match only
            // elements in no namespace, so CRpaymentBODY and its children in the template must
            // carry no namespace.
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xDoc.NameTable);
            nsmgr.AddNamespace("soapenv", "http://schemas.xmlsoap.org/soap/envelope/");
            nsmgr.AddNamespace("crw", "http://www.example.org/crWebPymt/");

            debugMsg = "CreatePaymentXml - CRpaymentSEC";
            classLogger.Log(debugLevel, debugMsg);
            // Credentials supplies User and Password. The user name written here is "FUSION" in
            // upper case, whereas the proxy path sends "Fusion".
            Credentials ws = new Credentials();
            XmlNode userIDnode = xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentSEC/userID", nsmgr);
            if (userIDnode != null)
            {
                userIDnode.InnerText = ws.User;
            }
            // The three security nodes are null-checked, so a template missing one of them still
            // works with that value left out.
            XmlNode userPWnode = xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentSEC/userPW");
            if (userPWnode != null)
            {
                userPWnode.InnerText = ws.Password;
            }
            XmlNode userNameNode = xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentSEC/userName");
            if (userNameNode != null)
            {
                userNameNode.InnerText = "FUSION";
            }

            var outxml = xDoc.OuterXml;

            debugMsg = "CreatePaymentXml - CRpaymentENV";
            classLogger.Log(debugLevel, debugMsg);
            //Populate Environment
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentENV/programLib").InnerText = Global.ProgramLibrary;
            // ENV and HDR lookups are not null-checked. A template lacking any of these nodes
            // throws NullReferenceException, which the calling route turns into 9994.
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentENV/dataLib").InnerText = Global.DataLibrary;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentENV/application").InnerText = Global.AppCode;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentENV/environment").InnerText = Global.Env;
            outxml = xDoc.OuterXml;

            debugMsg = "CreatePaymentXml - CRpaymentHDR";
            classLogger.Log(debugLevel, debugMsg);
            //Populate Header
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/appCode").InnerText = paymentData.ApplCode;
            // Header values are written as InnerText, which escapes markup characters. A "<" in a
            // comment is therefore sent as text, not as XML.
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/origCode").InnerText = paymentData.OrigCode;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/modifier").InnerText = paymentData.Modifier;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/foreignKey").InnerText = paymentData.ForeignKey;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/linkedForeignKey").InnerText = paymentData.LinkedForeignKey;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/specialNote").InnerText = paymentData.SpecialNote;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/tenderProcessFlag").InnerText = paymentData.TenderProcessFlag;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/paymentDate").InnerText = paymentData.PaymentDate;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/paymentTime").InnerText = paymentData.PaymentTime;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/paymentStatus").InnerText = paymentData.PaymentStatus;
            // This is the request's total including any convenience fee, unlike PostPaymentOld,
            // which sends the detail amount.
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/totalPaidAmount").InnerText = paymentData.TotalPaidAmount;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/overrideTenderMethod").InnerText = paymentData.OverrideTenderMethod;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/comment1").InnerText = paymentData.Comment1;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/comment2").InnerText = paymentData.Comment2;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/comment3").InnerText = paymentData.Comment3;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/comment4").InnerText = paymentData.Comment4;

            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/authCode").InnerText = paymentData.AuthCode;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/cardType").InnerText = paymentData.CardType;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/cardNumber").InnerText = paymentData.CardNumber;
            // The operator and batch fields exist only on this XML path. The proxy header used by
            // PostPaymentOld has no such members.
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/operatorID").InnerText = paymentData.OperatorID;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/batchDate").InnerText = paymentData.BatchDate;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/batchNbr").InnerText = paymentData.BatchNbr;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/receiptNbr").InnerText = paymentData.ReceiptNbr;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/tenderSeqNbr").InnerText = paymentData.TenderSeqNbr;
            xDoc.SelectSingleNode("//CRpaymentBODY/CRpaymentHDR/referenceNumber").InnerText = paymentData.ReferenceNumber;

            outxml = xDoc.OuterXml;

            // Every detail element below is appended as the last child of CRpaymentBODY, after
            // whatever the template already holds there.
            XmlNode firstnodeDtl = xDoc.SelectSingleNode("//CRpaymentBODY");

            // CRpaymentDTL.xml is the blank detail template, reloaded for each detail so that each
            // one starts from the template defaults.
            string CRpaymentDTLXML = System.IO.Path.Combine(FusionService.GetBasePath(), "ProcedureMetadata", "CRpaymentDTL.xml");
            debugMsg = "CreatePaymentXml - CRpaymentDTLXML = " + CRpaymentDTLXML;
            classLogger.Log(debugLevel, debugMsg);
            debugMsg = "CreatePaymentXml - check if convenience fee";
            classLogger.Log(debugLevel, debugMsg);
            // When a detail list is given, each item becomes one detail with its own values.
            // FeeCode and the fee/summary logic of the else branch are not used. A non-null but
            // empty list appends no detail at all.
            if (paymentData.PaymentDetailList != null)
            {
                if (paymentData.PaymentDetailList.Count() > 0)
                {
                    XmlDocument xmlDocDtl = new XmlDocument();
                    // one detail node per payment detail item
                    foreach (PaymentDetail pd in paymentData.PaymentDetailList)
                    {
                        // Load replaces the previous item's content in the reused document.
                        // Earlier details are unaffected because they were deep-copied on import.
                        debugMsg = "CreatePaymentXml - add convenience fee";
                        classLogger.Log(debugLevel, debugMsg);
                        XmlNode NodeDtlFee = xDoc.SelectSingleNode("//CRpaymentBODY");
                        xmlDocDtl.Load(CRpaymentDTLXML);
                        outxml = xmlDocDtl.OuterXml;
                        // Every detail node is looked up without a null check, so the template
                        // must contain all of these child elements.
                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/addtlFeeCode").InnerText = pd.AddtlFeeCode;
                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/afcMiscRevFlag").InnerText = pd.AfcMiscRevFlag;

                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/otherKeyFld").InnerText = pd.OtherKeyFld;
                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/commentSpclInstr").InnerText = pd.CommentSpcInstr;

                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/quantity").InnerText = pd.Quantity;
                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/paymentAmount").InnerText = pd.PaymentAmount;
                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/paymentDesc").InnerText = pd.PaymentDesc;
                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/customerID").InnerText = pd.CustomerID;
                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/locationID").InnerText = pd.LocationID;
                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/serviceCode").InnerText = pd.ServiceCode;
                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/lienableNonlienableCode").InnerText = pd.LienableNonlienableCode;
                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/lienNbr").InnerText = pd.LienNbr;
                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/citationNbr").InnerText = pd.CitationNbr;
                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/caseNbr").InnerText = pd.CaseNbr;
                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/stockNbr").InnerText = pd.StockNbr;
                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/bankCode").InnerText = pd.BankCode;
                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/projectNbr").InnerText = pd.ProjectNbr;
                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/creditAcct").InnerText = pd.CreditAcct;
                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/debitAcct").InnerText = pd.DebitAcct;
                        xmlDocDtl.SelectSingleNode("//CRpaymentDTL/paymentComment").InnerText = pd.PaymentComment;

                        outxml = xDoc.OuterXml;
                        // ImportNode with deep set to true copies the detail into this document.
                        // AppendChild refuses a node that belongs to another XmlDocument.
                        firstnodeDtl.AppendChild(firstnodeDtl.OwnerDocument.ImportNode(xmlDocDtl.DocumentElement, true));
                        debugMsg = "CreatePaymentXml - end of add convenience fee";
                        classLogger.Log(debugLevel, debugMsg);
                    }
                }
            }
            else
            {
                // With no detail list, the fee flag is recomputed from AddtlFeeCode. A null
                // AddtlFeeCode makes this line throw, and the calling route reports 9994.
                bConvenienceFee = paymentData.AddtlFeeCode.Length > 0;
                // format Convenience Fee section in the body child nodes
                // third field of body is the detail field 
                if (bConvenienceFee)
                {
                    // The fee detail is appended first, so the order under CRpaymentBODY is the
                    // optional fee detail, then the main detail, then the optional summary.
                    debugMsg = "CreatePaymentXml - add convenience fee";
                    classLogger.Log(debugLevel, debugMsg);
                    XmlNode NodeDtlFee = xDoc.SelectSingleNode("//CRpaymentBODY");
                    XmlDocument xmlDocDtlFee = new XmlDocument();
                    // Only the fee code, revenue flag, quantity, amount, description and comment
                    // are set here. Every other child keeps the template's default text.
                    xmlDocDtlFee.Load(CRpaymentDTLXML);
                    outxml = xmlDocDtlFee.OuterXml;
                    xmlDocDtlFee.SelectSingleNode("//CRpaymentDTL/addtlFeeCode").InnerText = paymentData.AddtlFeeCode;
                    xmlDocDtlFee.SelectSingleNode("//CRpaymentDTL/afcMiscRevFlag").InnerText = paymentData.AfcMiscRevFlag;

                    xmlDocDtlFee.SelectSingleNode("//CRpaymentDTL/quantity").InnerText = paymentData.Quantity;
                    // The fee detail's amount is the controller field that Validate filled, not a
                    // value from paymentData. For example, a fee of 2.50 on a 50.00 payment gives
                    // this detail 2.50.
                    xmlDocDtlFee.SelectSingleNode("//CRpaymentDTL/paymentAmount").InnerText = AddtlFeeAmount;
                    xmlDocDtlFee.SelectSingleNode("//CRpaymentDTL/paymentDesc").InnerText = paymentData.PaymentDesc;
                    xmlDocDtlFee.SelectSingleNode("//CRpaymentDTL/paymentComment").InnerText = paymentData.PaymentComment;
                    outxml = xDoc.OuterXml;
                    firstnodeDtl.AppendChild(firstnodeDtl.OwnerDocument.ImportNode(xmlDocDtlFee.DocumentElement, true));
                    debugMsg = "CreatePaymentXml - end of add convenience fee";
                    classLogger.Log(debugLevel, debugMsg);
                }
                // format payment data section in the body child nodes
                XmlNode NodeDtl = xDoc.SelectSingleNode("//CRpaymentBODY");
                debugMsg = "CreatePaymentXml - CRpaymentDTL";
                classLogger.Log(debugLevel, debugMsg);
                XmlDocument xmlDocDtl = new XmlDocument();
                // The template is reloaded, so nothing set on the fee detail leaks into the main
                // detail.
                xmlDocDtl.Load(CRpaymentDTLXML);
                outxml = xmlDocDtl.OuterXml;

                // set the fee code only when one was given
                if (FeeCode.Length > 0)
                {
                    // Only the route-level FeeCode from CE or PE goes into the main detail. A
                    // request's AddtlFeeCode appears only on the fee detail above.
                    xmlDocDtl.SelectSingleNode("//CRpaymentDTL/addtlFeeCode").InnerText = FeeCode;
                }
                xmlDocDtl.SelectSingleNode("//CRpaymentDTL/otherKeyFld").InnerText = paymentData.OtherKeyFld;
                xmlDocDtl.SelectSingleNode("//CRpaymentDTL/commentSpclInstr").InnerText = paymentData.CommentSpcInstr;
                xmlDocDtl.SelectSingleNode("//CRpaymentDTL/quantity").InnerText = paymentData.Quantity;
                // The main detail carries PaymentAmount, never the total. With a 2.50 fee, a 50.00
                // payment is sent here as 50.00.
                xmlDocDtl.SelectSingleNode("//CRpaymentDTL/paymentAmount").InnerText = paymentData.PaymentAmount;
                xmlDocDtl.SelectSingleNode("//CRpaymentDTL/paymentDesc").InnerText = paymentData.PaymentDesc;
                xmlDocDtl.SelectSingleNode("//CRpaymentDTL/customerID").InnerText = paymentData.CustomerID;
                xmlDocDtl.SelectSingleNode("//CRpaymentDTL/locationID").InnerText = paymentData.LocationID;
                xmlDocDtl.SelectSingleNode("//CRpaymentDTL/serviceCode").InnerText = paymentData.ServiceCode;
                xmlDocDtl.SelectSingleNode("//CRpaymentDTL/lienableNonlienableCode").InnerText = paymentData.LienableNonlienableCode;
                xmlDocDtl.SelectSingleNode("//CRpaymentDTL/lienNbr").InnerText = paymentData.LienNbr;
                xmlDocDtl.SelectSingleNode("//CRpaymentDTL/citationNbr").InnerText = paymentData.CitationNbr;
                xmlDocDtl.SelectSingleNode("//CRpaymentDTL/caseNbr").InnerText = paymentData.CaseNbr;
                xmlDocDtl.SelectSingleNode("//CRpaymentDTL/stockNbr").InnerText = paymentData.StockNbr;
                xmlDocDtl.SelectSingleNode("//CRpaymentDTL/bankCode").InnerText = paymentData.BankCode;
                xmlDocDtl.SelectSingleNode("//CRpaymentDTL/projectNbr").InnerText = paymentData.ProjectNbr;
                xmlDocDtl.SelectSingleNode("//CRpaymentDTL/creditAcct").InnerText = paymentData.CreditAcct;
                xmlDocDtl.SelectSingleNode("//CRpaymentDTL/debitAcct").InnerText = paymentData.DebitAcct;
                xmlDocDtl.SelectSingleNode("//CRpaymentDTL/paymentComment").InnerText = paymentData.PaymentComment;

                // append the payment detail to the Body child
                XmlNode firstnode = xDoc.SelectSingleNode("//CRpaymentBODY");
                outxml = xDoc.OuterXml;
                // Appended after the fee detail, if there is one, keeping the fee, main, summary
                // order.
                firstnode.AppendChild(NodeDtl.OwnerDocument.ImportNode(xmlDocDtl.DocumentElement, true));

                // A summary detail is added only on routes that set FeeCode. For example, CE with
                // FeeCode "AB" and 25.00 yields a main detail (AB, 25.00) followed by a summary
                // (blank code, 25.00).
                if (FeeCode.Length > 0)
                {
                    // build transaction summary of order
                    debugMsg = "CreatePaymentXml - CRpaymentDTL Summary";
                    classLogger.Log(debugLevel, debugMsg);
                    XmlNode summaryNode = xDoc.SelectSingleNode("//CRpaymentBODY");

                    XmlDocument xmlDocDtlSummary = new XmlDocument();
                    // A fresh template copy for the summary, so the main detail's key fields other
                    // than those set here stay at the defaults.
                    xmlDocDtlSummary.Load(CRpaymentDTLXML);
                    outxml = xmlDocDtlSummary.OuterXml;
                    // The fee code is blanked explicitly so that the summary carries no fee code
                    // even if the template has a default.
                    xmlDocDtlSummary.SelectSingleNode("//CRpaymentDTL/addtlFeeCode").InnerText = "";
                    xmlDocDtlSummary.SelectSingleNode("//CRpaymentDTL/quantity").InnerText = paymentData.Quantity;
                    // The summary repeats the main detail's quantity, amount, description,
                    // customer, location and comment.
                    xmlDocDtlSummary.SelectSingleNode("//CRpaymentDTL/paymentAmount").InnerText = paymentData.PaymentAmount;
                    xmlDocDtlSummary.SelectSingleNode("//CRpaymentDTL/paymentDesc").InnerText = paymentData.PaymentDesc;
                    xmlDocDtlSummary.SelectSingleNode("//CRpaymentDTL/customerID").InnerText = paymentData.CustomerID;
                    xmlDocDtlSummary.SelectSingleNode("//CRpaymentDTL/locationID").InnerText = paymentData.LocationID;
                    xmlDocDtlSummary.SelectSingleNode("//CRpaymentDTL/paymentComment").InnerText = paymentData.PaymentComment;

                    XmlNode summaryDtlNode = xDoc.SelectSingleNode("//CRpaymentBODY");
                    outxml = xDoc.OuterXml;
                    // The summary is appended last, after the main detail.
                    summaryNode.AppendChild(summaryDtlNode.OwnerDocument.ImportNode(xmlDocDtlSummary.DocumentElement, true));
                }
            }
            debugMsg = "CreatePaymentXml - exit";
            classLogger.Log(debugLevel, debugMsg);
            // Callers serialize the result with OuterXml before sending.
            return xDoc;
        }

        /// <summary>
        /// This just builds the XML from the variables using XML templates
        /// Loads the file BatchPost.xml and populates the child nodes in the loaded XML.
        /// Builds credentials and environment from automatic sources
        /// </summary>
        /// <param name="appCode">application code of the batch</param>
        /// <param name="jobData">job data passed to the batch post service</param>
        /// <returns>Returns the batch post request XML document.</returns>
        /// 
        private XmlDocument CreateBatchRequestXml(string appCode, string jobData)
        {
            debugMsg = "CreateBatchRequestXml -  new XmlDocument()";
            classLogger.Log(debugLevel, debugMsg);
            // Same template approach as CreatePaymentXml, but with the batch envelope.
            XmlDocument xDoc = new XmlDocument();

            // BatchPost.xml from ProcedureMetadata supplies the batch envelope, with security,
            // environment and data nodes.
            string postBatchRequestXML = System.IO.Path.Combine(FusionService.GetBasePath(), "ProcedureMetadata", "BatchPost.xml");
            debugMsg = "CreateBatchRequestXml -  postPaymentXML = " + postBatchRequestXML;
            classLogger.Log(debugLevel, debugMsg);
            debugMsg = "CreateBatchRequestXml - xDoc.Load(batchPostXML)";
            classLogger.Log(debugLevel, debugMsg);
            // A missing file or malformed template makes Load throw, and PostBatchRequest reports
            // that as 9994.
            xDoc.Load(postBatchRequestXML);
            var inxml = xDoc.OuterXml;
            // namespace manager is used when reading nodes from the loaded xml via xDoc.SelectNodes(strXpath)
            // The InnerText gets the value between the start and end node tag
            // However the namespace must be added and used to get the 'path' the node tag will be understood.
            debugMsg = "CreateBatchRequestXml - XmlNamespaceManager";
            classLogger.Log(debugLevel, debugMsg);
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xDoc.NameTable);
            nsmgr.AddNamespace("soapenv", "http://schemas.xmlsoap.org/soap/envelope/");
            // The crw prefix is bound to the batch namespace here, unlike the payment builder. As
            // before, unprefixed paths match only elements in no namespace.
            nsmgr.AddNamespace("crw", "http://www.example.org/crWebPost/");

            debugMsg = "CreateBatchRequestXml - batchPostSec";
            classLogger.Log(debugLevel, debugMsg);
            Credentials ws = new Credentials();
            // Only the user and password nodes are filled and null-checked. The batch security
            // block receives no user name.
            XmlNode userIDnode = xDoc.SelectSingleNode("//batchPostRqst/batchPostSec/userID", nsmgr);
            if (userIDnode != null)
            {
                userIDnode.InnerText = ws.User;
            }
            XmlNode userPWnode = xDoc.SelectSingleNode("//batchPostRqst/batchPostSec/userPW");
            if (userPWnode != null)
            {
                userPWnode.InnerText = ws.Password;
            }

            var outxml = xDoc.OuterXml;

            debugMsg = "CreateBatchRequestXml - batchPostEnv";
            classLogger.Log(debugLevel, debugMsg);
            //Populate Environment
            xDoc.SelectSingleNode("//batchPostRqst/batchPostEnv/programLib").InnerText = Global.ProgramLibrary;
            // Environment values match the payment paths, so batch jobs run against the same
            // libraries. These lookups are not null-checked.
            xDoc.SelectSingleNode("//batchPostRqst/batchPostEnv/dataLib").InnerText = Global.DataLibrary;
            xDoc.SelectSingleNode("//batchPostRqst/batchPostEnv/application").InnerText = Global.AppCode;
            xDoc.SelectSingleNode("//batchPostRqst/batchPostEnv/environment").InnerText = Global.Env;
            outxml = xDoc.OuterXml;

            debugMsg = "CreateBatchRequestXml - batchPostData";
            classLogger.Log(debugLevel, debugMsg);
            //Populate data section
            xDoc.SelectSingleNode("//batchPostRqst/batchPostData/appCode").InnerText = appCode;
            // jobData is written as InnerText, so any markup in it is escaped and sent as plain
            // text.
            xDoc.SelectSingleNode("//batchPostRqst/batchPostData/jobData").InnerText = jobData;

            outxml = xDoc.OuterXml;
            debugMsg = "CreateBatchRequestXml - exit";
            classLogger.Log(debugLevel, debugMsg);
            // Returned unserialized; PostBatchRequest takes OuterXml.
            return xDoc;
        }

        /// <summary>
        /// sends the payment XML document to the iSeries payment web service with a webclient
        /// and reads status, message and routingId from the response.
        /// </summary>
        /// <returns>Returns the host response encapsulated in a Result. 
        /// Result list contains
        /// List element 1 is the ErrorCode. Values - 0000 is no error; 9996-mainframe data validation error
        /// List element 2 is ErrorMessage.  Details in event of above errors.
        /// List element 3 is the response (first half) from the host - status = OK or Error; Unable to read status from result.
        /// List element 4 is the remaining response from the host - routingId from cash receipt.
        /// </returns>
        /// 
        private Result SendPaymentRequest(string xmlText)
        {
            // Priming runs here too, so every payment path that sends raw XML may trigger the
            // daily warm-up. After the first run of the day it returns once the log scan finds the
            // marker.
            Primer();
            debugMsg = "SendPaymentRequest - in";
            classLogger.Log(debugLevel, debugMsg);

            // "0000" is kept only when the host status reads OK. Any other status becomes 9996
            // below.
            string response = "0000";
            var xmlOut = "";
            string message;
            XmlDocument xDoc = null;
            // Same endpoint composition as the proxy path: the configured base address followed
            // directly by "crwebpymtc".
            string paymentService = Global.GetAppSetting("SPS:iSeriesPaymentService", Global.PaymentService) + "crwebpymtc";
            debugMsg = "SendPaymentRequest - paymentService = " + paymentService;
            NLog.LogManager.GetCurrentClassLogger().Log(LogLevel.Info, debugMsg);
            // new Uri throws UriFormatException for a malformed setting, and the calling route
            // reports that as 9994.
            Uri url = new Uri(paymentService);

            HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, url);

            // use TLS 1.2
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            // The protocol assignment just above sets ServicePointManager, which is static, so it
            // limits every later connection in the process to TLS 1.2, not only this one.
            using (WebClient webClient = new WebClient())
            {
                // The WebClient is disposed when the using block ends. These headers apply only to
                // this one upload.
                webClient.Headers.Add("Accept", "*/*");
                webClient.Headers.Add("user-agent", " Mozilla/5.0 (Windows NT 6.1; WOW64; rv:25.0) Gecko/20100101 Firefox/25.0");
                req.Content = new StringContent(xmlText, Encoding.UTF8, "text/xml");

                // The body is encoded as ASCII, so any character outside ASCII, such as an
                // accented letter in a comment, is sent as "?".
                byte[] xmlBytes = Encoding.ASCII.GetBytes(xmlText);
                debugMsg = "SendPaymentRequest - PostPayment XML (before): ";
                NLog.LogManager.GetCurrentClassLogger().Log(LogLevel.Trace, debugMsg);
                // UploadData sends a POST by default and throws WebException on connection failure
                // or a non-success status. That exception reaches the calling route's catch and
                // becomes 9994.
                byte[] responseBytes = webClient.UploadData(url, xmlBytes);
                debugMsg = "SendPaymentRequest - PostPayment XML (after): ";
                NLog.LogManager.GetCurrentClassLogger().Log(LogLevel.Trace, debugMsg);
                // Response2XML always returns a document, so the lookups below never start from
                // null.
                xDoc = Response2XML(responseBytes);
            }
            // namespace manager is used when reading nodes from the loaded xml via xDoc.SelectNodes(strXpath)
            // The InnerText gets the value between the start and end node tag
            // However the namespace must be added and used to get the 'path' the node tag will be understood.
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xDoc.NameTable);
            nsmgr.AddNamespace("soapenv", "http://schemas.xmlsoap.org/soap/envelope/");
            nsmgr.AddNamespace("crw", "http://www.example.org/crWebPymt/");
            debugMsg = "SendPaymentRequest - Read XML status begin ";
            classLogger.Log(debugLevel, debugMsg);
            // A reply without a status, including one replaced by the error template, yields the
            // placeholder text, which is not OK and therefore gives 9996.
            XmlNode statusNode = xDoc.SelectSingleNode("//soapenv:Envelope/soapenv:Body/crw:crWebPymtResponse/crw:status", nsmgr);
            if (statusNode != null)
            {
                xmlOut = statusNode.InnerXml;
            }
            else
            {
                xmlOut = "Unable to read status from result.";
            }
            // The message comes from the host reply or from the error template's message node,
            // which holds the raw reply text.
            XmlNode messageNode = xDoc.SelectSingleNode("//soapenv:Envelope/soapenv:Body/crw:crWebPymtResponse/crw:message", nsmgr);
            if (messageNode != null)
            {
                message = messageNode.InnerXml;
            }
            else
            {
                message = "Unable to read message from result.";
                if (xDoc != null)
                {
                    classLogger.Log(debugLevel, "Response = " + xDoc.InnerText);
                }
            }
            string routingId = "";
            // The comparison is case-insensitive through ToUpper, so "ok" and "Ok" both count as
            // success.
            if (xmlOut.ToUpper() == "OK")
            {
                // The routing id is read only on success. When the node is missing, the
                // placeholder text is returned in RoutingID instead of failing the call.
                XmlNode routingIdNode = xDoc.SelectSingleNode("//soapenv:Envelope/soapenv:Body/crw:crWebPymtResponse/crw:routingId", nsmgr);
                if (routingIdNode != null)
                {
                    routingId = routingIdNode.InnerXml;
                }
                else
                {
                    routingId = "Unable to read message from result.";
                }
            }
            else
            {
                // Any non-OK status becomes 9996, and ErrorResponse shows the status text the host
                // sent.
                response = "9996"; // the host rejected the request
            }
            debugMsg = "SendPaymentRequest - Read XML status end.  Return result. ";
            classLogger.Log(debugLevel, debugMsg);
            // Four entries on every path through this method. RoutingID is "" whenever the status
            // was not OK.
            return FusionService.BuildResultList(
                new string[] { "ErrorCode", "ErrorMessage", "ErrorResponse", "RoutingID" },
                new string[] { response, message, xmlOut, routingId });
        }

        /// <summary>
        /// sends the batch post request to an iseries web service for processing.
        /// </summary>
        /// <param name="xmlText"></param>
        /// <returns></returns>
        private Result SendBatchPostRequest(string xmlText)
        {
            // Unlike SendPaymentRequest, this method never calls Primer and does not set the
            // security protocol itself.
            debugMsg = "SendBatchPostRequest - in";
            classLogger.Log(debugLevel, debugMsg);

            // This code is never changed below, so the batch result always reports "0000". Callers
            // must read ErrorResponse for the host's outcome.
            string response = "0000";
            var xmlOut = "";
            string message;
            XmlDocument xDoc = null;
            // The batch endpoint comes from SPS:iSeriesPostService (falling back to
            // Global.PostService), with "crwebpostc" appended directly.
            string batchPostService = Global.GetAppSetting("SPS:iSeriesPostService", Global.PostService) + "crwebpostc";
            debugMsg = "SendBatchPostRequest - batchPostService = " + batchPostService;
            NLog.LogManager.GetCurrentClassLogger().Log(LogLevel.Info, debugMsg);
            Uri url = new Uri(batchPostService);
            HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, url);

            using (WebClient webClient = new WebClient())
            {
                req.Content = new StringContent(xmlText, Encoding.UTF8, "text/xml");
                debugMsg = "SendBatchPostRequest - BatchPost XML (before): ";
                NLog.LogManager.GetCurrentClassLogger().Log(LogLevel.Trace, debugMsg);
                // The body is ASCII-encoded as in the payment path, so non-ASCII characters are
                // sent as "?".
                byte[] xmlBytes = Encoding.ASCII.GetBytes(xmlText);
                // Network failures and non-success statuses throw WebException here, which
                // PostBatchRequest turns into 9994.
                byte[] responseBytes = webClient.UploadData(url, xmlBytes);

                debugMsg = "SendBatchPostRequest - BatchPost XML (after): ";
                NLog.LogManager.GetCurrentClassLogger().Log(LogLevel.Trace, debugMsg);
                xDoc = Response2XML(responseBytes);
            }
            // namespace manager is used when reading nodes from the loaded xml via xDoc.SelectNodes(strXpath)
            // The InnerText gets the value between the start and end node tag
            // However the namespace must be added and used to get the 'path' the node tag will be understood.
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xDoc.NameTable);
            nsmgr.AddNamespace("soapenv", "http://schemas.xmlsoap.org/soap/envelope/");
            nsmgr.AddNamespace("crw", "http://www.example.org/crWebPost/");
            debugMsg = "SendBatchPostRequest - Read XML status begin ";
            classLogger.Log(debugLevel, debugMsg);
            // Status and message are read from the batch response element in the batch namespace
            // bound just above.
            XmlNode statusNode = xDoc.SelectSingleNode("//soapenv:Envelope/soapenv:Body/crw:crWebPostResponse/crw:status", nsmgr);
            if (statusNode != null)
            {
                xmlOut = statusNode.InnerXml;
            }
            else
            {
                xmlOut = "Unable to read status from result.";
            }

            // A missing message node gives placeholder text and logs the document's text at
            // debugLevel.
            XmlNode messageNode = xDoc.SelectSingleNode("//soapenv:Envelope/soapenv:Body/crw:crWebPostResponse/crw:message", nsmgr);
            if (messageNode != null)
            {
                message = messageNode.InnerXml;
            }
            else
            {
                message = "Unable to read message from result.";
                if (xDoc != null)
                {
                    classLogger.Log(debugLevel, "Response = " + xDoc.InnerText);
                }
            }
            debugMsg = "SendBatchPostRequest - Read XML status end.  Return result. ";
            classLogger.Log(debugLevel, debugMsg);
            // Three entries with no routing id. The host status travels in ErrorResponse while
            // ErrorCode stays "0000".
            return FusionService.BuildResultList(
                new string[] { "ErrorCode", "ErrorMessage", "ErrorResponse" },
                new string[] { response, message, xmlOut });
        }
    }
}
