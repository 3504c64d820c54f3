/*
 * Holds an account number, email address and PIN together as one object whose properties stay
 * settable after construction.
 */
using System.Web.Http;

namespace FusionServices.Controllers
{
    public class UpdatePinAndEmailBody
    {
        /// <summary>
        /// All three parameters are strings, so only the argument order (account, email, PIN)
        /// decides which property receives each value.
        /// </summary>
        public UpdatePinAndEmailBody(string a, string e, string p)
        {
            accountNumber = a;
            email = e;
            pin = p;
        }


        public string accountNumber { get; set; }
        public string email { get; set; }
        public string pin { get; set; }
    }
}
