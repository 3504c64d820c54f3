/*
 * Returns a stored deposit template to callers by adding the creation time and the creator and
 * updater names to the editable fields inherited from UpdateDepositTemplateDto.
 */
using Newtonsoft.Json;
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Read model for a deposit template, with audit user names.
    /// </summary>
    public class DepositTemplateDto : UpdateDepositTemplateDto
    {
        public DateTimeOffset CreatedDate { get; set; }

        /// <summary>
        /// Unlike the create DTOs, no ErrorMessage key is set, so a failed length check reports the
        /// default message.
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }

        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }

        public DepositTemplateDto() { }
    }
}
