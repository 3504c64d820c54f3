/*
 * Defines one request type and one response type, each carrying a single string property, with no
 * behavior or validation.
 */
using System.Data.SqlClient;
using System.Net.Http;
using System.Web.Http;
using System.Xml.Serialization;
using IBM.Data.DB2.iSeries;
using NLog;
using Newtonsoft.Json;

namespace FusionServices.Controllers
{
    public class ProfileRequest
    {
        public string dummy { get; set; }

    }

    public class ProfileResponse
    {
        public string inc_nam { get; set; }
    }
}
