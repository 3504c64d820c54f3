// Stand-in for the 3scale API access service, which can't be had here. FusionService.Authorize asks
// it whether a caller's user_key may call a method; this stand-in authorizes the keys listed in the
// appSettings entry "3scale:UserKeys" (comma-separated) and refuses every other key.
using System;
using System.Configuration;
using System.Linq;

namespace CS_threescale
{
    public class Api
    {
        public AuthorizeResponse Authorize(string userKey, string method)
        {
            string keys = ConfigurationManager.AppSettings["3scale:UserKeys"] ?? "";
            bool known = keys.Split(',').Select(k => k.Trim()).Any(k => k.Length > 0 && k == userKey);
            return new AuthorizeResponse
            {
                Authorized = known,
                Reason = known ? "" : "user key \"" + userKey + "\" is invalid"
            };
        }
    }

    public class AuthorizeResponse
    {
        public bool Authorized { get; set; }

        public string Reason { get; set; }
    }
}
