/*
 * Holds a new payment transaction placed in a receipt batch and a receipt. It carries its payment
 * type code, amount, an optional account code version, optional exchange details and any
 * third-party transactions. UpdatePaymentTransactionDto and PaymentTransactionDto build on it.
 */
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreatePaymentTransactionDto : BaseDtoV2
    {
        public Guid ReceiptBatchId { get; set; }

        public Guid ReceiptId { get; set; }

        public Guid PaymentTypeCodeId { get; set; }

        /// <summary>
        /// The Range check rejects anything below 0.01, so 0 and negative amounts fail while 0.01
        /// passes.
        /// </summary>
        [Required(ErrorMessage = "PaymentTransactionAmountRequired")]
        [Range((double)0.01M, (double)decimal.MaxValue, ErrorMessage = "PaymentTransactionAmountRange")]
        public decimal Amount { get; set; }

        [MaxLength(ValidationConstants.PaymentTransactionDescriptionMaxLength, ErrorMessage = "PaymentTransactionDescriptionMaxLength")]
        public string Description { get; set; }
        
        public Guid? AccountCodeVersionId { get; set; }

        public CreatePaymentTransactionExchangeInfoDto ExchangeInfo { get; set; }

        public List<ThirdPartyPaymentTransactionDto> ThirdPartyPaymentTransaction { get; set; } = new List<ThirdPartyPaymentTransactionDto>();
    }
}
