/*
 * Builds on the create model for exchange info rather than on an update model, so it declares its
 * own Id and UpdatedDate next to the audit fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Stored exchange info, with its identity and audit fields.
    /// </summary>
    public class PaymentTransactionExchangeInfoDto : CreatePaymentTransactionExchangeInfoDto
    {
        /// <summary>
        /// Identifies the stored record; it holds Guid.Empty until it is set.
        /// </summary>
        public Guid Id { get; set; }
        public DateTimeOffset CreatedDate { get; set; }
        public DateTimeOffset UpdatedDate { get; set; }

        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }

        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }
    }
}
