using System.Data.SqlClient;
using System.Net.Http;
using System.Web.Http;
using System.Web.WebSockets;
using System.Xml.Serialization;
using IBM.Data.DB2.iSeries;
using NLog;
using Newtonsoft.Json;


namespace FusionServices.Controllers
{
    // This class holds the class definitions of the individual Inputs and Outputs of called functions.
    public class PostPECallFormBody
    {
        // These are the POST Form input variables that are based on the input fields in the Pro-Active REST call form.
        // The first 16 properties correspond to the Search variables.
        public string SearchType { get; set; }
        /// <summary>
        /// Read together with SearchType, this field selects which search runs, so a caller should
        /// send both.
        /// </summary>
        public string SearchKind { get; set; }
        public string StreetName { get; set; }
        public string StreetNumber { get; set; }
        public string StreetDirection { get; set; }
        public string StreetSuffix { get; set; }
        /// <summary>
        /// The ten land keys are kept as separate strings, not an array, so each one binds to its
        /// own named form field.
        /// </summary>
        public string LandKey01 { get; set; }
        public string LandKey02 { get; set; }
        public string LandKey03 { get; set; }
        public string LandKey04 { get; set; }
        public string LandKey05 { get; set; }
        public string LandKey06 { get; set; }
        public string LandKey07 { get; set; }
        public string LandKey08 { get; set; }
        public string LandKey09 { get; set; }
        public string LandKey10 { get; set; }
        // The next seven are the Project key variables.
        public string Year { get; set; }
        /// <summary>
        /// Year, Name and Description work as a set of project key parts and are passed along
        /// exactly as the caller gives them.
        /// </summary>
        public string Name { get; set; }
        public string Description { get; set; }
        public string ROLLCS { get; set; }
        public string APLICS { get; set; }
        public string LocationID { get; set; }
        public string ApplicationID { get; set; }
        // This is the final pair of variables we will use for the Pagination Control 
        public string Rows { get; set; }
        public string PageNumber { get; set; }
    }

    public partial class PlanningEngineeringController : ApiController
    {
        
    }
}
