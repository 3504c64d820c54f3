/*
 * Records one committed audit entry for a tenant: who committed it and when, the receipt batch and
 * optional receipt master it concerns, its activity type id, and a snapshot string.
 */
using System;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class AuditDto : IDto
    {
        public Guid Id { get; set; }
        public Guid TenantId { get; set; }
        public string CommittedByUserName { get; set; }
        public DateTimeOffset CommittedDate { get; set; }
        public string ContextualInfo { get; set; }
        public Guid ReceiptBatchId { get; set; }
        public Guid? ReceiptMasterId { get; set; }
        public int AuditActivityTypeId { get; set; }
        public string Snapshot { get; set; }
    }
}
