/*
 * Adds UpdatedDate and a PaymentTransactionId to the create fields. PaymentTransactionDto extends
 * this class.
 */
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdatePaymentTransactionDto : CreatePaymentTransactionDto
    {
        public DateTimeOffset UpdatedDate { get; set; }
        public Guid PaymentTransactionId { get; set; }
    }
}
