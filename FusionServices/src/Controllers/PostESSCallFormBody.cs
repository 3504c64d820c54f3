/*
 * Carries the check summary request as plain strings, so paging values and the split check date
 * parts arrive unparsed and stay null when the body leaves them out.
 */
namespace FusionServices.Controllers
{
    /// <summary>
    /// Request body for the employee self service check summary (AccrualInfo).
    /// </summary>
    public class PostESSCallFormBody
    {
        public string UserNumber { get; set; }
        public string UserSocial { get; set; }
        public string UserPIN { get; set; }
        public string Rows { get; set; }
        public string PageNumber { get; set; }
        public string CheckCentury { get; set; }
        public string CheckYear { get; set; }
        public string CheckMonth { get; set; }
        public string CheckDay { get; set; }
        public string PPN { get; set; }
        public string CheckNumber { get; set; }
        public string CheckDateTime { get; set; }
    }
}
