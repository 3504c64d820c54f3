/*
 * Holds shared global settings and the configured services, which are looked up by service type.
 */
using System.Collections.Generic;
using System.Linq;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class ThirdPartyPayServicesConfig
    {
        public Dictionary<string, string> GlobalSettings { get; set; }

        public ThirdPartyPayServiceConfig[] Services { get; set; }

        /// <summary>
        /// Returns the first service whose ServiceType equals serviceType exactly, case-sensitive,
        /// or null when none does.
        /// </summary>
        public ThirdPartyPayServiceConfig GetService(string serviceType)
        {
            return Services.ToList().Find(o => o.ServiceType == serviceType);
        }

        public void SetThirdPartyPayType(ThirdPartyPayEnumType thirdPartyPayType)
        {
            foreach (var service in this.Services) {
                service.SetThirdPartyPayType(thirdPartyPayType);
            }
        }
    }
}
