/*
 * Adds a third-party pay configuration to a card provider reference and reads its Settings as a
 * JSON dictionary of user settings keyed by name.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CardProviderReferenceDto : UpdateCardProviderReferenceDto
    {
        public ThirdPartyPayConfigurationDto ThirdPartyPayConfiguration { get; set; }

        public bool IsTPPPType(ThirdPartyPayEnumType type)
        {
            // Compares the configuration type id with the enum cast to short. A missing
            // configuration makes this lifted comparison false.
            return this.ThirdPartyPayConfiguration?.ThirdPartyPayTypeId == (short)type;
        }

        public string GetValueFromUserSettings(string key)
        {
            var settings = this.GetUserSettings();
            return settings.ContainsKey(key) ? settings[key].Value : null;
        }

        public Dictionary<string, UserSetting> GetUserSettings()
        {
            // Settings is typed object, so the dynamic cast defers overload binding to run time.
            // Null or blank text gives an empty dictionary, and every call parses the text again.
            if (string.IsNullOrWhiteSpace((dynamic)this.Settings))
            {
                return new Dictionary<string, UserSetting>();
            }

            return JsonConvert.DeserializeObject<Dictionary<string, UserSetting>>((dynamic)this.Settings);
        }
    }
}
