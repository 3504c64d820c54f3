/*
 * Update request for an integration application; it identifies the record by Id and ApplicationId
 * and carries only UpdatedDate and UpdatedByUserName from the audit fields, with no created
 * fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateIntegrationApplicationDto : IDto
    {
        public Guid TenantId { get; set; }

        /// <summary>
        /// Uses the same Name rules as the create and read DTOs: required, and at most
        /// ApplicationNameMaxLength (100) characters.
        /// </summary>
        [Required]
        [MaxLength(ValidationConstants.ApplicationNameMaxLength, ErrorMessage = "ApplicationNameMaxLength")]
        public string Name { get; set; }
        public short StatusType { get; set; }

        public bool IsFinance { get; set; }

        public bool FileBasedFinancialPosting { get; set; }

        public Guid? FinanceFileMappingId { get; set; }

        public Guid Id { get; set; }

        public int ApplicationId { get; set; }

        public UpdateIntegrationAppConfigurationDto IntegrationAppConfiguration { get; set; }

        public DateTimeOffset UpdatedDate { set; get; }

        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { set; get; }
    }
}
