using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Fields here come from the provider response; string limits match what
    /// UpdateSaleTransactionFrom trims to, except ErrorMessage.
    /// </summary>
    public class CreateThirdPartyPaymentTransactionDto : BaseDtoV2
    {

        /// <summary>
        /// Gets / Sets the merchant identifier assigned to the user/device.
        /// </summary>
        [Required(AllowEmptyStrings = true, ErrorMessage = "Required")]
        [MaxLength(ValidationConstants.TransactionMerchantIdMaxLength, ErrorMessage = "TransactionMerchantIdMaxLength")]
        public string MerchantId { get; set; }

        /// <summary>
        /// Gets / Sets the error code returned by CardPointe.
        /// </summary>
        [MaxLength(ValidationConstants.TransactionErrorCodeMaxLength, ErrorMessage = "TransactionErrorCodeMaxLength")]
        public string ErrorCode { get; set; }

        /// <summary>
        /// Gets / Sets the error message.
        /// </summary>
        [MaxLength(ValidationConstants.TransactionErrorMessageMaxLength, ErrorMessage = "TransactionErrorMessageMaxLength")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets / Sets the card type.
        /// </summary>
        [MaxLength(ValidationConstants.TransactionCardTypeMaxLength, ErrorMessage = "TransactionCardTypeMaxLength")]
        public string CardType { get; set; }

        /// <summary>
        /// Gets / Sets the CCR transaction id.
        /// </summary>
        [MaxLength(ValidationConstants.CCRTransactionIdMaxLength, ErrorMessage = "CCRTransactionIdMaxLength")]
        public string CcrTransactionId { get; set; }

        /// <summary>
        /// Gets / Sets the masked card number.
        /// </summary>
        [MaxLength(ValidationConstants.TransactionMaskedCardNumberMaxLength, ErrorMessage = "TransactionMaskedCardNumberMaxLength")]
        public string MaskedCardNumber { get; set; }

        /// <summary>
        /// Gets / Sets the associated status type id foreign key.
        /// </summary>        
        public int ThirdPartyPaymentStatusTypeId { get; set; }

        /// <summary>
        /// Gets / Sets the receipt header foreign key.
        /// </summary>
        public Guid? ReceiptId { get; set; }

        /// <summary>
        /// Gets / Sets the batch header foreign key.
        /// </summary>
        public Guid? ReceiptBatchId { get; set; }

        /// <summary>
        /// Gets / Sets the reference/trans id.
        /// </summary>
        [MaxLength(ValidationConstants.TransactionReferenceNumberMaxLength, ErrorMessage = "TransactionReferenceNumberMaxLength")]
        public string ReferenceNumber { get; set; }

        /// <summary>
        /// Gets or sets the authorization code.  Null if not auth'd.
        /// </summary>
        [MaxLength(ValidationConstants.TransactionAuthorizationCodeMaxLength, ErrorMessage = "TransactionAuthorizationCodeMaxLength")]
        public string AuthorizationCode { get; set; }

        /// <summary>
        /// Gets or sets the JSON for the TPP response.
        /// </summary>
        public string TppResponse { get; set; }

        /// <summary>
        /// Gets / Sets the service type associated with this transaction - In Person vs. Manual Entry.
        /// </summary>
        [MaxLength(ValidationConstants.TransactionServiceTypeMaxLength, ErrorMessage = "TransactionServiceTypeMaxLength")]
        public string ServiceType { get; set; }

        /// <summary>
        /// Gets / Sets the total amount of the  transaction.  Does not include fees.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        [Range(0, Double.MaxValue, ErrorMessage = "AmountGreaterThanZero")]   
        public decimal Amount { get; set; }

        /// <summary>
        /// Gets / Sets the associated payment type code id foreign key.
        /// </summary>
        public Guid? PaymentTypeCodeId { get; set; }

        /// <summary>
        /// Gets / Sets the payment transaction id foreign key.
        /// </summary>
        public Guid? PaymentTransactionId { get; set; }

        /// <summary>
        /// Gets the TPP third party pay fee amount.
        /// </summary>
        /// <returns>The TPP fee amount of 0 (Zero).</returns>
        public decimal TransactionFeeTotal()
        {
            // A null fee list totals zero instead of throwing.
            if (TransactionFee == null) return decimal.Zero;

            // Sums every fee regardless of type; an empty list also gives zero.
            return TransactionFee.Sum(tf => tf.Amount);
        }

        /// <summary>
        /// Gets / Sets the transaction fees.
        /// </summary>
        public List<TransactionFeeDto> TransactionFee { get; set; } = new List<TransactionFeeDto>();
    }
}
