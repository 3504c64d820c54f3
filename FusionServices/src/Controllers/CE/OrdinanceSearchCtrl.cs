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
    public class OrdinanceSearchRequest
    {
      /// <summary>
      /// Passed on as given; nothing here trims it or checks for an empty value.
      /// </summary>
      public String search_str {get; set; }
    }


    // define the classes need to deserialize the xml string
    // Note: only tags I need are defined here (so could be less than what is returned)
    public class item7
    {
       public String ord_no { get; set; }
       /// <summary>
       /// Effective date stays as raw text and is not parsed.
       /// </summary>
       public String eff_date { get; set; }
       public String ord_issue { get; set; }
       public String ord_desc { get; set; }
       public String note_text { get; set; }

    }

    public class field_list7
    {
        /// <summary>
        /// Each "item" element becomes one item7; the list is null if none are present.
        /// </summary>
        [XmlElement("item")]
        public List<item7> items { get; set; }
    }

    public class OrdinanceSearchResponse
    {
        /// <summary>
        /// Null when the reply has no field_list.
        /// </summary>
        public field_list7 field_list { get; set; }
    }



}
