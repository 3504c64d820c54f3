/*
 * Exposes the inherited Configuration and HostUrl for IIntegrationAppAuthConfiguration.
 */
using System;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    public class IntegrationAppAuthConfigurationDto : UpdateIntegrationAppAuthConfigurationDto, IIntegrationAppAuthConfiguration
    {
        public IntegrationAppAuthJsonDto GetConfiguration()
        {
            return this.Configuration;
        }

        /// <summary>
        /// new Uri throws on a null, relative or malformed HostUrl.
        /// </summary>
        public Uri GetHostUrl()
        {
            return new Uri(this.HostUrl);
        }
    }
}
