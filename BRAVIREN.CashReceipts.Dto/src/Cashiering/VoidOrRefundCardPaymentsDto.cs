/*
 * Describes a batch of card payments to void or refund. Each entry holds one payment's processor
 * transaction id, card mask, reference and amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class VoidOrRefundCardPaymentDto : IPaymentInfo
    {
        public Guid TenantId { get; set; }

        public string CcrTransactionId { get; set; }

        public Guid PaymentTypeCodeId { get; set; }

        public string ReferenceNumber { get; set; }

        public string MaskedCardNumber { get; set; }

        public decimal Amount { get; set; }
    }

    public class VoidOrRefundCardPaymentsDto
    {
        public Guid TenantId { get; set; }

        public Guid BatchId { get; set; }

        /// <summary>
        /// Starts as an empty list, so GetCcrTransactionIds returns an empty array for an untouched
        /// batch. Ids come out in list order, with duplicates and nulls kept.
        /// </summary>
        public List<VoidOrRefundCardPaymentDto> VoidOrRefundCardPayments { get; set; } = new List<VoidOrRefundCardPaymentDto>();
        
        public string[] GetCcrTransactionIds()
        {
            return VoidOrRefundCardPayments.Select(x => x.CcrTransactionId).ToArray();
        }
    }

}
