using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// The http post request configuration.
    /// </summary>
    /// <remarks>
    /// This is based on the json configuration format.
    /// </remarks>
    public class ThirdPartyPayRequestConfig
    {
        /// <summary>
        /// Gets / Sets the request type.  
        /// </summary>
        /// <remarks>
        /// Example: nvp | xml | json
        /// </remarks>
        public string ReqType { get; set; }

        /// <summary>
        /// Gets / Sets the request method.
        /// </summary>
        /// <remarks>
        /// Example: Get | POST
        /// </remarks>
        public string ReqMethod { get; set; }

        /// <summary>
        /// Gets / Sets the set of parameters to include in the request.
        /// </summary>
        public ThirdPartyPayRequestParam[] Params { get; set; }

        /// <summary>
        /// Name value pair type?
        /// </summary>
        public bool IsNameValuePairType { get { return string.Equals(ReqType, "nvp" ,StringComparison.InvariantCultureIgnoreCase); } }

        /// <summary>
        /// Builds a name value collection based on this tpp request.
        /// </summary>
        /// <param name="globalSettings">
        ///  The TPP tenant global settings.
        /// </param>
        /// <param name="userSettings">
        ///  The user specific TPP settings.
        /// </param>
        /// <param name="args">
        /// The runtime arguments.
        /// </param>
        /// <returns></returns>
        public NameValueCollection BuildNameValueCollection(Dictionary<string, string> globalSettings, Dictionary<string, UserSetting> userSettings, Dictionary<string, string> args)
        {
            // Only the nvp request type may build a name value collection; the comparison ignores
            // case, so "NVP" also passes.
            if (!IsNameValuePairType) throw new InvalidOperationException("ReqType " + ReqType + " is not valid for building name value collection");

            NameValueCollection nameValues = new NameValueCollection();

            // Parameters are added in their configured order; a null Params array gives an empty
            // collection.
            this.Params?.ToList().ForEach(p =>
            {
                p.AddTo(nameValues, globalSettings, userSettings, args);
            });

            return nameValues;
        }

        /// <summary>
        /// Has no request-type check, so any ReqType can build a dictionary; duplicate parameter
        /// names throw here.
        /// </summary>
        public Dictionary<string, string> BuildDictionaryCollection(Dictionary<string, string> globalSettings, Dictionary<string, UserSetting> userSettings, Dictionary<string, string> args)
        {
            Dictionary<string,string> nameValues = new Dictionary<string, string>();

            this.Params?.ToList().ForEach(p =>
            {
                p.AddTo(nameValues, globalSettings, userSettings, args);
            });

            return nameValues;
        }
    }

    /// <summary>
    /// Identifies a provider request by our reference number and the card provider's reference id.
    /// </summary>
    public class ThirdPartyPayRequestDto
    {
        public string ReferenceNumber { get; set; }
        public Guid CardProviderReferenceId { get; set; }
    }
}
