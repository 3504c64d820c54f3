/*
 * Extends the external batch default update model with the creation time and the names of the
 * users who created and last changed the record.
 */
using BRAVIREN.CashReceipts.Resources;
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Read model for external batch defaults, with audit fields.
    /// </summary>
    public class ExternalBatchDefaultDto : UpdateExternalBatchDefaultDto
    {
        /// <summary>
        /// Has no validation attribute; only the two name fields are length checked.
        /// </summary>
        public DateTimeOffset CreatedDate { get; set; }

        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }

        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }
    }
}
