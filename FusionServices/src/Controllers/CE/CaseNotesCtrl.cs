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
    public class CaseNotesRequest
    {
      public String case_no {get; set; }
    }


    // define the classes need to deserialize the xml string
    // Note: only tags I need are defined here (so could be less than what is returned)
    public class item2
    {
       /// <summary>
       /// Dates stay as strings, so no parsing or culture rules apply here; whatever text the back
       /// end sends is passed through.
       /// </summary>
       public String n_date { get; set; }
       public String l_no { get; set; }
       public String l_text { get; set; }
    }

    public class field_list2
    {
        /// <summary>
        /// Maps each repeated "item" element into the list; an absent list stays null rather than
        /// empty.
        /// </summary>
        [XmlElement("item")]
        public List<item2> items { get; set; }
    }

    public class CaseNotesResponse
    {
        /// <summary>
        /// Null if the response has no field_list.
        /// </summary>
        public field_list2 field_list { get; set; }
    }

}
