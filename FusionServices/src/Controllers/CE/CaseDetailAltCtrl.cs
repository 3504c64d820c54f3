/*
 * Defines the request and response shapes for a case-detail lookup keyed by case number. The
 * request carries only the case number, and the response is a flat set of string properties that
 * XML deserialization fills.
 */
using System;
using System.Net.Http;
using FusionServices.Controllers.CE;
using System.Xml.Serialization;
using NLog;

using System.Web.Http;

namespace FusionServices.Controllers.CE
{
    /// <summary>
    /// The request adds no validation, so a null or empty case number is passed on unchanged.
    /// </summary>
    public class CaseDetailAltRequest
    {
      public String case_no {get; set; }
    }



    // define the classes need to deserialize the xml string
    // Note: only tags I need are defined here (so could be less than what is returned)
    public class CaseDetailAltResponse
    {
        /// <summary>
        /// Each property maps by exact, case-sensitive name to a child element. A renamed property
        /// stays null after deserialization, because XmlSerializer skips unmatched elements.
        /// </summary>
        public string case_no { get; set; }
        public string case_type { get; set; }
        public string stat { get; set; }
        public string p_adrs { get; set; }
        public string p_city { get; set; }
        public string p_state { get; set; }
        public string p_zip { get; set; }
        public string user1 { get; set; }
        public string user2 { get; set; }
        public string init_date { get; set; }
        public string assign_to { get; set; }
        public string spiuser { get; set; }
        public string parcel_id { get; set; }
        public string bldg_num { get; set; }
        public string owner { get; set; }
        public string o_adrs { get; set; }
        public string o_city { get; set; }
        public string o_state { get; set; }
        public string o_zip { get; set; }
        public string o_phone { get; set; }
        public string prop_key { get; set; }
        public string c_id { get; set; }
        public string o_id { get; set; }
        public string take_pay { get; set; }
        public string fc_flag { get; set; }
        /// <summary>
        /// Balances stay text, so callers must parse them and handle blank values.
        /// </summary>
        public string lien_bal { get; set; }
        public string fine_bal { get; set; }
 }


}
