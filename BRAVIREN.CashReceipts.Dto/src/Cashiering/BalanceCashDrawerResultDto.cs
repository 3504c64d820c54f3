/*
 * Holds per-session cash drawer totals for balancing: batch and receipt counts, the receipt total,
 * and tender totals split by cash, check and credit. It also holds cash and check totals with
 * check counts, split between a primary and a secondary currency. Every setter is private and
 * nothing in the class assigns them, so outside code can fill them only through reflection;
 * otherwise they stay at zero or null.
 */
using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Represents a Balance Submission Preparation Model for a Cash Drawer Session.
    /// </summary>
    public class BalanceCashDrawerResultDto : IDto
    {
        public Guid TenantId { get; private set; }
        public Guid CashDrawerId { get; private set; }
        public Guid CashDrawerSessionId { get; private set; }
        public string CashierName { get; private set; }
        public int BatchCount { get; private set; }
        public int ReceiptCount { get; private set; }
        public decimal ReceiptTotal { get; private set; }
        public decimal CashTenderTotal { get; private set; }
        public decimal CheckTenderTotal { get; private set; }
        public decimal CreditTenderTotal { get; private set; }
        public decimal PrimaryCurrencyCashTenderTotal { get; private set; }
        public decimal PrimaryCurrencyCheckTenderTotal { get; private set; }
        public int PrimaryCurrencyCheckCount { get; private set; }
        public decimal SecondaryCurrencyCashTenderTotal { get; private set; }
        public decimal SecondaryCurrencyCheckTenderTotal { get; private set; }
        public int SecondaryCurrencyCheckCount { get; private set; }
    }
}
