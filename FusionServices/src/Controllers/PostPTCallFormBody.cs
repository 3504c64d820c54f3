/*
 * Holds optional tag number, tag state and ticket number values as plain properties.
 */
using System.Web;

namespace FusionServices.Controllers
{
    public class PostPTCallFormBody
    {
        public string TagNumber { get; set; }

        public string TagState { get; set; }
        public string TicketNumber { get; set; }
    }
}
