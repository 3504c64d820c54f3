// Stand-in for the OnePoint card-authorization gateway (http://127.0.0.1:81/OnePoint) that the client
// OnePointPortClient (FusionServices/src/OnePoint) calls: SOAP 1.1, one body element per request in
// the namespace http://www.hteinc.com/OnePoint/types. It answers ping (PingRequest -> PingResponse) and
// the manual-entry authorization (ManualEntryCCAuthRequest -> AuthResponse), whose answer is built from
// the request's merchant, amount and currency. An authorization is DECLINED, unless a caller first
// posts merchant=NAME to /OnePoint/approve: the next authorization for that merchant is APPROVED.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Web;
using System.Xml.Linq;

namespace HostServices
{
    public class OnePoint : IHostService
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Types = "http://www.hteinc.com/OnePoint/types";

        // Merchants whose next authorization is approved (set by POST /OnePoint/approve, used once).
        private static readonly ConcurrentDictionary<string, bool> Approvals = new ConcurrentDictionary<string, bool>();

        public bool Handles(HttpListenerRequest request)
        {
            string path = request.Url.AbsolutePath.TrimEnd('/');
            return path.Equals("/OnePoint", StringComparison.OrdinalIgnoreCase)
                || path.Equals("/OnePoint/approve", StringComparison.OrdinalIgnoreCase);
        }

        public void Answer(HttpListenerContext context)
        {
            string text = Program.ReadText(context.Request);
            if (context.Request.Url.AbsolutePath.TrimEnd('/').EndsWith("/approve", StringComparison.OrdinalIgnoreCase))
            {
                string merchant = HttpUtility.ParseQueryString(text)["merchant"] ?? "";
                Approvals[merchant] = true;
                Program.Reply(context, 200, "text/plain", "The next authorization for merchant " + merchant + " is approved.");
                return;
            }

            XElement request = XDocument.Parse(text).Root.Element(Soap + "Body").Elements().First();
            XElement answer;
            if (request.Name == Types + "PingRequest")
            {
                answer = new XElement(Types + "PingResponse",
                    new XElement(Types + "ResponseCode", "OK"),
                    new XElement(Types + "ResponseDesc", "OnePoint gateway at " + context.Request.Url.AbsolutePath
                        + " answered ping at " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
            }
            else if (request.Name == Types + "ManualEntryCCAuthRequest")
            {
                string merchant = (string)request.Element(Types + "Merchant") ?? "";
                XElement total = request.Element(Types + "Bill")?.Element(Types + "TotalAmt");
                string amount = (string)total?.Attribute("amount") + " " + (string)total?.Attribute("currency");
                bool approved = Approvals.TryRemove(merchant, out _);
                answer = new XElement(Types + "AuthResponse",
                    new XElement(Types + "ResponseCode", approved ? "APPROVED" : "DECLINED"),
                    new XElement(Types + "ResponseDesc", "Manual entry authorization of " + amount.Trim() + " for merchant "
                        + merchant + (approved ? " approved" : " declined")));
            }
            else
            {
                answer = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"),
                    new XElement("faultstring", "No OnePoint operation for " + request.Name.LocalName));
            }
            Program.Reply(context, answer.Name == Soap + "Fault" ? 500 : 200, "text/xml; charset=utf-8",
                new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", answer)).ToString());
        }
    }
}
