/*
 * Links a balance submission to one receipt batch within a tenant by their ids.
 */
using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class BalanceSubmissionReceiptBatchDto : IDto
    {
        public Guid TenantId { get; set; }
        public Guid BalanceSubmissionId { get; set; }
        public Guid ReceiptBatchId { get; set; }
    }
}
