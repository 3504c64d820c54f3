/*
 * Summarizes deposit preparation: submission, batch and receipt counts, primary and secondary
 * balances split into cash and check, and a credit total.
 */
using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class DepositPrepTotalsDto : IDto
    {
        public Guid? TenantId { get; set; }
        public int SubmissionCount { get; set; }
        public int BatchCount { get; set; }
        public int ReceiptCount { get; set; }
        /// <summary>
        /// Each side has an overall, a cash and a check amount. Nothing here checks that cash plus
        /// check equals the overall amount.
        /// </summary>
        public decimal PrimaryBalanceAmount { get; set; }
        public decimal PrimaryCashBalanceAmount { get; set; }
        public decimal PrimaryCheckBalanceAmount { get; set; }
        public decimal SecondaryBalanceAmount { get; set; }
        public decimal SecondaryCashBalanceAmount { get; set; }
        public decimal SecondaryCheckBalanceAmount { get; set; }
        public decimal CreditTotal { get; set; }
    }
}
