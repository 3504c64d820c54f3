/*
 * HTTP actions look up land records and miscellaneous codes by parcel, ZIP code, code or
 * description. Most routes build a PostLandFormBody and set its Function and Order. The body is
 * turned into inquiry XML with CreateInquiryXml, sent through SendInquiryRequest, and the reply is
 * converted with ConvertXmltoResult while a Stopwatch times the exchange. Single lookups send one
 * READRECORD request. Searches send one start request and then repeat a read request up to the
 * requested row count, merging rows into the first reply until an ErrorCode other than 0000 comes
 * back. MiscCodeInquiry instead calls the LXAPI080WC SOAP endpoint through a generated client.
 * Validation failures return 8888 and caught exceptions return 9991.
 */
using FusionServices.LandSvc;
using FusionServices.Models;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web;
using System.Xml;

namespace FusionServices.Controllers
{
    public partial class LandController : ApiController
    {
        /// <summary>
        /// Parcel search: Validate reads the form into body and returns its errors. This action
        /// then adds the parcel, rows and direction checks before any request is sent.
        /// </summary>
        [HttpPost, Route("SearchByParcel")]
        public Result PostSearchLandByParcel([FromBody]FormDataCollection formData)
        {
            // Authorize runs outside the try block, so anything it throws is not turned into a
            // 9991 result here.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            try
            {
                PostLandFormBody body = new PostLandFormBody();
                List<string> errors = Validate(formData, body);
                
                if (string.IsNullOrWhiteSpace(body.ParcelNo1))
                {
                    errors.Add("Parcel required to search by Parcel.");
                }

                // rows defaults to 10 when absent or blank. The 7-digit limit keeps the value
                // inside int range, so "25", for example, allows up to 25 read requests.
                string rowsString = formData.Get("rows") ?? "10";
                rowsString = HttpUtility.UrlDecode(rowsString);
                if (string.IsNullOrWhiteSpace(rowsString))
                {
                    rowsString = "10";
                }
                else
                {
                    if (!Global.IsNumeric(rowsString) || rowsString.Length > 7)
                    {
                        errors.Add("Rows is invalid.  Must be numeric. ");
                    }
                }
                int numberRows;
                // The TryParse outcome is not checked. Input that fails the numeric check has
                // already added an error, and the method returns before numberRows is used.
                int.TryParse(rowsString, out numberRows);

                string searchDirection = formData.Get("searchDirection") ?? "NEXT";
                searchDirection = HttpUtility.UrlDecode(searchDirection);
                if (string.IsNullOrWhiteSpace(searchDirection))
                {
                    searchDirection = "NEXT";
                }
                else
                {
                    // Only the first 5 characters of the upper-cased value are kept. So "prior"
                    // and "PRIORITY" both become PRIOR and pass, while "PREVIOUS" becomes "PREVI"
                    // and fails.
                    searchDirection = Helpers.Truncate(searchDirection.ToUpper().Trim(), 5);
                    if ("NEXT" != searchDirection && "PRIOR" != searchDirection)
                    {
                        errors.Add("searchDirection is invalid.  Must be NEXT or PRIOR. ");
                    }

                }

                // Any accepted value other than PRIOR means forward, so the default and an
                // explicit NEXT behave the same.
                bool isSearchNext = "PRIOR" != searchDirection;

                if (errors.Count > 0)
                {
                    // Errors are returned through BuildResultList with ErrorCode and ErrorMessage
                    // columns, and nothing has been sent to the server at this point.
                    return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", string.Join(", ", errors.ToArray()) });
                }

                // The order is fixed by the route and replaces any order taken from the form.
                body.Order = "PARCEL";

                RequestType requestType = RequestType.Land;
                Stopwatch sw = new Stopwatch();
                sw.Start();
                Result retResult = null;

                // The start request is sent once with the same keys as the reads that follow, and
                // its reply is not converted into rows.
                body.Function = (isSearchNext) ? "STARTNEXT" : "STARTPRIOR";
                string outerXml = CreateInquiryXml(body, requestType).OuterXml;
                XmlDocument serverResponse = SendInquiryRequest(outerXml, requestType);

                // The read XML is built once and resent unchanged on every pass of the loop.
                body.Function = (isSearchNext) ? "READNEXT" : "READPRIOR";
                outerXml = CreateInquiryXml(body, requestType).OuterXml;
                for (int idx = 0; idx < numberRows; idx++)
                {
                    XmlDocument serverResponse2 = SendInquiryRequest(outerXml, requestType);
                    Result tempResult = ConvertXmltoResult(serverResponse2, requestType);
                    // The first read becomes the result as it is, including its own output
                    // parameters. Later reads only contribute rows.
                    if (retResult == null)
                    {
                        retResult = tempResult;
                    }
                    else
                    {
                        // Later reads end the loop at the first ErrorCode other than 0000. For
                        // example, with rows 10 and a failure on read four, only the rows of reads
                        // two and three are appended to the first.
                        string error = tempResult.OutputParms["ErrorCode"].ToString();
                        if ("0000" != error)
                        {
                            break;
                        }
                        if (tempResult.Rows.Count > 0)
                        {
                            foreach (FusionResultRow row in tempResult.Rows)
                            {
                                retResult.Rows.Add(row);
                            }
                        }
                    }
                }
                sw.Stop();
                // The elapsed time covers the start request and every read sent.
                retResult.ServerElapsedTime = sw.Elapsed;
                return retResult;
            }
            catch (Exception ex)
            {
                // Any exception inside the try, such as a failed request or conversion, is logged
                // and reported as code 9991 with the exception message.
                string message = ex.Message;
                classLogger.Log(LogLevel.Error, message);
                return FusionService.ErrorResult("9991", message);
            }
        }

        /// <summary>
        /// Single ZIP code lookup taken from the route: one READRECORD request with order ZIPCODE
        /// and no paging.
        /// </summary>
        [HttpGet, Route("ByZipCode/{ZipCode}")]
        public Result GetLandByZipCode(string ZipCode)
        {
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            try
            {
                PostLandFormBody body = new PostLandFormBody();

                List<string> errors = new List<string>();

                string zipCodeString = ZipCode;
                zipCodeString = HttpUtility.UrlDecode(zipCodeString);
                if (string.IsNullOrWhiteSpace(zipCodeString))
                {
                    errors.Add("ZipCode required to search by Zip Code.");
                }
                else
                {
                    zipCodeString = zipCodeString.Trim().ToUpper();
                    // The limit is applied after trimming and upper-casing, so values of 5 or 9
                    // characters both fit.
                    if (zipCodeString.Length > 9)
                    {
                        errors.Add("ZipCode is invalid.  Max of 9 chars.");
                    }

                }
                // Assigned even when invalid, but the error check below returns before body is
                // used.
                body.ZipCode = zipCodeString;

                if (errors.Count > 0)
                {
                    return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", string.Join(", ", errors.ToArray()) });
                }

                body.Function = "READRECORD";
                body.Order = "ZIPCODE";

                RequestType requestType = RequestType.Land;
                Stopwatch sw = new Stopwatch();
                sw.Start();
                string outerXml = CreateInquiryXml(body, requestType).OuterXml;
                XmlDocument serverResponse = SendInquiryRequest(outerXml, requestType);
                // The stopwatch stops before conversion, so ServerElapsedTime here covers only the
                // request round trip.
                sw.Stop();

                // The converted reply is returned as it is, with no check of its ErrorCode in this
                // method.
                Result retResult = ConvertXmltoResult(serverResponse, requestType);
                retResult.ServerElapsedTime = sw.Elapsed;
                return retResult;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                classLogger.Log(LogLevel.Error, message);
                return FusionService.ErrorResult("9991", message);
            }
        }

        /// <summary>
        /// Uses the same start-then-read paging as the parcel search, keyed by ZIP code instead of
        /// parcel.
        /// </summary>
        [HttpPost, Route("SearchByZipCode")]
        public Result PostSearchLandByZipCode([FromBody]FormDataCollection formData)
        {
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            try
            {
                PostLandFormBody body = new PostLandFormBody();
                List<string> errors = Validate(formData, body);
                
                if (string.IsNullOrWhiteSpace(body.ZipCode))
                {
                    errors.Add("ZipCode required to search by ZipCode.");
                }

                string rowsString = formData.Get("rows") ?? "10";
                rowsString = HttpUtility.UrlDecode(rowsString);
                if (string.IsNullOrWhiteSpace(rowsString))
                {
                    rowsString = "10";
                }
                else
                {
                    if (!Global.IsNumeric(rowsString) || rowsString.Length > 7)
                    {
                        errors.Add("Rows is invalid.  Must be numeric. ");
                    }
                }
                int numberRows;
                int.TryParse(rowsString, out numberRows);

                string searchDirection = formData.Get("searchDirection") ?? "NEXT";
                searchDirection = HttpUtility.UrlDecode(searchDirection);
                if (string.IsNullOrWhiteSpace(searchDirection))
                {
                    searchDirection = "NEXT";
                }
                else
                {
                    searchDirection = Helpers.Truncate(searchDirection.ToUpper().Trim(), 5);
                    if ("NEXT" != searchDirection && "PRIOR" != searchDirection)
                    {
                        errors.Add("searchDirection is invalid.  Must be NEXT or PRIOR. ");
                    }

                }

                bool isSearchNext = "PRIOR" != searchDirection;

                if (errors.Count > 0)
                {
                    return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", string.Join(", ", errors.ToArray()) });
                }

                // ZIPCODE order for the paged search, matching the single lookup above.
                body.Order = "ZIPCODE";

                RequestType requestType = RequestType.Land;
                Stopwatch sw = new Stopwatch();
                sw.Start();
                Result retResult = null;

                body.Function = (isSearchNext) ? "STARTNEXT" : "STARTPRIOR";
                string outerXml = CreateInquiryXml(body, requestType).OuterXml;
                XmlDocument serverResponse = SendInquiryRequest(outerXml, requestType);

                body.Function = (isSearchNext) ? "READNEXT" : "READPRIOR";
                outerXml = CreateInquiryXml(body, requestType).OuterXml;
                // For example, rows 3 sends one STARTNEXT or STARTPRIOR and then at most three
                // reads.
                for (int idx = 0; idx < numberRows; idx++)
                {
                    XmlDocument serverResponse2 = SendInquiryRequest(outerXml, requestType);
                    Result tempResult = ConvertXmltoResult(serverResponse2, requestType);
                    if (retResult == null)
                    {
                        retResult = tempResult;
                    }
                    else
                    {
                        string error = tempResult.OutputParms["ErrorCode"].ToString();
                        if ("0000" != error)
                        {
                            break;
                        }
                        if (tempResult.Rows.Count > 0)
                        {
                            foreach (FusionResultRow row in tempResult.Rows)
                            {
                                retResult.Rows.Add(row);
                            }
                        }
                    }
                }
                sw.Stop();
                retResult.ServerElapsedTime = sw.Elapsed;
                return retResult;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                classLogger.Log(LogLevel.Error, message);
                return FusionService.ErrorResult("9991", message);
            }
        }

        /// <summary>
        /// Misc code inquiry through the generated MiscCodeInq client, not the XML inquiry helpers.
        /// Function, Order and MiscCode must all come from the form, while MiscCodeAppl is
        /// optional.
        /// </summary>
        [HttpPost, Route("MiscCodeInquiry")]
        public Result PostMiscCodeInquiry([FromBody]FormDataCollection formData)
        {
            // Unlike the other routes in this file, only the client call below is wrapped in try,
            // so failures during validation or result conversion are not turned into a 9991
            // result.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Credentials supply the user and password placed into SecAttributes below.
            Credentials c = new Credentials();

            PostLandFormBody body = new PostLandFormBody();
            List<string> errors = Validate(formData, body);

            if (string.IsNullOrWhiteSpace(body.Function))
            {
                errors.Add("Function required for Misc Code Inquiry.");
            }
            if (string.IsNullOrWhiteSpace(body.Order))
            {
                errors.Add("Order required for Misc Code Inquiry.");
            }
            if (string.IsNullOrWhiteSpace(body.MiscCode))
            {
                errors.Add("MiscCode required for Misc Code Inquiry.");
            }

            if (errors.Count > 0)
            {
                // This route's error result adds a Status column set to Error, unlike the other
                // routes in this file.
                return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage", "Status" }, new string[] { "8888", string.Join(", ", errors.ToArray()), "Error" });
            }

            // Security and environment attributes go with every call. The environment values come
            // from Global settings, with an empty additional library and suffix.
            SecAttributes secAttributes = new SecAttributes() { PsRid = c.User, UserSid = c.Password };
            EnvAttributes envAttributes = new EnvAttributes() { ProgramLib = Global.ProgramLibrary, DataLib = Global.DataLibrary, Application = Global.AppCode, Environment = Global.Env, AdditionalLib = "", Suffix = "" };
            // Form values are URL-decoded as they are copied into the request input.
            LmApi080In mciInput = new LmApi080In() { Function = HttpUtility.UrlDecode(body.Function), Order = HttpUtility.UrlDecode(body.Order), MiscCode = HttpUtility.UrlDecode(body.MiscCode), MiscCodeAppl = HttpUtility.UrlDecode(body.MiscCodeAppl) };
            // Starts as an empty response, so that if the call throws, an empty LmApi080Rsp is
            // still serialized alongside the exception message.
            LmApi080Rsp mciOutput = new LmApi080Rsp();
            MessageInfo messageInfo = null;

            RequestType requestType = RequestType.MiscCode;
            Stopwatch sw = new Stopwatch();
            sw.Start();
            try
            {
                // Sends text messages in iso-8859-1 as SOAP 1.1 over HTTP transport, with a
                // 30-second receive timeout.
                CustomBinding customBinding = new CustomBinding(new BindingElement[] { new CustomTextMessageBindingElement("iso-8859-1", "text/xml", MessageVersion.Soap11),
                         new HttpTransportBindingElement()});
                customBinding.ReceiveTimeout = new TimeSpan(0, 0, 30);
                // The address is ServiceURL with /LXAPI080WC appended.
                EndpointAddress endpointAddress = new EndpointAddress(ServiceURL + "/LXAPI080WC");
                MiscCodeInq_PortTypeClient client = new MiscCodeInq_PortTypeClient(customBinding, endpointAddress);
                mciOutput = client.MiscCodeInq(secAttributes, envAttributes, mciInput, out messageInfo);
            }
            catch (Exception ex)
            {
                // A failure does not end the action. The exception is logged, and its message is
                // returned in MessageInfo with Status set to Exception.
                classLogger.ErrorException("Misc Code Inquiry", ex);
                messageInfo = new MessageInfo { Message = ex.Message, Status = "Exception" };
            }
            // Output and message info are wrapped, serialized to an XML string and loaded back, so
            // ConvertXmltoResultNoSoap can read them as a plain XML document.
            MiscCodeInqResponseBody responseBody = new MiscCodeInqResponseBody();
            responseBody.LmApi080Rsp = mciOutput;
            responseBody.MessageInfo = messageInfo;
            XmlDocument responseBodyXml = new XmlDocument();
            responseBodyXml.LoadXml(Helpers.SerializeToString(responseBody));
            Result retObj = ConvertXmltoResultNoSoap(responseBodyXml, requestType);
            // The stopwatch is still running here, so the elapsed time also covers serialization
            // and conversion.
            retObj.ServerElapsedTime = sw.Elapsed;
            return retObj;
        }

        /// <summary>
        /// Single lookup of one code within one application, with both values taken from the route.
        /// </summary>
        [HttpGet, Route("MiscCodeByCode/{MiscCode}/{MiscCodeAppl}")]
        public Result GetMiscCodeByCode(string MiscCode, string MiscCodeAppl)
        {
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            try
            {
                PostLandFormBody body = new PostLandFormBody();

                List<string> errors = new List<string>();

                string miscCodeString = MiscCode;
                miscCodeString = HttpUtility.UrlDecode(miscCodeString);
                if (string.IsNullOrWhiteSpace(miscCodeString))
                {
                    errors.Add("MiscCode required to search by Code.");
                }
                else
                {
                    miscCodeString = miscCodeString.Trim().ToUpper();
                    // For example, "abc" becomes "ABC" and passes, while "ABCDE" fails the
                    // 4-character limit.
                    if (miscCodeString.Length > 4)
                    {
                        errors.Add("MiscCode is invalid.  Max of 4 chars.");
                    }
                }
                body.MiscCode = miscCodeString;

                MiscCodeAppl = HttpUtility.UrlDecode(MiscCodeAppl);
                // The application code is also required here and is limited to 2 characters after
                // trimming and upper-casing.
                if (string.IsNullOrWhiteSpace(MiscCodeAppl))
                {
                    errors.Add("MiscCodeAppl required to search by Code.");
                }
                else
                {
                    MiscCodeAppl = MiscCodeAppl.Trim().ToUpper();
                    if (MiscCodeAppl.Length > 2)
                    {
                        errors.Add("MiscCodeAppl is invalid.  Max of 2 chars.");
                    }
                }
                body.MiscCodeAppl = MiscCodeAppl;

                if (errors.Count > 0)
                {
                    return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", string.Join(", ", errors.ToArray()) });
                }

                body.Function = "READRECORD";
                // READRECORD with CodeAppl order sends one request and returns that single reply.
                body.Order = "CodeAppl";

                RequestType requestType = RequestType.MiscCode;
                Stopwatch sw = new Stopwatch();
                sw.Start();
                string outerXml = CreateInquiryXml(body, requestType).OuterXml;
                XmlDocument serverResponse = SendInquiryRequest(outerXml, requestType);
                sw.Stop();

                Result retResult = ConvertXmltoResult(serverResponse, requestType);
                retResult.ServerElapsedTime = sw.Elapsed;
                return retResult;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                classLogger.Log(LogLevel.Error, message);
                return FusionService.ErrorResult("9991", message);
            }
        }

        /// <summary>
        /// Looks up a code by itself with order AnyCodeUser. AnyCodeByCode below has the same
        /// validation and differs only in sending order AnyCode.
        /// </summary>
        [HttpGet, Route("UserCodeByCode/{MiscCode}")]
        public Result GetUserCodeByCode( string MiscCode)
        {
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            try
            {
                PostLandFormBody body = new PostLandFormBody();

                List<string> errors = new List<string>();

                string miscCodeString = MiscCode;
                miscCodeString = HttpUtility.UrlDecode(miscCodeString);
                if (string.IsNullOrWhiteSpace(miscCodeString))
                {
                    errors.Add("MiscCode required to get by Sub Code.");
                }
                else
                {
                    miscCodeString = miscCodeString.Trim().ToUpper();
                    if (miscCodeString.Length > 4)
                    {
                        errors.Add("MiscCode is invalid.  Max of 4 chars.");
                    }
                }
                body.MiscCode = miscCodeString;

                if (errors.Count > 0)
                {
                    return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", string.Join(", ", errors.ToArray()) });
                }

                body.Function = "READRECORD";
                body.Order = "AnyCodeUser";

                RequestType requestType = RequestType.MiscCode;
                Stopwatch sw = new Stopwatch();
                sw.Start();
                string outerXml = CreateInquiryXml(body, requestType).OuterXml;
                XmlDocument serverResponse = SendInquiryRequest(outerXml, requestType);
                sw.Stop();

                Result retResult = ConvertXmltoResult(serverResponse, requestType);
                retResult.ServerElapsedTime = sw.Elapsed;
                return retResult;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                classLogger.Log(LogLevel.Error, message);
                return FusionService.ErrorResult("9991", message);
            }
        }

        [HttpGet, Route("AnyCodeByCode/{MiscCode}")]
        public Result GetAnyCodeByCode(string MiscCode)
        {
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            try
            {
                PostLandFormBody body = new PostLandFormBody();

                List<string> errors = new List<string>();

                string miscCodeString = MiscCode;
                miscCodeString = HttpUtility.UrlDecode(miscCodeString);
                if (string.IsNullOrWhiteSpace(miscCodeString))
                {
                    errors.Add("MiscCode required to get by Sub Code.");
                }
                else
                {
                    miscCodeString = miscCodeString.Trim().ToUpper();
                    if (miscCodeString.Length > 4)
                    {
                        errors.Add("MiscCode is invalid.  Max of 4 chars.");
                    }
                }
                body.MiscCode = miscCodeString;

                if (errors.Count > 0)
                {
                    return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", string.Join(", ", errors.ToArray()) });
                }

                body.Function = "READRECORD";
                // This order name is the only difference from the UserCodeByCode route above.
                body.Order = "AnyCode";

                RequestType requestType = RequestType.MiscCode;
                Stopwatch sw = new Stopwatch();
                sw.Start();
                string outerXml = CreateInquiryXml(body, requestType).OuterXml;
                XmlDocument serverResponse = SendInquiryRequest(outerXml, requestType);
                sw.Stop();

                Result retResult = ConvertXmltoResult(serverResponse, requestType);
                retResult.ServerElapsedTime = sw.Elapsed;
                return retResult;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                classLogger.Log(LogLevel.Error, message);
                return FusionService.ErrorResult("9991", message);
            }
        }

        /// <summary>
        /// Forward-only paged search of misc codes by code with order CodeAppl. There is no
        /// searchDirection, so it always sends STARTNEXT and then READNEXT.
        /// </summary>
        [HttpPost, Route("SearchMiscCodeByCode")]
        public Result PostSearchMiscCodeByCode([FromBody]FormDataCollection formData)
        {
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            try
            {
                PostLandFormBody body = new PostLandFormBody();
                List<string> errors = Validate(formData, body);

                if (string.IsNullOrWhiteSpace(body.MiscCode))
                {
                    errors.Add("MiscCode required to search by Application Code.");
                }

                string rowsString = formData.Get("rows") ?? "10";
                rowsString = HttpUtility.UrlDecode(rowsString);
                if (string.IsNullOrWhiteSpace(rowsString))
                {
                    rowsString = "10";
                }
                else
                {
                    if (!Global.IsNumeric(rowsString) || rowsString.Length > 7)
                    {
                        errors.Add("Rows is invalid.  Must be numeric. ");
                    }
                }
                int numberRows;
                int.TryParse(rowsString, out numberRows);


                if (errors.Count > 0)
                {
                    return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", string.Join(", ", errors.ToArray()) });
                }

                body.Order = "CodeAppl";

                RequestType requestType = RequestType.MiscCode;
                Stopwatch sw = new Stopwatch();
                sw.Start();
                Result retResult = null;

                body.Function = "STARTNEXT";
                string outerXml = CreateInquiryXml(body, requestType).OuterXml;
                // The start reply is kept only as a string and is not converted.
                string retString = SendInquiryRequest(outerXml, requestType).OuterXml;

                body.Function = "READNEXT";
                outerXml = CreateInquiryXml(body, requestType).OuterXml;
                // Sends at most numberRows READNEXT requests. A later read that returns ErrorCode
                // 0000 but no rows adds nothing, and the loop continues.
                for (int idx = 0; idx < numberRows; idx++)
                {
                    XmlDocument serverResponse2 = SendInquiryRequest(outerXml, requestType);
                    string retString2 = serverResponse2.OuterXml;
                    Result tempResult = ConvertXmltoResult(serverResponse2, requestType);
                    if (retResult == null)
                    {
                        retResult = tempResult;
                    }
                    else
                    {
                        string error = tempResult.OutputParms["ErrorCode"].ToString();
                        if ("0000" != error)
                        {
                            break;
                        }
                        if (tempResult.Rows.Count > 0)
                        {
                            foreach (FusionResultRow row in tempResult.Rows)
                            {
                                retResult.Rows.Add(row);
                            }
                        }
                    }
                }
                sw.Stop();
                // The elapsed time spans the start request and every read made before the loop
                // ended.
                retResult.ServerElapsedTime = sw.Elapsed;
                return retResult;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                classLogger.Log(LogLevel.Error, message);
                return FusionService.ErrorResult("9991", message);
            }
        }

        /// <summary>
        /// Forward-only paged search by MiscCodeDesc with order Description, otherwise the same as
        /// the code search above.
        /// </summary>
        [HttpPost, Route("SearchMiscCodeByDesc")]
        public Result PostSearchMiscCodeByDesc([FromBody]FormDataCollection formData)
        {
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());
            try
            {
                PostLandFormBody body = new PostLandFormBody();
                List<string> errors = Validate(formData, body);

                if (string.IsNullOrWhiteSpace(body.MiscCodeDesc))
                {
                    errors.Add("MiscCodeDesc required to search by description.");
                }

                string rowsString = formData.Get("rows") ?? "10";
                rowsString = HttpUtility.UrlDecode(rowsString);
                if (string.IsNullOrWhiteSpace(rowsString))
                {
                    rowsString = "10";
                }
                else
                {
                    if (!Global.IsNumeric(rowsString) || rowsString.Length > 7)
                    {
                        errors.Add("Rows is invalid.  Must be numeric. ");
                    }
                }
                int numberRows;
                int.TryParse(rowsString, out numberRows);


                if (errors.Count > 0)
                {
                    return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", string.Join(", ", errors.ToArray()) });
                }

                // Description order lets the same STARTNEXT and READNEXT sequence browse codes by
                // their description text.
                body.Order = "Description";

                RequestType requestType = RequestType.MiscCode;
                Stopwatch sw = new Stopwatch();
                sw.Start();
                Result retResult = null;

                body.Function = "STARTNEXT";
                string outerXml = CreateInquiryXml(body, requestType).OuterXml;
                string retString = SendInquiryRequest(outerXml, requestType).OuterXml;

                body.Function = "READNEXT";
                outerXml = CreateInquiryXml(body, requestType).OuterXml;
                for (int idx = 0; idx < numberRows; idx++)
                {
                    XmlDocument serverResponse2 = SendInquiryRequest(outerXml, requestType);
                    string retString2 = serverResponse2.OuterXml;
                    Result tempResult = ConvertXmltoResult(serverResponse2, requestType);
                    if (retResult == null)
                    {
                        retResult = tempResult;
                    }
                    else
                    {
                        // Same stopping rule: after the first read, the first ErrorCode other than
                        // 0000 ends paging.
                        string error = tempResult.OutputParms["ErrorCode"].ToString();
                        if ("0000" != error)
                        {
                            break;
                        }
                        if (tempResult.Rows.Count > 0)
                        {
                            foreach (FusionResultRow row in tempResult.Rows)
                            {
                                retResult.Rows.Add(row);
                            }
                        }
                    }
                }
                sw.Stop();
                retResult.ServerElapsedTime = sw.Elapsed;
                return retResult;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and returned as code 9991, as in the other paged searches.
                string message = ex.Message;
                classLogger.Log(LogLevel.Error, message);
                return FusionService.ErrorResult("9991", message);
            }
        }

    }
}
