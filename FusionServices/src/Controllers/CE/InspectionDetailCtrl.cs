using System;
using System.Net.Http;
using FusionServices.Controllers.CE;
using System.Xml.Serialization;
using NLog;

using System.Web.Http;

namespace FusionServices.Controllers.CE
{
    public class InspectionDetailRequest
    {
      /// <summary>
      /// Taken together, these three values pick out one inspection of one case.
      /// </summary>
      public String case_no {get; set; }
      public String insp_type {get; set; }
      public String insp_no {get; set; }
    }



    // define the classes need to deserialize the xml string
    // Note: only tags I need are defined here (so could be less than what is returned)
    public class InspectionDetailResponse
    {
        public string last_event { get; set; }
        public string last_desc { get; set; }
        public string last_date { get; set; }
        public string insp_res { get; set; }
        /// <summary>
        /// Kept as a string, so no unit or numeric format is checked here.
        /// </summary>
        public string work_time { get; set; }
        public string insp_notes { get; set; }
     }


}
