/*
 * Extension that flattens a NameValueCollection into pairs, one per value, so key k with values a
 * and b yields (k,a) and (k,b).
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using System.Web;

namespace FusionServices
{
    public static class NameValueHelpers
    {
        public static IEnumerable<KeyValuePair<string, string>> AsKVP(this NameValueCollection source)
        {
            return source.AllKeys.SelectMany(source.GetValues, (k, v) => new KeyValuePair<string, string>(k, v));
        }


    }
}
