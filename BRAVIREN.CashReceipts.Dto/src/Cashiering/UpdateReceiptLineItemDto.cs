/*
 * Extends the create line item DTO with the record id and update time.
 */
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateReceiptLineItemDto : CreateReceiptLineItemDto
    {
        public Guid Id { get; set; }
        public DateTimeOffset UpdatedDate { get; set; }
    }
}
