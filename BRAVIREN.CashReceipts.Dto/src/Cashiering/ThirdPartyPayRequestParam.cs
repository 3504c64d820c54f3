using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Represents a parameter to the remote service
    /// </summary>
    public class ThirdPartyPayRequestParam
    {
        /// <summary>
        /// Gets / Sets the source
        /// </summary>
        /// <remarks>
        /// Example: Setting/UserSetting/Hardcode/Argument
        /// </remarks>
        public string Src { get; set; }

        /// <summary>
        /// Gets / Sets the name of the parm
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets / Sets the hard coded value.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets / Sets the value provider key.
        /// </summary>
        /// <remarks>
        /// This is used to associated a different name than the parameter name for the runtime parameter.  
        /// For example. AccountId might be the data object identifier..but Merchant Id is required for the 
        /// third party pay provider.
        /// Use this to allow your code to associate external properties being used via systemConfigName_AccountId
        /// but named something completely different for the remote requirement.
        /// </remarks>
        public string ValueProvider { get; set; }

        /// <summary>
        /// Gets / Sets whether or not this parameter is to be encrypted - if true then the <see cref="Value"/> is an encrypted value                   .
        /// </summary>
        public string Encrypt { get; set; }

        /// <summary>
        /// Adds this parameter to the specified collection
        /// </summary>
        /// <param name="nameValues">The target collection</param>
        /// <param name="globalSettings">The application level system configuration values</param>
        /// <param name="userSettings">The user specific tpp setting values</param>
        /// <param name="args">The runtime arguments</param>
        public void AddTo(NameValueCollection nameValues, Dictionary<string, string> globalSettings, Dictionary<string, UserSetting> userSettings, Dictionary<string, string> args)
        {
            var value = GetValue(globalSettings, userSettings, args);

            // A null collection is silently skipped, while the dictionary overload below throws;
            // the value is still resolved either way, so lookup errors surface regardless.
            if (nameValues != null) nameValues.Add(Name, value);
        }

        public void AddTo(Dictionary<string, string> nameValues, Dictionary<string, string> globalSettings, Dictionary<string, UserSetting> userSettings, Dictionary<string, string> args)
        {
            if (nameValues == null) throw new ArgumentNullException("nameValues");

            var value = GetValue(globalSettings, userSettings, args);

            // Dictionary.Add throws on a repeated parameter name, whereas NameValueCollection.Add
            // appends a second value under the same name.
            nameValues.Add(Name, value);
        }

        /// <summary>
        /// Gets the value associated with this parameter
        /// </summary>
        /// <param name="globalSettings">The application level system configuration value</param>
        /// <param name="userSettings">The user specific tpp setting value</param>
        /// <param name="args">The runtime arguments</param>
        /// <returns></returns>
        public string GetValue(Dictionary<string, string> globalSettings, Dictionary<string, UserSetting> userSettings, Dictionary<string, string> args)
        {
            string value = string.Empty;
            // An unrecognised or null source falls through and yields an empty string; a matched
            // source can yield null.
            switch (Src)
            {
                case ThirdPartyPayRequestParamValueSource.SystemConfiguration:
                    // Looks up ValueProvider when given, else the parameter's own name; the
                    // dictionary indexer throws KeyNotFoundException for a missing key rather than
                    // returning null.
                    value = globalSettings?[this.ValueProvider ?? this.Name];
                    break;
                case ThirdPartyPayRequestParamValueSource.UserSetting:
                    // A missing user setting key throws as well; a present setting with a null
                    // Value yields null.
                    value = userSettings?[this.ValueProvider ?? this.Name]?.Value;
                    break;
                case ThirdPartyPayRequestParamValueSource.HardCoded:
                    // Hard-coded parameters ignore all three dictionaries.
                    value = this.Value;
                    break;
                case ThirdPartyPayRequestParamValueSource.Argument:
                    // A null args dictionary yields null, but a missing key throws.
                    value = args?[this.ValueProvider ?? this.Name];
                    break;
            }

            return value;
        }
    }
}
