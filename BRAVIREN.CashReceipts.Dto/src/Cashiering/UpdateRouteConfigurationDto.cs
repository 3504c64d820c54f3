using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateRouteConfigurationDto : CreateRouteConfigurationDto
    {

        /// <summary>
        /// Gets or sets the application identifier foreign key.
        /// </summary>
        public int ApplicationId { get; set; }

        /// <summary>
        /// Gets or sets the route configuration identifier primary key.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the integration application configuration identifier foreign key.
        /// </summary>
        public Guid IntegrationAppConfigurationId { get; set; }

        /// <summary>
        /// Gets or sets the updated date.
        /// </summary>
        public DateTimeOffset UpdatedDate { get; set; }

        /// <summary>
        /// Gets or sets the updated user name.
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }
    }
}
