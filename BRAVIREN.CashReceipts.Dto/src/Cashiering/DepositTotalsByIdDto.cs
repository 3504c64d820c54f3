using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Details the batch count, receipt count, and total of all balanced batches per deposit id.
    /// </summary>
    public class DepositTotalsByIdDto : IDto
    {
        /// <summary>
        /// TenantId here is non-nullable, unlike the other totals types.
        /// </summary>
        public Guid TenantId { get; set; }
        public Guid DepositId { get; set; }
        public int BatchCount { get; set; }
        public int ReceiptCount { get; set; }
        public decimal PostingTotal { get; set; }
    }
}
