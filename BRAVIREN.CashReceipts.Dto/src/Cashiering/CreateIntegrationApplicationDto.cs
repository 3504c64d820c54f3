/*
 * Carries the fields needed to create an integration application, along with the nested
 * configuration created with it; unlike the read and update DTOs, it has no Id or ApplicationId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;
using BRAVIREN.CashReceipts.Dto.Integration;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateIntegrationApplicationDto : IDto
    {
        public Guid TenantId { get; set; } 

        /// <summary>
        /// Name must be present and no longer than ApplicationNameMaxLength, which is 100
        /// characters.
        /// </summary>
        [Required]
        [MaxLength(ValidationConstants.ApplicationNameMaxLength, ErrorMessage = "ApplicationNameMaxLength")]
        public string Name { get; set; }
        public short StatusType { get; set; }
        public bool IsFinance { get; set; }
        public bool FileBasedFinancialPosting { get; set; }
        public Guid? FinanceFileMappingId { get; set; }

        public CreateIntegrationAppConfigurationDto IntegrationAppConfiguration { get; set; }
    }
}
