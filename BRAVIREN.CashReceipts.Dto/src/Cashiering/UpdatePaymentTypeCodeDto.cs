/*
 * Extends the create payment type code DTO with the record id and update time.
 */
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdatePaymentTypeCodeDto : CreatePaymentTypeCodeDto
    {
        public Guid Id { get; set; }

        public DateTimeOffset UpdatedDate { get; set; }
    }
}
