/*
 * Defines the read, create and update shapes of a linked application's auth configuration. Create
 * and update requests share validation through inheritance. UpdateSecretFrom picks which stored
 * configuration supplies the secret: the create version returns only CopiedFromId, while the
 * update override falls back to the record's own Id. The read-only shape carries
 * ReadonlyIntegrationAppAuthJsonDto instead of IntegrationAppAuthJsonDto.
 */
using BRAVIREN.CashReceipts.Dto.CustomAttributes;
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.CashReceipts.Dto.Cashiering;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    /// <summary>
    /// This DTO represents the read-only properties returned via GET endpoints.
    /// </summary>
    public class ReadonlyIntegrationAppAuthConfigurationDto : IDto
    {
        public Guid Id { get; set; }
        public DateTimeOffset UpdatedDate { get; set; }
        public DateTimeOffset CreatedDate { get; set; }

        /// <summary>
        /// This MaxLength names no resource message, so a name that is too long gets the
        /// attribute's default message.
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }

        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }

        public Guid TenantId { get; set; }

        public Guid IntegrationAppConfigurationId { get; set; }

        
        /// <summary>
        /// HostUrl must pass three rules: it must be present, fit within HostUrlMaxLength, and
        /// satisfy UriValidation with UriKind.Absolute.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.HostUrlIsRequired))]
        [MaxLength(ValidationConstants.HostUrlMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.HostUrlMaxLength))]
        [UriValidation(UriKind.Absolute, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.UrlNotValid))]
        public string HostUrl { get; set; }

        public string AuthProvider { get; set; }

        public ReadonlyIntegrationAppAuthJsonDto Configuration { get; set; }
    }

    /// <summary>
    /// Create request; when CopiedFromId is set, the secret is taken from that configuration.
    /// </summary>
    public class CreateIntegrationAppAuthConfigurationDto : IDto, IIntegrationAppAuthConfigurationDto
    {
        /// <summary>
        /// Null means nothing is copied; when set, this value wins in both UpdateSecretFrom
        /// versions.
        /// </summary>
        public Guid? CopiedFromId { get; set; }
        public Guid TenantId { get; set; }
        public short StatusType { get; set; }
        public string AuthProvider { get; set; }

        [Required(ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.HostUrlIsRequired))]
        [MaxLength(ValidationConstants.HostUrlMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.HostUrlMaxLength))]
        [UriValidation(UriKind.Absolute, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.UrlNotValid))]
        public string HostUrl { get; set; }
        public IntegrationAppAuthJsonDto Configuration { get; set; }

        /// <summary>
        /// Id of the configuration whose stored secret is reused; null on create when nothing is
        /// copied.
        /// </summary>
        public virtual Guid? UpdateSecretFrom()
        {
            // Virtual so that the update request can fall back to its own Id.
            return this.CopiedFromId;
        }
    }

    /// <summary>
    /// Inherits the HostUrl rules and CopiedFromId from the create request and adds identity and
    /// audit fields.
    /// </summary>
    public class UpdateIntegrationAppAuthConfigurationDto : CreateIntegrationAppAuthConfigurationDto
    {
        public Guid Id { get; set; }
        public DateTimeOffset UpdatedDate { get; set; }
        public DateTimeOffset CreatedDate { get; set; }

        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }

        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }

        /// <summary>
        /// On update, the copy source wins; otherwise the record's own id, or null when Id is
        /// empty.
        /// </summary>
        public override Guid? UpdateSecretFrom()
        {
            // With CopiedFromId null and Id empty, the result is null. With CopiedFromId null and
            // Id set, the result is Id. A set CopiedFromId is returned even when Id is also set.
            return this.CopiedFromId ?? (this.Id == Guid.Empty ? (Guid?)null : this.Id);
        }
    }
}
