// Stand-in for the host's PLUS service (setting SPS:PLUSService, here http://127.0.0.1:81/PLUS): the
// SOAP 1.1 service in the namespace http://spi/webservices/Community that PLUSCEController (code
// enforcement) and PLUSCRMController (CRM) call. A request names its function by the element under
// the SOAP Body (egov:CodeSearch, egov:AXGetProf, ...) and carries the request's fields as plain
// children. The reply is fjs1:FUNCResponse holding the plain elements the caller's response class
// reads (list replies as field_list/item), each filled from the request field(s) named for it below.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace HostServices
{
    public class Plus : IHostService
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Community = "http://spi/webservices/Community";

        // Function -> reply elements: "name" takes the request field of that name, "name=a+b" the
        // fields a and b joined by a space; "item:" puts them in one field_list/item row.
        private static readonly Dictionary<string, string> Replies = new Dictionary<string, string>
        {
            // Code enforcement (PLUSCEController)
            { "CodeSearch", "item: case_no, owner, p_adrs=house_num+street" },
            { "VioExist", "case_no" },
            { "CodeViol", "case_no" },
            { "CodeProf", "key_desc=table_code+key_code" },
            { "CodeComp", "case_no" },
            { "getCCEProfile", "c_comment=dummy" },
            { "CodeText", "item: note_text=c_type+case_no" },
            { "CodeRsc", "item: comp_code=table_code, key_desc=case_no" },
            { "CodeRsv", "item: descrip=case_no" },
            { "CodeXnote", "item: l_text=case_no" },
            { "CodeInsp", "item: notes=case_no" },
            { "CodeInspTypes", "item: insp_desc=sched_yn" },
            { "CodeInspDet", "last_event=insp_type, insp_res=insp_no, insp_notes=case_no" },
            { "OrdinanceSearch", "item: ord_desc=search_str" },
            { "AddCodeCase", "insp_date=next_date, r_comments=case_desc" },
            // CRM (PLUSCRMController)
            { "AXGetProf", "inc_nam=dummy" },
            { "AXGetActionInfo", "item: act_id, inc_addr=house_num+street" },
            { "AXGetIncident", "inc_id=act_id" },
            { "AXGetMastchk", "key_desc=tab_code+key_code" },
            { "AXGetNotes", "item: w_note=act_id" },
            { "AXInsNotes", "stuff=new_comm" },
            { "AXActCodes", "item: line_no, trans_no" },
            { "AXInsAct", "line_no, trans_no" },
            { "AXGetWorkOrder", "work_no=act_id" },
            { "AXShowWorkOrder", "work_no" },
        };

        public bool Handles(HttpListenerRequest request)
        {
            return request.Url.AbsolutePath.TrimEnd('/').Equals("/PLUS", StringComparison.OrdinalIgnoreCase);
        }

        public void Answer(HttpListenerContext context)
        {
            XElement function = XDocument.Parse(Program.ReadText(context.Request))
                .Root.Element(Soap + "Body").Elements().Single();
            string name = function.Name.LocalName;
            if (function.Name.Namespace != Community || !Replies.ContainsKey(name))
            {
                throw new InvalidOperationException("No PLUS function " + function.Name);
            }
            Dictionary<string, string> fields = function.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);

            string spec = Replies[name];
            bool list = spec.StartsWith("item:");
            List<XElement> values = new List<XElement>();
            foreach (string part in spec.Substring(list ? 5 : 0).Split(','))
            {
                string[] pair = part.Trim().Split('=');
                string[] sources = (pair.Length > 1 ? pair[1] : pair[0]).Split('+');
                if (sources.Any(fields.ContainsKey))
                {
                    values.Add(new XElement(pair[0], string.Join(" ", sources.Where(fields.ContainsKey).Select(s => fields[s]))));
                }
            }

            XElement reply = new XElement(Community + (name + "Response"),
                list ? (object)new XElement("field_list", new XElement("item", values)) : values);
            XElement envelope = new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soapenv", Soap), new XAttribute(XNamespace.Xmlns + "fjs1", Community),
                new XElement(Soap + "Body", reply));
            Program.Reply(context, 200, "text/xml; charset=utf-8", "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting));
        }
    }
}
