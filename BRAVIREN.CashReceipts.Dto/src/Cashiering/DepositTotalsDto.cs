/*
 * Reports deposit totals in three outcome groups: posted, partial and errored. Each group has a
 * submission count and total, a batch count, and a receipt count and total.
 */
using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class DepositTotalsDto : IDto
    {
        public Guid? TenantId { get; set; }
        /// <summary>
        /// Every group follows the same five-member pattern, so adding a group needs all five
        /// members.
        /// </summary>
        public int PostedSubmissionCount { get; set; }
        public decimal PostedSubmissionTotal { get; set; }
        public int PostedBatchCount { get; set; }
        public int PostedReceiptCount { get; set; }
        public decimal PostedReceiptTotal { get; set; }
        public int PartialSubmissionCount { get; set; }
        public decimal PartialSubmissionTotal { get; set; }
        public int PartialBatchCount { get; set; }
        public int PartialReceiptCount { get; set; }
        public decimal PartialReceiptTotal { get; set; }
        public int ErroredSubmissionCount { get; set; }
        public decimal ErroredSubmissionTotal { get; set; }
        public int ErroredBatchCount { get; set; }
        public int ErroredReceiptCount { get; set; }
        public decimal ErroredReceiptTotal { get; set; }
    }
}
