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
    public class ComplaintCodeRequest
    {
      /// <summary>
      /// Both values are sent; table_code also appears in CodeProfRequest.
      /// </summary>
      public String case_no {get; set; }
      public String table_code {get; set; }
    }


    // define the classes need to deserialize the xml string
    // Note: only tags I need are defined here (so could be less than what is returned)
    public class item4
    {
       public String comp_code { get; set; }
       public String key_desc { get; set; }

    }

    public class field_list4
    {
        /// <summary>
        /// Repeated "item" elements bind here; the list is null, not empty, when there are none.
        /// </summary>
        [XmlElement("item")]
        public List<item4> items { get; set; }
    }

    public class ComplaintCodeResponse
    {
        /// <summary>
        /// Null when field_list is absent from the reply.
        /// </summary>
        public field_list4 field_list { get; set; }
    }



}
