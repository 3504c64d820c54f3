/*
 * Pairs a route configuration with an integration application configuration and derives the
 * endpoint's host URL, route path and active flag from them each time they are read.
 */
using BRAVIREN.CashReceipts.Dto.Cashiering;
using BRAVIREN.Shared.Dto;
using BRAVIREN.CashReceipts.Dto.Integration;

namespace BRAVIREN.CashReceipts.Dto
{
    public class EndpointDto : IDto
    {
        public RouteConfigurationDto RouteConfig { get; private set; }
        public IntegrationAppConfigurationDto IntegrationAppConfig { get; private set; }

        public string RestRoot => IntegrationAppConfig?.HostUrl;
        public string RoutePath => RouteConfig?.RoutePath;
        /// <summary>
        /// With no application config the left side is null, which never equals Active, so IsActive
        /// is false; RestRoot and RoutePath likewise become null when their config is missing.
        /// </summary>
        public bool IsActive => IntegrationAppConfig?.StatusType == (short)StatusType.Active;

        public EndpointDto(RouteConfigurationDto routeConfig, IntegrationAppConfigurationDto integrationApp)
        {
            this.RouteConfig = routeConfig;
            this.IntegrationAppConfig = integrationApp;
        }
    }
}
