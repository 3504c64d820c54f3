using System;
using System.Net.Http;
using FusionServices.Controllers.CE;
using System.Xml.Serialization;
using NLog;

using System.Web.Http;

namespace FusionServices.Controllers.CE
{
    public class CEProfileRequest
    {
      /// <summary>
      /// The request has a single placeholder property and carries no lookup key.
      /// </summary>
      public String dummy {get; set; }
    }


    // define the classes need to deserialize the xml string
    // Note: only tags I need are defined here (so could be less than what is returned)
    public class CEProfileResponse
    {
        public string c_prefix { get; set; }
        public string c_init { get; set; }
        public string c_insp1 { get; set; }
        /// <summary>
        /// Paired with c_insp1, just as c_days2 pairs with c_insp2.
        /// </summary>
        public string c_days1 { get; set; }
        public string c_insp2 { get; set; }
        public string c_days2 { get; set; }
        public string c_makevio { get; set; }
        public string c_notice { get; set; }
        public string c_comply { get; set; }
        public string c_close { get; set; }
        public string c_comment { get; set; }
        public string c_stat { get; set; }
        public string c_payment { get; set; }
        public string c_cr_pay { get; set; }
        public string c_pay_order { get; set; }
        public string c_finint { get; set; }
    }



}
