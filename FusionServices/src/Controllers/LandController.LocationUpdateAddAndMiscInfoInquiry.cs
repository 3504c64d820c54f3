/*
 * Exposes HTTP endpoints that forward land-location requests to SOAP services and return the
 * replies as Result objects. The three working POST actions follow the same steps. Each validates
 * the form into a PostLandFormBody and copies every field, URL-decoded, into a typed input record.
 * It then calls one endpoint under ServiceURL over SOAP 1.1 with an ISO-8859-1 text encoder.
 * Finally it serializes the typed response plus its MessageInfo back to XML, so
 * ConvertXmltoResultNoSoap can build the Result. The two GET actions page the misc-info inquiry
 * instead: one STARTNEXT call, then repeated READNEXT calls whose rows are merged into the first
 * reply's Result, until a non-"0000" code or the row limit. Validation failures return error code
 * 8888 before any service call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web;
using System.Web.Http;
using System.Xml;
using System.Xml.Serialization;
using FusionServices.Models;
using IBM.Data.DB2.iSeries;
using NLog;

namespace FusionServices.Controllers
{
    public partial class LandController : ApiController
    {
        /// <summary>
        /// Updates an existing location and requires LocationID in the form. It returns either an
        /// 8888 Result listing every validation message, or the converted service reply. Exceptions
        /// thrown inside the try block are not passed to the caller. They become a MessageInfo with
        /// Status "Exception", which is converted like a normal reply.
        /// </summary>
        [HttpPost]
        [Route("LocationUpdate")]
        public Result PostLocationUpdate([FromBody]FormDataCollection formData)
        {
            // Authorization is checked against this method's reflection info before any
            // validation, and it sits outside any try block, so anything it throws is not caught
            // here.
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());
            // A fresh Credentials instance supplies the User and Password that fill SecAttributes
            // below.
            Credentials credentials = new Credentials();
            PostLandFormBody formBody = new PostLandFormBody();
            // Validate fills formBody from the posted fields and returns its messages. The
            // LocationID check adds to the same list, so the caller sees every problem in one
            // comma-separated ErrorMessage.
            List<string> errors = Validate(formData, formBody);
            if (string.IsNullOrWhiteSpace(formBody.LocationID)) {
                errors.Add("LocationID required for Location update.");
            }
            if (errors.Count > 0)
            {
                // Example: if only LocationID is missing, the Result has ErrorCode "8888",
                // ErrorMessage "LocationID required for Location update." and Status "Error".
                return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage", "Status" }, new string[] { "8888", string.Join(", ", errors.ToArray()), "Error" });
            }

            // Timing starts after validation, so ServerElapsedTime covers building the request,
            // the SOAP call and the conversion, but not the validation.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            LandSvc.SecAttributes secAttributes = new LandSvc.SecAttributes()
            {
                PsRid = credentials.User,
                UserSid = credentials.Password
            };

            // Library, application and environment values come from Global settings, and
            // AdditionalLib and Suffix are always sent as empty strings.
            LandSvc.EnvAttributes envAttributes = new LandSvc.EnvAttributes()
            {
                ProgramLib = Global.ProgramLibrary,
                DataLib = Global.DataLibrary,
                Application = Global.AppCode,
                Environment = Global.Env,
                AdditionalLib = "",
                Suffix = ""
            };

            // Each form value passes through HttpUtility.UrlDecode before it is copied, so
            // percent-escapes and plus signs reach the service as decoded characters.
            LandSvc.LmApi110In lmApi110In = new LandSvc.LmApi110In()
            {
                LocationId = HttpUtility.UrlDecode(formBody.LocationID),
                Subdivision1 = HttpUtility.UrlDecode(formBody.Subdivision1),
                Subdivision2 = HttpUtility.UrlDecode(formBody.Subdivision2),
                StreetNo = HttpUtility.UrlDecode(formBody.StreetNo),
                StreetDir = HttpUtility.UrlDecode(formBody.StreetDir),
                StreetName = HttpUtility.UrlDecode(formBody.StreetName),
                Apartment = HttpUtility.UrlDecode(formBody.Apartment),
                StreetQualifier = HttpUtility.UrlDecode(formBody.StreetQualifier),
                ZipCode = HttpUtility.UrlDecode(formBody.ZipCode),
                CarrierRoute = HttpUtility.UrlDecode(formBody.CarrierRoute),
                OwnerName = HttpUtility.UrlDecode(formBody.OwnerName),
                OwnerType = HttpUtility.UrlDecode(formBody.OwnerType),
                OwnerAddress = HttpUtility.UrlDecode(formBody.OwnerAddress),
                OwnerAddress2 = HttpUtility.UrlDecode(formBody.OwnerAddress2),
                OwnerZipCode = HttpUtility.UrlDecode(formBody.OwnerZipCode),
                OwnerCarrierRoute = HttpUtility.UrlDecode(formBody.OwnerCarrierRoute),
                OwnerAreaCode = HttpUtility.UrlDecode(formBody.OwnerAreaCode),
                OwnerPhoneNo = HttpUtility.UrlDecode(formBody.OwnerPhoneNo),
                ParcelNo1 = HttpUtility.UrlDecode(formBody.ParcelNo1),
                ParcelNo2 = HttpUtility.UrlDecode(formBody.ParcelNo2),
                ParcelNo3 = HttpUtility.UrlDecode(formBody.ParcelNo3),
                ParcelNo4 = HttpUtility.UrlDecode(formBody.ParcelNo4),
                ParcelNo5 = HttpUtility.UrlDecode(formBody.ParcelNo5),
                ParcelNo6 = HttpUtility.UrlDecode(formBody.ParcelNo6),
                ParcelNo7 = HttpUtility.UrlDecode(formBody.ParcelNo7),
                ParcelNo8 = HttpUtility.UrlDecode(formBody.ParcelNo8),
                ParcelNo9 = HttpUtility.UrlDecode(formBody.ParcelNo9),
                ParcelNo10 = HttpUtility.UrlDecode(formBody.ParcelNo10),
                ParcelTypeCode = HttpUtility.UrlDecode(formBody.ParcelTypeCode),
                AlternateId = HttpUtility.UrlDecode(formBody.AlternateId),
                Acreage = HttpUtility.UrlDecode(formBody.Acreage),
                PropertyCode = HttpUtility.UrlDecode(formBody.PropertyCode),
                UndividedInterest = HttpUtility.UrlDecode(formBody.UndividedInterest),
                TownshipCode = HttpUtility.UrlDecode(formBody.TownshipCode),
                InsideOutsideCode = HttpUtility.UrlDecode(formBody.InsideOutsideCode),
                CommissionerCode = HttpUtility.UrlDecode(formBody.CommissionerCode),
                GeneralLocationCode = HttpUtility.UrlDecode(formBody.GeneralLocationCode),
                StreetPostQual = HttpUtility.UrlDecode(formBody.StreetPostQual),
                StreetSuffix = HttpUtility.UrlDecode(formBody.StreetSuffix),
                StreetPostDir = HttpUtility.UrlDecode(formBody.StreetPostDir),
                StreetPreQual = HttpUtility.UrlDecode(formBody.StreetPreQual),
                ParcelDeliveryPoint = HttpUtility.UrlDecode(formBody.ParcelDeliveryPoint),
                OwnerDeliveryPoint = HttpUtility.UrlDecode(formBody.OwnerDeliveryPoint),
                ParcelStatus = HttpUtility.UrlDecode(formBody.ParcelStatus),
                UseZone = HttpUtility.UrlDecode(formBody.UseZone),
                OwnerEffectiveDate = HttpUtility.UrlDecode(formBody.OwnerEffectiveDate),
                AddressHistory = HttpUtility.UrlDecode(formBody.AddressHistory),
                OwnerHistory = HttpUtility.UrlDecode(formBody.OwnerHistory),
                AddressStatus = HttpUtility.UrlDecode(formBody.AddressStatus),
                AddressEffectiveDate = HttpUtility.UrlDecode(formBody.AddressEffectiveDate),
                IntersectionStreet = HttpUtility.UrlDecode(formBody.IntersectionStreet),
                IntersectionDir = HttpUtility.UrlDecode(formBody.IntersectionDir),
                IntersectionSuffix = HttpUtility.UrlDecode(formBody.IntersectionSuffix),
                CensusTract7 = HttpUtility.UrlDecode(formBody.CensusTract7),
                PlatBookPage = HttpUtility.UrlDecode(formBody.PlatBookPage),
                Longitude11 = HttpUtility.UrlDecode(formBody.Longitude11),
                Latitude11 = HttpUtility.UrlDecode(formBody.Latitude11),
                OwnerDOB = HttpUtility.UrlDecode(formBody.OwnerDOB),
                ExtendedAddress = HttpUtility.UrlDecode(formBody.ExtendedAddress),
                FreeFormAddress = HttpUtility.UrlDecode(formBody.FreeFormAddress),
                FireZone = HttpUtility.UrlDecode(formBody.FireZone),
                VarianceCode = HttpUtility.UrlDecode(formBody.VarianceCode),
                InspectionArea = HttpUtility.UrlDecode(formBody.InspectionArea),
                ParcelSplitCode = HttpUtility.UrlDecode(formBody.ParcelSplitCode),
                Longitude15 = HttpUtility.UrlDecode(formBody.Longitude15),
                Latitude15 = HttpUtility.UrlDecode(formBody.Latitude15),
                MapX = HttpUtility.UrlDecode(formBody.MapX),
                MapY = HttpUtility.UrlDecode(formBody.MapY),
                CensusTract11 = HttpUtility.UrlDecode(formBody.CensusTract11)
            };

            // The grouped request body is only serialized for the XML check inside the try block,
            // while the service call itself takes the three parts separately.
            LandSvc.LocationUpdRequestBody locationUpdRequestBody = new LandSvc.LocationUpdRequestBody()
            {
                EnvAttributes = envAttributes,
                LmApi110In = lmApi110In,
                SecAttributes = secAttributes
            };



            // These defaults matter on failure. If the call throws, lmApi110Rsp keeps this empty
            // instance and the catch replaces messageInfo, so the response body can still be
            // serialized.
            LandSvc.MessageInfo messageInfo = new LandSvc.MessageInfo();
            LandSvc.LmApi110Rsp lmApi110Rsp = new LandSvc.LmApi110Rsp();

            try
            {
                // The binding is SOAP 1.1 over plain HTTP with an ISO-8859-1 text encoder, and its
                // ReceiveTimeout is set to 30 seconds.
                var _binding = new CustomBinding(new CustomTextMessageBindingElement("iso-8859-1", "text/xml", MessageVersion.Soap11), new HttpTransportBindingElement());
                _binding.ReceiveTimeout = new TimeSpan(0, 0, 30);
                EndpointAddress ep = new EndpointAddress($"{ServiceURL}/LXAPI110WC");
                var client = new LandSvc.LocationUpd_PortTypeClient(_binding, ep);

                var test = new XmlDocument();

                // Serializing and reparsing the request body throws if the result is not
                // well-formed XML. Because this happens inside the try, the service call is then
                // skipped and the catch reports the error.
                test.LoadXml(Helpers.SerializeToString(locationUpdRequestBody));

                // The call returns the typed response and fills messageInfo through the out
                // parameter, and both feed the response body below.
                lmApi110Rsp = client.LocationUpd(secAttributes, envAttributes, lmApi110In, out messageInfo);
            }
            catch (Exception ex)
            {
                // Any exception from building the client, the XML check or the call is logged and
                // turned into a MessageInfo that carries ex.Message with Status "Exception".
                classLogger.ErrorException("Location Update", ex);
                messageInfo = new LandSvc.MessageInfo() { Message = ex.Message, Status = "Exception" };
            }

            // The response and its message are recombined so the shared XML converter can read
            // them. This serialization sits outside the try, so a failure here propagates to the
            // caller.
            LandSvc.LocationUpdResponseBody locationUpdResponseBody = new LandSvc.LocationUpdResponseBody();
            locationUpdResponseBody.LmApi110Rsp = lmApi110Rsp ;
            locationUpdResponseBody.MessageInfo = messageInfo;

            XmlDocument xmlDocumentResponse = new XmlDocument();
            xmlDocumentResponse.LoadXml(Helpers.SerializeToString(locationUpdResponseBody));

            // The converter receives the plain serialized body, not a SOAP envelope, together with
            // the LandUpdate request type.
            Result result = ConvertXmltoResultNoSoap(xmlDocumentResponse, RequestType.LandUpdate);
           
            // Elapsed is read while the stopwatch is still running, so it gives the time up to
            // this point.
            result.ServerElapsedTime = stopWatch.Elapsed;
            return result;
        }

        /// <summary>
        /// The route exists, but it always answers with error 8889 "Method not available." without
        /// authorizing, validating or reading the form.
        /// </summary>
        [HttpPost]
        [Route("Update")]
        public Result PostUpdateLand([FromBody]FormDataCollection formData)
        {
            return FusionService.ErrorResult("8889", "Method not available.");
        }






        /// <summary>
        /// Adds a new location and requires StreetName. LocationID is optional and is passed
        /// through if given. The flow matches PostLocationUpdate but uses the LmApi050 record, the
        /// LXAPI050WC endpoint and RequestType.LandAdd.
        /// </summary>
        [HttpPost]
        [Route("LocationAdd")]
        public Result PostLocationAdd([FromBody]FormDataCollection formData)
        {
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());
            Credentials credentials = new Credentials();
            PostLandFormBody formBody = new PostLandFormBody();
            List<string> errors = Validate(formData, formBody);
            // StreetName is the only field this action requires beyond what Validate itself
            // checks.
            if (string.IsNullOrWhiteSpace(formBody.StreetName)) {
                errors.Add("StreetName required for Location add.");
            }
            if (errors.Count > 0)
            {
                return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" , "Status"}, new string[] { "8888", string.Join(", ", errors.ToArray()), "Error" });
            }

          
            LandSvc.SecAttributes secAttributes = new LandSvc.SecAttributes()
            {
                PsRid = credentials.User,
                UserSid = credentials.Password
            };

            // ProgramLib comes from the ProgramLibrary member here, while the update action reads
            // Global.ProgramLibrary; the remaining attributes come from Global.
            LandSvc.EnvAttributes envAttributes = new LandSvc.EnvAttributes()
            {
                ProgramLib = ProgramLibrary,
                DataLib = Global.DataLibrary,
                Application = Global.AppCode,
                Environment = Global.Env,
                AdditionalLib = "",
                Suffix = ""
            };

            // The add record carries a subset of the update fields: it has no StreetPostQual,
            // AddressHistory, OwnerHistory, ExtendedAddress or FreeFormAddress. The form's
            // InspectionArea is sent as InspectionArea3.
            LandSvc.LmApi050In lmApi050In = new LandSvc.LmApi050In()
            {
                LocationId = HttpUtility.UrlDecode(formBody.LocationID),
                Subdivision1 = HttpUtility.UrlDecode(formBody.Subdivision1),
                Subdivision2 = HttpUtility.UrlDecode(formBody.Subdivision2),
                StreetNo = HttpUtility.UrlDecode(formBody.StreetNo),
                StreetDir = HttpUtility.UrlDecode(formBody.StreetDir),
                StreetName = HttpUtility.UrlDecode(formBody.StreetName),
                Apartment = HttpUtility.UrlDecode(formBody.Apartment),
                StreetQualifier = HttpUtility.UrlDecode(formBody.StreetQualifier),
                ZipCode = HttpUtility.UrlDecode(formBody.ZipCode),
                CarrierRoute = HttpUtility.UrlDecode(formBody.CarrierRoute),
                OwnerName = HttpUtility.UrlDecode(formBody.OwnerName),
                OwnerType = HttpUtility.UrlDecode(formBody.OwnerType),
                OwnerAddress = HttpUtility.UrlDecode(formBody.OwnerAddress),
                OwnerAddress2 = HttpUtility.UrlDecode(formBody.OwnerAddress2),
                OwnerZipCode = HttpUtility.UrlDecode(formBody.OwnerZipCode),
                OwnerCarrierRoute = HttpUtility.UrlDecode(formBody.OwnerCarrierRoute),
                OwnerAreaCode = HttpUtility.UrlDecode(formBody.OwnerAreaCode),
                OwnerPhoneNo = HttpUtility.UrlDecode(formBody.OwnerPhoneNo),
                ParcelNo1 = HttpUtility.UrlDecode(formBody.ParcelNo1),
                ParcelNo2 = HttpUtility.UrlDecode(formBody.ParcelNo2),
                ParcelNo3 = HttpUtility.UrlDecode(formBody.ParcelNo3),
                ParcelNo4 = HttpUtility.UrlDecode(formBody.ParcelNo4),
                ParcelNo5 = HttpUtility.UrlDecode(formBody.ParcelNo5),
                ParcelNo6 = HttpUtility.UrlDecode(formBody.ParcelNo6),
                ParcelNo7 = HttpUtility.UrlDecode(formBody.ParcelNo7),
                ParcelNo8 = HttpUtility.UrlDecode(formBody.ParcelNo8),
                ParcelNo9 = HttpUtility.UrlDecode(formBody.ParcelNo9),
                ParcelNo10 = HttpUtility.UrlDecode(formBody.ParcelNo10),
                ParcelTypeCode = HttpUtility.UrlDecode(formBody.ParcelTypeCode),
                AlternateId = HttpUtility.UrlDecode(formBody.AlternateId),
                Acreage = HttpUtility.UrlDecode(formBody.Acreage),
                PropertyCode = HttpUtility.UrlDecode(formBody.PropertyCode),
                UndividedInterest = HttpUtility.UrlDecode(formBody.UndividedInterest),
                TownshipCode = HttpUtility.UrlDecode(formBody.TownshipCode),
                InsideOutsideCode = HttpUtility.UrlDecode(formBody.InsideOutsideCode),
                CommissionerCode = HttpUtility.UrlDecode(formBody.CommissionerCode),
                GeneralLocationCode = HttpUtility.UrlDecode(formBody.GeneralLocationCode),
                StreetSuffix = HttpUtility.UrlDecode(formBody.StreetSuffix),
                StreetPostDir = HttpUtility.UrlDecode(formBody.StreetPostDir),
                StreetPreQual = HttpUtility.UrlDecode(formBody.StreetPreQual),
                ParcelDeliveryPoint = HttpUtility.UrlDecode(formBody.ParcelDeliveryPoint),
                OwnerDeliveryPoint = HttpUtility.UrlDecode(formBody.OwnerDeliveryPoint),
                ParcelStatus = HttpUtility.UrlDecode(formBody.ParcelStatus),
                UseZone = HttpUtility.UrlDecode(formBody.UseZone),
                OwnerEffectiveDate = HttpUtility.UrlDecode(formBody.OwnerEffectiveDate),
                AddressStatus = HttpUtility.UrlDecode(formBody.AddressStatus),
                AddressEffectiveDate = HttpUtility.UrlDecode(formBody.AddressEffectiveDate),
                IntersectionStreet = HttpUtility.UrlDecode(formBody.IntersectionStreet),
                IntersectionDir = HttpUtility.UrlDecode(formBody.IntersectionDir),
                IntersectionSuffix = HttpUtility.UrlDecode(formBody.IntersectionSuffix),
                CensusTract7 = HttpUtility.UrlDecode(formBody.CensusTract7),
                PlatBookPage = HttpUtility.UrlDecode(formBody.PlatBookPage),
                Longitude11 = HttpUtility.UrlDecode(formBody.Longitude11),
                Latitude11 = HttpUtility.UrlDecode(formBody.Latitude11),
                OwnerDOB = HttpUtility.UrlDecode(formBody.OwnerDOB),
                FireZone = HttpUtility.UrlDecode(formBody.FireZone),
                VarianceCode = HttpUtility.UrlDecode(formBody.VarianceCode),
                InspectionArea3 = HttpUtility.UrlDecode(formBody.InspectionArea),
                ParcelSplitCode = HttpUtility.UrlDecode(formBody.ParcelSplitCode),
                Longitude15 = HttpUtility.UrlDecode(formBody.Longitude15),
                Latitude15 = HttpUtility.UrlDecode(formBody.Latitude15),
                MapX = HttpUtility.UrlDecode(formBody.MapX),
                MapY = HttpUtility.UrlDecode(formBody.MapY),
                CensusTract11 = HttpUtility.UrlDecode(formBody.CensusTract11)
            };

            LandSvc.LocationAddRequestBody locationAddRequestBody = new LandSvc.LocationAddRequestBody()
            {
                EnvAttributes = envAttributes,
                LmApi050In = lmApi050In,
                SecAttributes = secAttributes
            };


            // Timing starts after the request is built, so ServerElapsedTime covers only the SOAP
            // call and the response conversion.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            // Empty defaults let the response body be built even when the call throws.
            LandSvc.MessageInfo messageInfo = new LandSvc.MessageInfo();
            LandSvc.LmApi050Rsp lmApi050Rsp = new LandSvc.LmApi050Rsp();

            try
            {
                // This is the same SOAP 1.1 binding with the ISO-8859-1 encoder and 30-second
                // ReceiveTimeout as the update action.
                var _binding = new CustomBinding(new CustomTextMessageBindingElement("iso-8859-1", "text/xml", MessageVersion.Soap11), new HttpTransportBindingElement());
                _binding.ReceiveTimeout = new TimeSpan(0, 0, 30);
                EndpointAddress ep = new EndpointAddress($"{ServiceURL}/LXAPI050WC");
                var client = new LandSvc.LocationAdd_PortTypeClient(_binding, ep);

                var test = new XmlDocument();

                // This is the same well-formedness check as in the update action, and a failure
                // skips the LocationAdd call.
                test.LoadXml(Helpers.SerializeToString(locationAddRequestBody));

                // The typed response and the out messageInfo are both carried into the response
                // body.
                lmApi050Rsp = client.LocationAdd(secAttributes, envAttributes, lmApi050In, out messageInfo);
            }
            catch (Exception ex)
            {
                // Errors are logged under "Location Add" and reported back as a MessageInfo with
                // Status "Exception".
                classLogger.ErrorException("Location Add", ex);
                messageInfo = new LandSvc.MessageInfo() { Message = ex.Message, Status = "Exception" };
            }

            // Response and message are combined and serialized so ConvertXmltoResultNoSoap can
            // read them. A failure here is outside the try block and reaches the caller.
            LandSvc.LocationAddResponseBody locationAddResponseBody = new LandSvc.LocationAddResponseBody();
            locationAddResponseBody.LmApi050Rsp = lmApi050Rsp;
            locationAddResponseBody.MessageInfo = messageInfo;

            XmlDocument xmlDocumentResponse = new XmlDocument();
            xmlDocumentResponse.LoadXml(Helpers.SerializeToString(locationAddResponseBody));

            // LandAdd is passed as the request type for the conversion.
            Result result = ConvertXmltoResultNoSoap(xmlDocumentResponse, RequestType.LandAdd);

            // The stopwatch is not stopped, so Elapsed gives the running time at this point.
            result.ServerElapsedTime = stopWatch.Elapsed;
            return result;
        }

        /// <summary>
        /// Runs a single misc-info inquiry call with caller-supplied Function, Order and LocationID
        /// and returns that one reply as a Result. The GET actions below use the same MiscInfo
        /// request type, but through CreateInquiryXml and SendInquiryRequest.
        /// </summary>
        [HttpPost]
        [Route("MiscInfoInquiry")]
        public Result PostMiscInfoInquiry([FromBody]FormDataCollection formData)
        {
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());
            Credentials credentials = new Credentials();
            PostLandFormBody formBody = new PostLandFormBody();
            List<string> errors = Validate(formData, formBody);
            // All three required-field checks run before the early return, so one response can
            // list up to three messages in addition to those from Validate.
            if (string.IsNullOrWhiteSpace(formBody.Function))
            {
                errors.Add("Function required for Misc Info Inquiry.");
            }
            if (string.IsNullOrWhiteSpace(formBody.Order))
            {
                errors.Add("Order required for Misc Info Inquiry.");
            }
            if (string.IsNullOrWhiteSpace(formBody.LocationID)) {
                errors.Add("LocationID required for Misc Info Inquiry.");
            }
            if (errors.Count > 0)
            {
                return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage", "Status" }, new string[] { "8888", string.Join(", ", errors.ToArray()), "Error" });
            }

            
            LandSvc.SecAttributes secAttributes = new LandSvc.SecAttributes()
            {
                PsRid = credentials.User,
                UserSid = credentials.Password
            };

            // Environment attributes are built the same way as in the add action, with ProgramLib
            // taken from the ProgramLibrary member.
            LandSvc.EnvAttributes envAttributes = new LandSvc.EnvAttributes()
            {
                ProgramLib = ProgramLibrary,
                DataLib = Global.DataLibrary,
                Application = Global.AppCode,
                Environment = Global.Env,
                AdditionalLib = "",
                Suffix = ""
            };


            // Only six form fields reach the inquiry. MiscCode, MiscCodeAppl and DocumentSearch
            // are not required and are sent decoded, exactly as given.
            LandSvc.LmApi086In lmApi086In = new LandSvc.LmApi086In()
            {
                Function =  HttpUtility.UrlDecode(formBody.Function),
                Order = HttpUtility.UrlDecode(formBody.Order),
                MiscCode = HttpUtility.UrlDecode(formBody.MiscCode),
                MiscCodeAppl = HttpUtility.UrlDecode(formBody.MiscCodeAppl),
                LocationId = HttpUtility.UrlDecode(formBody.LocationID),
                DocumentSearch = HttpUtility.UrlDecode(formBody.DocumentSearch)
            };
            LandSvc.MessageInfo messageInfo = new LandSvc.MessageInfo();
            LandSvc.LmApi086Rsp lmApi086Rsp = new LandSvc.LmApi086Rsp();
            // The request type is fixed to MiscInfo and is used only by the converter at the end.
            LandController.RequestType requestType = RequestType.MiscInfo;
            // Timing starts just before the service block, after validation and input building.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                var _binding = new CustomBinding(new CustomTextMessageBindingElement("iso-8859-1", "text/xml", MessageVersion.Soap11), new HttpTransportBindingElement());
                _binding.ReceiveTimeout = new TimeSpan(0, 0, 30);
                EndpointAddress ep = new EndpointAddress($"{ServiceURL}/LXAPI086WC");
                var client = new LandSvc.MiscInfoInq_PortTypeClient(_binding, ep);
                // This body is assembled only for the XML check on the next lines, while the call
                // itself passes the three parts separately.
                LandSvc.MiscInfoInqRequestBody body = new LandSvc.MiscInfoInqRequestBody();
                body.EnvAttributes = envAttributes;
                body.SecAttributes = secAttributes;
                body.LmApi086In = lmApi086In;
                XmlDocument xmlDocumentREquest = new XmlDocument();
                // This throws inside the try if the body does not serialize to well-formed XML,
                // which skips the MiscInfoInq call.
                xmlDocumentREquest.LoadXml(Helpers.SerializeToString(body));
                // The reply record and the out messageInfo are both carried into the response
                // body.
                lmApi086Rsp = client.MiscInfoInq(secAttributes, envAttributes, lmApi086In, out messageInfo);
            }
            catch (Exception ex)
            {
                // The error is logged under the label "Location Add", and the reported MessageInfo
                // carries the exception message with Status "Exception".
                classLogger.ErrorException("Location Add", ex);
                messageInfo = new LandSvc.MessageInfo() { Message = ex.Message, Status = "Exception" };
            }

            // Both parts are serialized together so the converter sees the same layout whether or
            // not the call succeeded.
            LandSvc.MiscInfoInqResponseBody miscInfoInqResponseBody = new LandSvc.MiscInfoInqResponseBody();
            miscInfoInqResponseBody.LmApi086Rsp = lmApi086Rsp;
            miscInfoInqResponseBody.MessageInfo = messageInfo;

            XmlDocument xmlDocumentResponse = new XmlDocument();
            xmlDocumentResponse.LoadXml(Helpers.SerializeToString(miscInfoInqResponseBody));

            // The reply is converted once; no paging happens in this action.
            Result result = ConvertXmltoResultNoSoap(xmlDocumentResponse, requestType);

            result.ServerElapsedTime = stopWatch.Elapsed;
            return result;
        }


        /// <summary>
        /// Collects misc-info address records for one location by paging the inquiry. It makes one
        /// STARTNEXT call, then up to 1000 READNEXT calls, and merges their rows into the first
        /// reply's Result. The location ID comes from the route and must be numeric with at most 9
        /// digits.
        /// </summary>
        [HttpGet]
        [Route("MiscInfoAddressByLocID/{locationID}")]
        public Result GetMiscInfoAddressByLocationID(string locationID)
        {
            // Authorize runs outside the try block, so anything it throws is not turned into a
            // 9991 result.
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());
            try
            {
                PostLandFormBody formBody = new PostLandFormBody();
                List<string> errors = new List<string>();
                string val = locationID;

                // The route value is URL-decoded before it is checked, so an encoded value is
                // tested in its decoded form.
                val = HttpUtility.UrlDecode(val);
                if (string.IsNullOrWhiteSpace(val))
                {
                    errors.Add("LocationID required to search by Location ID.");
                }
                else
                {
                    // Non-numeric values and values longer than 9 characters are rejected.
                    // FillZero still runs on a rejected value, but the error list stops the
                    // request before that value is used.
                    if (!Global.IsNumeric(val) || val.Length > 9)
                    {
                        errors.Add("LocationID is invalid.  Must be numeric.  Max of 9 digits");
                    }
                    // FillZero is given width 9, the same limit as the length check above.
                    val = Helpers.FillZero(val, 9);
                }
                formBody.LocationID = val;

                // The row limit is fixed rather than read from the request. "1000" is unchanged by
                // decoding and passes the numeric and 7-character checks, so rows becomes 1000,
                // the maximum number of READNEXT calls.
                string rows_ = "1000";
                rows_ = HttpUtility.UrlDecode(rows_);
                if (string.IsNullOrWhiteSpace(rows_))
                {
                    rows_ = "10";
                }
                else if (!Global.IsNumeric(rows_) || rows_.Length > 7)
                {
                    errors.Add("Rows is invalid.  Must be numeric. ");
                }
                // Conversion runs before the error check; any numeric value of at most 7 digits
                // fits in an int.
                int rows = Convert.ToInt32(rows_);


                if (errors.Count > 0)
                {
                    // Unlike the POST actions, this error Result has no Status entry, only
                    // ErrorCode 8888 and ErrorMessage.
                    return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", string.Join(", ", errors.ToArray()) });
                }

                
                // Order is fixed to "LOC", and no DocumentSearch is set, unlike in the parcel
                // variant below.
                formBody.Order = "LOC";


                LandController.RequestType requestType = RequestType.MiscInfo;
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();

                // result stays null until the first READNEXT reply arrives. The loop must run at
                // least once, which a row count of 1000 ensures; otherwise the elapsed-time
                // assignment would throw and be returned as a 9991 error.
                Result result = null;


                // STARTNEXT is sent once. Its response is never converted; the first READNEXT
                // response overwrites it.
                formBody.Function = "STARTNEXT";
                string request = CreateInquiryXml(formBody, requestType).OuterXml;

                XmlDocument xml = SendInquiryRequest(request, requestType);
                // The READNEXT request text is built once and resent unchanged on every pass, so
                // moving to the next record depends entirely on the service's replies.
                formBody.Function = "READNEXT";
                request = CreateInquiryXml(formBody, requestType).OuterXml;

                for (int i = 0; i < rows; i++)
                {
                    xml = SendInquiryRequest(request, requestType);
                    // Each reply is converted with ConvertXmltoResult rather than the NoSoap
                    // converter used by the POST actions.
                    Result res2 = ConvertXmltoResult(xml, requestType);
                    // The first READNEXT Result is taken whole, including its ErrorCode, without
                    // checking that code, and later replies only add their rows.
                    if (result == null)
                    {
                        result = res2;
                    }
                    else
                    {
                        // Any later reply with an ErrorCode other than "0000" ends paging, and its
                        // rows are discarded. Example: replies 1 to 3 return "0000" and reply 4
                        // does not. The loop stops after four READNEXT calls, and the Result holds
                        // the rows of replies 1 to 3.
                        string code = res2.OutputParms["ErrorCode"].ToString();
                        if (code != "0000")
                        {
                            break;
                        }
                        else if (res2.Rows.Count > 0) {
                            foreach (var r in res2.Rows)
                            {
                                result.Rows.Add(r);
                            }
                        }
                    }
                }


                // The measured time spans the STARTNEXT call, every READNEXT call and all
                // conversions.
                stopWatch.Stop();
                result.ServerElapsedTime = stopWatch.Elapsed;
                return result;
            }
            catch (Exception ex)
            {
                // Any failure inside the try, including send and conversion errors, is logged with
                // its message only and returned as error code 9991.
                string msg = ex.Message;
                classLogger.Log(LogLevel.Error, msg);
                return FusionService.ErrorResult("9991", msg);
            }
        }



        /// <summary>
        /// Uses the same paging as the address lookup, but it is capped at 100 READNEXT calls and
        /// sets DocumentSearch to "PARCELXREF" on formBody before the requests are built.
        /// </summary>
        [HttpGet]
        [Route("MiscInfoParcelByLocID/{locationID}")]
        public Result GetMiscInfoParcelByLocationID(string locationID)
        {
            // Authorize runs outside the try block, so its exceptions are not converted into a
            // 9991 result.
            FusionService.Authorize(Request, System.Reflection.MethodInfo.GetCurrentMethod());
            try
            {
                PostLandFormBody formBody = new PostLandFormBody();
                List<string> errors = new List<string>();
                string val = locationID;

                val = HttpUtility.UrlDecode(val);
                if (string.IsNullOrWhiteSpace(val))
                {
                    errors.Add("LocationID required to search by Location ID.");
                }
                else
                {
                    // The same rule applies as in the address lookup: numeric, at most 9
                    // characters, with any error stopping the request before the padded value is
                    // used.
                    if (!Global.IsNumeric(val) || val.Length > 9)
                    {
                        errors.Add("LocationID is invalid.  Must be numeric.  Max of 9 digits");
                    }
                    val = Helpers.FillZero(val, 9);
                }
                formBody.LocationID = val;

                // The fixed "100" passes the checks and caps paging at 100 READNEXT calls.
                string rows_ = "100";
                rows_ = HttpUtility.UrlDecode(rows_);
                if (string.IsNullOrWhiteSpace(rows_))
                {
                    rows_ = "10";
                }
                else if (!Global.IsNumeric(rows_) || rows_.Length > 7)
                {
                    errors.Add("Rows is invalid.  Must be numeric. ");
                }
                int rows = Convert.ToInt32(rows_);


                if (errors.Count > 0)
                {
                    // This error Result carries only ErrorCode 8888 and ErrorMessage, with no
                    // Status.
                    return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", string.Join(", ", errors.ToArray()) });
                }

                formBody.Order = "LOC";
                // DocumentSearch is the only input that differs from the address lookup, and it is
                // set before CreateInquiryXml builds both requests.
                formBody.DocumentSearch = "PARCELXREF";


                LandController.RequestType requestType = RequestType.MiscInfo;
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();

                // As in the address lookup, result is filled by the first READNEXT reply, so the
                // loop must run at least once.
                Result result = null;


                // The STARTNEXT reply is sent but never converted, because the first READNEXT
                // reply overwrites it.
                formBody.Function = "STARTNEXT";
                string request = CreateInquiryXml(formBody, requestType).OuterXml;

                XmlDocument xml = SendInquiryRequest(request, requestType);
                // The same READNEXT text is resent on every pass of the loop.
                formBody.Function = "READNEXT";
                request = CreateInquiryXml(formBody, requestType).OuterXml;

                for (int i = 0; i < rows; i++)
                {
                    xml = SendInquiryRequest(request, requestType);
                    Result res2 = ConvertXmltoResult(xml, requestType);
                    // The first READNEXT Result is kept whole without checking its ErrorCode.
                    if (result == null)
                    {
                        result = res2;
                    }
                    else
                    {
                        // A later reply with a code other than "0000" stops paging, and its rows
                        // are not added.
                        string code = res2.OutputParms["ErrorCode"].ToString();
                        if (code != "0000")
                        {
                            break;
                        }
                        else if (res2.Rows.Count > 0)
                        {
                            foreach (var r in res2.Rows)
                            {
                                result.Rows.Add(r);
                            }
                        }
                    }
                }


                // Elapsed time covers every inquiry call and conversion made by this action.
                stopWatch.Stop();
                result.ServerElapsedTime = stopWatch.Elapsed;
                return result;
            }
            catch (Exception ex)
            {
                // The message is logged and returned as error 9991; the exception's stack trace is
                // not logged here.
                string msg = ex.Message;
                classLogger.Log(LogLevel.Error, msg);
                return FusionService.ErrorResult("9991", msg);
            }
        }




    }
}
