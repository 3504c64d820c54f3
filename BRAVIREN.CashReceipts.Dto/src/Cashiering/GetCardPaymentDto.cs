using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Card payment details handed over through IPaymentInfo.
    /// </summary>
    public class GetCardPaymentDto : IPaymentInfo
    {
        /// <summary>
        /// The id of the card provider transaction associated to this card payment.
        /// A value is only populated the first time a card transaction is fetch for a receipt/payment.
        /// </summary>
        public string CcrTransactionId { get; set; }

        /// <summary>
        ///  The reference number is used to identify the transactionId from the card provider that was applied to this payment.
        ///  </summary>
        public string ReferenceNumber { get; set; }

        /// <summary>
        /// The payment type code associated with to payment transaction.
        /// </summary>
        public Guid PaymentTypeCodeId { get; set; }

        /// <summary>
        /// The amount of the card payment
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// The masked card number for the purchase.
        /// </summary>
        public string MaskedCardNumber { get; set; }
        
    }
}
