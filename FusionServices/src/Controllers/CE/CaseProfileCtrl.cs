using System;
using System.Net.Http;
using FusionServices.Controllers.CE;
using System.Xml.Serialization;
using NLog;

using System.Web.Http;

namespace FusionServices.Controllers.CE
{
    public class CodeProfRequest
    {
        /// <summary>
        /// The two values together pick out one entry, whose description comes back as key_desc.
        /// </summary>
        public String table_code { get; set; }
        public String key_code { get; set; }
    }


    // define the classes need to deserialize the xml string
    // Note: only tags I need are defined here (so could be less than what is returned)
    public class CodeProfResponse
    {
        /// <summary>
        /// Only the description is bound; null when the tag is missing.
        /// </summary>
        public string key_desc { get; set; }
    }



}
