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
    public class ViolationCodeRequest
    {
      public String case_no {get; set; }
    }


    // define the classes need to deserialize the xml string
    // Note: only tags I need are defined here (so could be less than what is returned)
    public class item5
    {
       /// <summary>
       /// Tags in the XML that have no property here are ignored by the serializer, so only ord_no
       /// and descrip are kept.
       /// </summary>
       public String ord_no { get; set; }
       public String descrip { get; set; }

    }

    public class field_list5
    {
        /// <summary>
        /// Every item class binds to the same "item" tag; only the element type differs between
        /// these lists.
        /// </summary>
        [XmlElement("item")]
        public List<item5> items { get; set; }
    }

    public class ViolationCodeResponse
    {
        /// <summary>
        /// Null when no field_list element comes back.
        /// </summary>
        public field_list5 field_list { get; set; }
    }



}
