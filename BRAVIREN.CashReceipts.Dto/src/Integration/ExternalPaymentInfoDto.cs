/*
 * Describes one external payment on a receipt, validated by data-annotation attributes whose error
 * messages are resource key names produced by nameof.
 */
using BRAVIREN.CashReceipts.Dto;
using BRAVIREN.Shared.Dto;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    /// <summary>
    /// Required on the non-nullable Amount never fails, so an omitted amount arrives as 0 and only
    /// Range rejects it.
    /// </summary>
    public class ExternalPaymentInfoDto : IDto
    {
        /// <summary>
        /// The amount must be at least 0.01; ReferenceNumber is capped at 36 characters and
        /// AuthorizationCode at 30.
        /// </summary>
        [Required(ErrorMessage = nameof(ValidationResources.PaymentTransactionAmountRequired))]
        [Range(0.01, (double)decimal.MaxValue, ErrorMessage = nameof(ValidationResources.PaymentTransactionAmountRange))]
        public decimal Amount { get; set; }

        /// <summary>
        /// No Required attribute here, so a null or empty reference number passes; the same holds
        /// for AuthorizationCode and Description.
        /// </summary>
        [MaxLength(ValidationConstants.TransactionReferenceNumberMaxLength, ErrorMessage = nameof(ValidationResources.TransactionReferenceNumberMaxLength))]
        public string ReferenceNumber { get; set; }

        [MaxLength(ValidationConstants.TransactionAuthorizationCodeMaxLength, ErrorMessage = nameof(ValidationResources.TransactionAuthorizationCodeMaxLength))]
        public string AuthorizationCode { get; set; }

        [MaxLength(ValidationConstants.PaymentTransactionDescriptionMaxLength, ErrorMessage = nameof(ValidationResources.PaymentTransactionDescriptionMaxLength))]
        public string Description { get; set; }
    }
}
