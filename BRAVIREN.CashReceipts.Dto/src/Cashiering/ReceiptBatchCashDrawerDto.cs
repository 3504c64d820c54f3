/*
 * Links a receipt batch to a cash drawer and a drawer session within a tenant, carrying both the
 * ids and the related DTOs as separate properties.
 */
using System;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class ReceiptBatchCashDrawerDto : IDto
    {
        public Guid TenantId { get; set; }

        public Guid ReceiptBatchId { get; set; }

        public Guid CashDrawerId { get; set; }
        public Guid CashDrawerSessionId { get; set; }
        public virtual CashDrawerDto CashDrawer { get; set; }
        public virtual CashDrawerSessionDto CashDrawerSession { get; set; }
        public virtual ReceiptBatchDto ReceiptBatch { get; set; }
    }
}
