/*
 * Declares a plain carrier class of fourteen string properties describing one inspection schedule
 * entry, and an empty portion of InspectionController; nothing here parses or checks the values.
 */
using System.Net.Http;
using System.Web.Http;
using IBM.Data.DB2.iSeries;
using System.Web;
using NLog;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace FusionServices.Controllers
{
    /// <summary>
    /// Every member is a public settable string with no default, so any field left unset stays
    /// null.
    /// </summary>
    public class PostSchedulePostParms
    {
        public string applicationYear { get; set; }
        public string applicationNumber { get; set; }
        public string permitType { get; set; }
        public string permitSequence { get; set; }
        public string structureNumber { get; set; }
        public string structureSequence { get; set; }
        public string inspectionCode { get; set; }
        public string inspectionText { get; set; }
        public string inspectorID { get; set; }
        /// <summary>
        /// Kept as text rather than a date type, so no format is enforced when it is set.
        /// </summary>
        public string inspectionDate { get; set; }
        public string inspectionRequired { get; set; }
        public string inspectionIVR { get; set; }
        public string inspectorIVR { get; set; }
        public string state { get; set; }
    }


    public partial class InspectionController : ApiController
    {
    }

}
