using System;
using System.Net.Http;
using System.Collections.Generic;
using FusionServices.Controllers.CE;
using System.Xml.Serialization;
using System.Xml;
using NLog;

using System.Web.Http;

namespace FusionServices.Controllers.CE
{
    public class InspectionRequest
    {
      public String case_no {get; set; }
    }


    // define the classes need to deserialize the xml string
    // Note: only tags I need are defined here (so could be less than what is returned)
    public class item3
    {
       public String insp_type { get; set; }
       public String insp_desc { get; set; }
       /// <summary>
       /// Kept as text, so leading zeros or non-numeric values in the number survive unchanged.
       /// </summary>
       public String insp_no { get; set; }
       public String inspector { get; set; }
       /// <summary>
       /// Date and time arrive as separate strings and are never combined or parsed here.
       /// </summary>
       public String req_date { get; set; }
       public String req_time { get; set; }
       public String confirm { get; set; }
       public String instr { get; set; }
       public String notes { get; set; }
    }

    public class field_list3
    {
        /// <summary>
        /// Each "item" element becomes one item3; with no matching elements the list is left null,
        /// not empty.
        /// </summary>
        [XmlElement("item")]
        public List<item3> items { get; set; }
    }

    public class InspectionResponse
    {
        /// <summary>
        /// Null when the reply lacks field_list.
        /// </summary>
        public field_list3 field_list { get; set; }
    }

}
