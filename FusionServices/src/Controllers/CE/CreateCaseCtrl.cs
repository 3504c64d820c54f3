using System;
using System.Net.Http;
using FusionServices.Controllers.CE;
using System.Xml.Serialization;
using NLog;

using System.Web.Http;

namespace FusionServices.Controllers.CE
{
    public class CreateCaseRequest
    {
		public String orig_code	{ get; set; }
		public String iresult	{ get; set; }
		public String this_event	{ get; set; }
		/// <summary>
		/// Three fixed slots rather than a list; unused ones are left null.
		/// </summary>
		public String vio_code1	{ get; set; }
		public String vio_code2	{ get; set; }
		public String vio_code3	{ get; set; }
		public String inotes	{ get; set; }
		public String case_desc	{ get; set; }
		public String next_event	{ get; set; }
		/// <summary>
		/// String, so the date format is whatever the back end accepts; nothing is validated here.
		/// </summary>
		public String next_date	{ get; set; }
		public String inspector	{ get; set; }
		public String parcel_id	{ get; set; }
		public String bldg_num	{ get; set; }
    }


    // define the classes need to deserialize the xml string
    // Note: only tags I need are defined here (so could be less than what is returned)
    public class CreateCaseResponse
    {
        public string resp { get; set; }
        /// <summary>
        /// Read from the reply, so after a create this holds the case number assigned by the back
        /// end.
        /// </summary>
        public string case_no { get; set; }
        public string insp_date { get; set; }
        public string r_comments { get; set; }
    }


}
