/*
 * Holds a receipt draft for a tenant with creator, payer and line items; the line-item collection
 * starts as an empty list, so it is non-null unless replaced.
 */
using System;
using System.Collections.Generic;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class ReceiptDraftDto : IDto
    {
        public virtual ICollection<ReceiptDraftLineItemDto> ReceiptDraftLineItem { get; set; } = new List<ReceiptDraftLineItemDto>();

        public Guid Id { get; set; }
        public Guid TenantId { get; set; }
        public DateTimeOffset CreatedDate { get; set; }
        public string CreatedByUserName { get; set; }
        public string PayerName { get; set; }
    }
}
