/*
 * Carries the currency exchange details for one payment transaction: a total amount and a rate,
 * each of which must be at least 0.01.
 */
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreatePaymentTransactionExchangeInfoDto : IDto
    {
        public Guid TenantId { get; set; }

        public Guid PaymentTransactionId { get; set; }
        
        [Required(ErrorMessage = "PaymentTransactionExchangeInfoAmountRequired")]
        [Range((double)0.01M, (double)decimal.MaxValue, ErrorMessage = "PaymentTransactionExchangeInfoAmountRange")]
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// For example, a rate of 0.005 fails with the range message, while 1.25 passes.
        /// </summary>
        [Required(ErrorMessage = "PaymentTransactionExchangeInfoRateRequired")]
        [Range((double)0.01M, (double)decimal.MaxValue, ErrorMessage = "PaymentTransactionExchangeInfoRateRange")]
        public decimal ExchangeRate { get; set; }

    }
}
