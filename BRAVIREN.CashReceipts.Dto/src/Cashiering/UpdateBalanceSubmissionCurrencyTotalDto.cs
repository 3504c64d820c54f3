/*
 * Extends the create payload so the same fields round-trip on update, with Id selecting the stored
 * row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Adds identity and audit stamps to a stored currency total.
    /// </summary>
    public class UpdateBalanceSubmissionCurrencyTotalDto : CreateBalanceSubmissionCurrencyTotalDto
    {
        public Guid Id { get; set; }
        /// <summary>
        /// Non-nullable, so a record that was never updated still holds a value,
        /// DateTimeOffset.MinValue if nothing set it.
        /// </summary>
        public DateTimeOffset UpdatedDate { get; set; }
        public DateTimeOffset CreatedDate { get; set; }
        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }
        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }
    }
}
