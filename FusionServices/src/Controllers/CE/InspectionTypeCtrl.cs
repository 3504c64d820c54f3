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
    public class InspectionTypeRequest
    {
      /// <summary>
      /// Sent as text; this class applies no limit to the values allowed.
      /// </summary>
      public String sched_yn {get; set; }
    }


    // define the classes need to deserialize the xml string
    // Note: only tags I need are defined here (so could be less than what is returned)
    public class item6
    {
       public String insp_type { get; set; }
       public String insp_desc { get; set; }

    }

    public class field_list6
    {
        /// <summary>
        /// Binds repeated "item" elements; the type name item6 keeps it apart from the other item
        /// classes in this namespace.
        /// </summary>
        [XmlElement("item")]
        public List<item6> items { get; set; }
    }

    public class InspectionTypeResponse
    {
        /// <summary>
        /// Null when no field_list is returned.
        /// </summary>
        public field_list6 field_list { get; set; }
    }



}
