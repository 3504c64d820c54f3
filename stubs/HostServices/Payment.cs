// Stand-in for the back-office host's cash receipt web services that PaymentController calls:
// crwebpymtc (payment gateway, at SPS:iSeriesPaymentService + "crwebpymtc") and crwebpostc (batch
// post, at SPS:iSeriesPostService + "crwebpostc"), here both on http://127.0.0.1:81/.
// - crwebpymtc takes a SOAP 1.1 envelope holding CRpaymentBODY with CRpaymentSEC, CRpaymentENV,
//   CRpaymentHDR and one CRpaymentDTL per detail line, either in no namespace (the posted
//   ProcedureMetadata/PostPayment.xml) or in http://www.example.org/crWebPymt/ (the WCF proxy of
//   the Primer). It answers crw:crWebPymtResponse with crw:status, crw:message and crw:routingId:
//     - a totalPaidAmount that is not a number, or is below zero: status Error, the reason;
//     - otherwise status OK, a message naming the payment (foreignKey, amount, detail lines) and the
//       cash receipt's routingId, made of appCode, paymentDate and paymentTime.
// - crwebpostc takes batchPostRqst with batchPostData/appCode and jobData, and answers
//   crWebPostResponse (http://www.example.org/crWebPost/) with status OK and a message naming the job.
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace HostServices
{
    public class Payment : IHostService
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Pymt = "http://www.example.org/crWebPymt/";
        private static readonly XNamespace Post = "http://www.example.org/crWebPost/";

        public bool Handles(HttpListenerRequest request)
        {
            string path = request.Url.AbsolutePath.TrimEnd('/');
            return request.HttpMethod == "POST"
                && (path.EndsWith("/crwebpymtc", StringComparison.OrdinalIgnoreCase) || path.EndsWith("/crwebpostc", StringComparison.OrdinalIgnoreCase));
        }

        public void Answer(HttpListenerContext context)
        {
            XElement request = XDocument.Parse(Program.ReadText(context.Request)).Root;
            XElement reply = context.Request.Url.AbsolutePath.TrimEnd('/').EndsWith("/crwebpymtc", StringComparison.OrdinalIgnoreCase)
                ? PostPayment(Find(request, "CRpaymentBODY"))
                : BatchPost(Find(request, "batchPostData"));

            XElement envelope = new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soapenv", Soap.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "crw", reply.Name.NamespaceName),
                new XElement(Soap + "Body", reply));
            Program.Reply(context, 200, "text/xml; charset=utf-8", envelope.ToString(SaveOptions.DisableFormatting));
        }

        private static XElement PostPayment(XElement body)
        {
            XElement header = Find(body, "CRpaymentHDR");
            string appCode = Value(header, "appCode");
            string amount = Value(header, "totalPaidAmount");
            int lines = body.Elements().Count(e => e.Name.LocalName == "CRpaymentDTL");

            decimal total;
            if (!decimal.TryParse(amount, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out total) || total < 0)
            {
                return new XElement(Pymt + "crWebPymtResponse",
                    new XElement(Pymt + "status", "Error"),
                    new XElement(Pymt + "message", "Invalid total paid amount " + amount + " for " + appCode + " payment " + Value(header, "foreignKey")));
            }
            return new XElement(Pymt + "crWebPymtResponse",
                new XElement(Pymt + "status", "OK"),
                new XElement(Pymt + "message", appCode + " payment " + Value(header, "foreignKey") + " of " + amount + " posted, " + lines + " detail line(s)"),
                new XElement(Pymt + "routingId", appCode + Value(header, "paymentDate") + Value(header, "paymentTime")));
        }

        private static XElement BatchPost(XElement data)
        {
            return new XElement(Post + "crWebPostResponse",
                new XElement(Post + "status", "OK"),
                new XElement(Post + "message", "Batch post for " + Value(data, "appCode") + " submitted: " + Value(data, "jobData")));
        }

        // The element of that name (in any namespace) under the given one, at any depth.
        private static XElement Find(XElement parent, string name)
        {
            return parent == null ? null : parent.Descendants().FirstOrDefault(e => e.Name.LocalName == name);
        }

        private static string Value(XElement parent, string name)
        {
            XElement element = Find(parent, name);
            return element == null ? "" : element.Value.Trim();
        }
    }
}
