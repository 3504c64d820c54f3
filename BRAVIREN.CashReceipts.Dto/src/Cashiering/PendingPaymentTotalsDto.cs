/*
 * Holds a total for one tenant, entity, source application and charge account, together with a
 * list of receipt line items; nothing here derives Total from that list.
 */
using System;
using System.Collections.Generic;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class PendingPaymentTotalsDto : IDto
    {
        public Guid TenantId { get; set; }
        public string EntityId { get; set; }
        public int SourceApplicationId { get; set; }
        public string ChargeAccountNumber { get; set; }
        public decimal Total { get; set; }
        public List<ReceiptLineItemDto> ReceiptLineItems { get; set; }
    }
}
