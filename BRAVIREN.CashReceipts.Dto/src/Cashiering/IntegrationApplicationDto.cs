/*
 * Full editable view of an integration application, with its identifiers, finance posting flags,
 * nested configuration and the audit fields that record who created it and who last changed it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;
using BRAVIREN.CashReceipts.Dto.Integration;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class IntegrationApplicationDto : IDto
    {
        /// <summary>
        /// Id is the Guid record key; ApplicationId is a separate integer identifier that is
        /// carried as well.
        /// </summary>
        public Guid Id { get; set; }
        public int ApplicationId { get; set; }
        public Guid TenantId { get; set; }

        [Required]
        [MaxLength(ValidationConstants.ApplicationNameMaxLength, ErrorMessage = "ApplicationNameMaxLength")]
        public string Name { get; set; }
        public short StatusType { get; set; }
        public bool IsFinance { get; set; }
        public bool FileBasedFinancialPosting { get; set; }
        public Guid? FinanceFileMappingId { get; set; }
        /// <summary>
        /// Holds the name next to FinanceFileMappingId, which is nullable, so both may be absent.
        /// </summary>
        public string FinanceFileMappingName { get; set; }


        public IntegrationAppConfigurationDto IntegrationAppConfiguration { get; set; }
        #region Audit Fields

        public DateTimeOffset CreatedDate { get; set; }

        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }

        public DateTimeOffset UpdatedDate { get; set; }

        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }

        #endregion
    }
}
