using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateRouteConfigurationDto : IDto
    {
        /// <summary>
        /// Gets or sets the tenant identifier foreign key.
        /// </summary>
        public Guid TenantId { get; set; }

        /// <summary>
        /// Gets or sets the Route Configuration type identifier.
        /// </summary>
        [Required]
        public int RouteConfigurationTypeId { get; set; }

        /// <summary>
        /// Gets or sets the Route Type identifier.  This is for internal use and is hard coded to '1'.
        /// </summary>
        public int RouteTypeId { get; set; } = (int)RouteEnumType.Rest;

        /// <summary>
        /// Gets or sets the route configuration version associated with this route configuration.  Used to dynamically load configurations.
        /// </summary>
        /// <remarks>
        /// This is the 'raw' version of the route configuration.  Will need to be translated accordingly.
        /// </remarks>
        [Required]
        public short Version { get; set; }

        /// <summary>
        /// Gets / Sets the route path for this configuration
        /// </summary>
        [Required]
        [MaxLength(500)]
        public string RoutePath { get; set; }

        /// <summary>
        /// Gets or sets the route configuration itself.  Will be dynamically interpreted in accordance to the type.
        /// </summary>
        public string Configuration { get; set; }
    }
}
