/*
 * Describes an integration application's connection settings in three shapes. The full
 * configuration has audit fields and the API key. The readonly view has neither the key nor the
 * user audit fields. The create form has no identity, no dates and no linked application. In the
 * full and readonly shapes, ApplicationId, StatusType, IsFinance and ApplicationName are read from
 * IntegrationApplication and are null when it is unset. HostUrl carries the same required, length
 * and absolute-URI validation in all three shapes.
 */
using System;
using System.Collections.Generic;
using BRAVIREN.Shared.Dto;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.CashReceipts.Dto.CustomAttributes;
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.CashReceipts.Dto.Cashiering;

namespace BRAVIREN.CashReceipts.Dto.Integration {

    public class IntegrationAppConfigurationDto : IDto {
        public DateTimeOffset CreatedDate { get; set; }

        /// <summary>
        /// User name lengths use the shared limits and have no custom error message.
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }

        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }

        public DateTimeOffset UpdatedDate { get; set; }
        public Guid Id { get; set; }
        /// <summary>
        /// Computed, not stored, so assigning IntegrationApplication is the only way to give it a
        /// value.
        /// </summary>
        public int? ApplicationId =>
            this.IntegrationApplication?.ApplicationId;

        public Guid TenantId { get; set; }

        /// <summary>
        /// Determines if the transaction from the customer is always used as the interface transaction number in posting.
        /// </summary>
        public bool UseBatchInterfaceNumber { get; set; }

        public bool FileBasedApplicationPosting { get; set; }

        public Guid? FileMappingId { get; set; }


        /// <summary>
        /// ApiKey is optional and only length-checked. It appears here and in the create form, but
        /// not in the readonly view.
        /// </summary>
        [MaxLength(ValidationConstants.ApiKeyMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.ApiKeyMaxLength))]
        public string ApiKey { get; set; }

        /// <summary>
        /// Required rejects null, empty and whitespace-only URLs before the length and URI checks
        /// matter.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.HostUrlIsRequired))]
        [MaxLength(ValidationConstants.HostUrlMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.HostUrlMaxLength))]
        [UriValidation(UriKind.Absolute, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.UrlNotValid))]
        public string HostUrl { get; set; }

        /// <summary>
        /// Determines if the integration site requires requests to be sent via HTTPS or not.
        /// </summary>
        public bool RequireSsl { get; set; }
        public bool CriteriaCategorySupported { get; set; }
        public bool RequiresAuthentication { get; set; }

        public Guid? AccountCodeId { get; set; }

        public short? StatusType => this.IntegrationApplication?.StatusType;

        public bool? IsFinance => this.IntegrationApplication?.IsFinance;

        public string ApplicationName => this.IntegrationApplication?.Name;

        /// <summary>
        /// The auth configuration carries its own HostUrl, separate from this class's HostUrl.
        /// </summary>
        public IntegrationAppAuthConfigurationDto IntegrationAppAuthConfiguration { get; set; }

        public List<RouteConfigurationDto> RouteConfiguration { get; set; }

        /// <summary>
        /// Setting this fills all four computed application properties at once.
        /// </summary>
        public IntegrationApplicationDto IntegrationApplication { get; set; }

        public bool SearchSupported { get; set; }

    }

    /// <summary>
    /// Read-facing shape. It omits ApiKey, CreatedDate and the user name audit fields, and takes
    /// ReadonlyIntegrationAppAuthConfigurationDto for auth.
    /// </summary>
    public class ReadonlyIntegrationAppConfigurationDto : IDto {
        public DateTimeOffset UpdatedDate { get; set; }
        public Guid TenantId { get; set; }
        public Guid Id { get; set; }
        public int? ApplicationId =>
            this.IntegrationApplication?.ApplicationId;

        public short? StatusType => this.IntegrationApplication?.StatusType;

        public bool UseBatchInterfaceNumber { get; set; }

        public bool FileBasedApplicationPosting { get; set; }

        public Guid? FileMappingId { get; set; }

        public Guid? AccountCodeId { get; set; }

        public bool? IsFinance => this.IntegrationApplication?.IsFinance;

        public string ApplicationName => this.IntegrationApplication?.Name;

        [Required(ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.HostUrlIsRequired))]
        [MaxLength(ValidationConstants.HostUrlMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.HostUrlMaxLength))]
        [UriValidation(UriKind.Absolute, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.UrlNotValid))]
        public string HostUrl { get; set; }

        public bool CriteriaCategorySupported { get; set; }
        public bool RequireSsl { get; set; }
        public ReadonlyIntegrationAppAuthConfigurationDto IntegrationAppAuthConfiguration { get; set; }
        public List<RouteConfigurationDto> RouteConfiguration { get; set; }
        public bool RequiresAuthentication { get; set; }

        public bool SearchSupported { get; set; }

        /// <summary>
        /// Protected with a private setter, so outside code can neither read nor assign it. The
        /// computed properties are the only public view of it, and each is null while it is unset.
        /// </summary>
        protected IntegrationApplicationDto IntegrationApplication {
            get; private set;
        }
    }

    /// <summary>
    /// Creation input, with no Id, dates, audit names or linked application. Auth and routes use
    /// their create DTOs.
    /// </summary>
    public class CreateIntegrationAppConfigurationDto : IDto {
        public Guid TenantId { get; set; }
        /// <summary>
        /// Determines if the transaction from the customer is always used as the interface transaction number in posting.
        /// </summary>
        public bool UseBatchInterfaceNumber { get; set; }

        public bool FileBasedApplicationPosting { get; set; }

        public Guid? FileMappingId { get; set; }

        [MaxLength(ValidationConstants.ApiKeyMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.ApiKeyMaxLength))]
        public string ApiKey { get; set; }

        [Required(ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.HostUrlIsRequired))]
        [MaxLength(ValidationConstants.HostUrlMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.HostUrlMaxLength))]
        [UriValidation(UriKind.Absolute, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.UrlNotValid))]
        public string HostUrl { get; set; }

        /// <summary>
        /// Determines if the integration site requires requests to be sent via HTTPS or not.
        /// </summary>
        public bool RequireSsl { get; set; }
        public bool CriteriaCategorySupported { get; set; }
        public bool RequiresAuthentication { get; set; }
        public CreateIntegrationAppAuthConfigurationDto IntegrationAppAuthConfiguration { get; set; }
        public List<CreateRouteConfigurationDto> RouteConfiguration { get; set; }
    }
}
