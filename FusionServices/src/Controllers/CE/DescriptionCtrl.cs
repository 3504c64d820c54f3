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
    public class DescriptionRequest
    {
      /// <summary>
      /// Both case_no and c_type are sent with the request.
      /// </summary>
      public String case_no {get; set; }
      public String c_type {get; set; }
    }


    // define the classes need to deserialize the xml string
    // Note: only tags I need are defined here (so could be less than what is returned)
    public class item8
    {
       /// <summary>
       /// Line number stays as text, so sorting by it would be alphabetical, not numeric.
       /// </summary>
       public String line_no { get; set; }
       public String note_text { get; set; }
    }

    public class field_list8
    {
        /// <summary>
        /// Each "item" element becomes one item8; the list is null when none come back.
        /// </summary>
        [XmlElement("item")]
        public List<item8> items { get; set; }
    }

    public class DescriptionResponse
    {
        /// <summary>
        /// Null if the reply has no field_list.
        /// </summary>
        public field_list8 field_list { get; set; }
    }

}
