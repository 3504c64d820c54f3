/*
 * Carries the editable configuration of an integration application: host address and key, posting
 * options, the nested authentication settings and the list of route configurations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.CashReceipts.Dto.CustomAttributes;
using BRAVIREN.Shared.Dto;
using BRAVIREN.CashReceipts.Dto.Integration;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateIntegrationAppConfigurationDto : IDto
    {
        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { set; get; }

        public DateTimeOffset UpdatedDate { set; get; }

        public Guid TenantId { get; set; }
        public bool UseBatchInterfaceNumber { get; set; }
        public bool FileBasedApplicationPosting { get; set; }
        public Guid? FileMappingId { get; set; }

        [MaxLength(ValidationConstants.ApiKeyMaxLength, ErrorMessage = "ApiKeyMaxLength")]
        public string ApiKey { get; set; }

        /// <summary>
        /// HostUrl must be present, be at most 500 characters long and pass UriValidation with
        /// UriKind.Absolute; each failure reports a message key rather than a sentence.
        /// </summary>
        [Required(ErrorMessage = "HostUrlIsRequired")]
        [MaxLength(ValidationConstants.HostUrlMaxLength, ErrorMessage = "HostUrlMaxLength")]
        [UriValidation(UriKind.Absolute, ErrorMessage = "UrlNotValid")]
        public string HostUrl { get; set; }

        public bool RequireSsl { get; set; }
        public bool CriteriaCategorySupported { get; set; }
        public bool RequiresAuthentication { get; set; }

        public Guid Id { get; set; }
        public UpdateIntegrationAppAuthConfigurationDto IntegrationAppAuthConfiguration { get; set; }

        /// <summary>
        /// Declared as a List, so one update can carry several route configurations; the list can
        /// be null if it is never set.
        /// </summary>
        public List<UpdateRouteConfigurationDto> RouteConfiguration { get; set; }
    }
}
