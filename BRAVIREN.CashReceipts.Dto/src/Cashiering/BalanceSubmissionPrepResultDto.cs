/*
 * Flattens a balance submission and its session into one read-only row: status, out-of-balance
 * reason, security bag and manager comment, creation and update stamps, balance amounts per
 * currency, tender totals and check counts, receipt figures, drawer and site names, and a rounding
 * total. Every setter is private and nothing in the class assigns them, so values can come only
 * through reflection. Otherwise they remain zero, null or default dates.
 */
using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Represents a Balance Submission Preparation Model for a Cash Drawer Session.
    /// </summary>
    public class BalanceSubmissionPrepResultDto : IDto
    {
        public Guid TenantId { get; private set; }
        public Guid Id { get; private set; }
        public Guid? CashDrawerSessionId { get; private set; }
        public string Oobreason { get; private set; }
        public string SecurityBag { get; private set; }
        public int BalanceSubmissionStatusType { get; private set; }
        public string ManagerComment { get; private set; }
        public DateTimeOffset CreatedDate { get;  private set; }
        public string CreatedByUserName { get; private set; }
        public DateTimeOffset UpdatedDate { get; private set; }
        public string UpdatedByUserName { get; private set; }
        /// <summary>
        /// IsBalanced is an int here rather than a bool as on the currency totals, so callers
        /// compare it as a number instead of testing it as a flag.
        /// </summary>
        public int IsBalanced { get; private set; }
        public decimal PrimaryCurrencyBalanceAmount { get; private set; }
        public decimal PrimaryCurrencyCashBalanceAmount { get; private set; }
        public decimal PrimaryCurrencyCheckBalanceAmount { get; private set; }
        /// <summary>
        /// Secondary balance amounts are nullable while primary ones are not, so a row can carry no
        /// secondary currency figures, and readers need a null check before using them.
        /// </summary>
        public decimal? SecondaryCurrencyBalanceAmount { get; private set; }
        public decimal? SecondaryCurrencyCashBalanceAmount { get; private set; }
        public decimal? SecondaryCurrencyCheckBalanceAmount { get;  private set; }
        public int BatchCount { get; private set; }
        public decimal CashTenderTotal { get; private set; }
        public decimal CheckTenderTotal { get; private set; }
        public decimal CreditTenderTotal { get; private set; }
        public decimal PrimaryCurrencyTenderTotal { get; private set; }
        public decimal PrimaryCurrencyCashTenderTotal { get; private set; }
        public decimal PrimaryCurrencyCheckTenderTotal { get; private set; }
        public int PrimaryCurrencyCheckCount { get; private set; }
        public decimal SecondaryCurrencyTenderTotal { get; private set; }
        public decimal SecondaryCurrencyCashTenderTotal { get; private set; }
        public decimal SecondaryCurrencyCheckTenderTotal { get; private set; }
        public int SecondaryCurrencyCheckCount { get; private set; }
        public int ReceiptCount { get; private set; }
        public decimal ReceiptTotal { get; private set; }
        public string CashDrawerName { get; private set; }
        public string SiteLocationName { get; private set; }
        /// <summary>
        /// RoundingTotal has no counterpart among the totals of BalanceSubmissionDto or
        /// BalanceCashDrawerResultDto.
        /// </summary>
        public decimal RoundingTotal { get; private set; }
    }
}
