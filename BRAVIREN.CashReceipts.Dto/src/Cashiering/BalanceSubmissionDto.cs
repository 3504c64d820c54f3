/*
 * Represents a balance submission as read back, adding the drawer and site names, session totals
 * split by tender and by primary or secondary currency, the linked session, and a computed
 * IsBalanced. Every total has a private setter that nothing in the class assigns.
 */
using System.Linq;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class BalanceSubmissionDto : UpdateBalanceSubmissionDto
    {
        public string CashDrawerName { get; private set; }
        public string SiteLocationName { get; private set; }
        public int BatchCount { get; private set; }
        public int ReceiptCount { get; private set; }
        public decimal ReceiptTotal { get; private set; }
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

        public CashDrawerSessionDto CashDrawerSession { get; set; }
        /// <summary>
        /// True only when the inherited currency-total collection exists and every entry reports
        /// balanced. A null collection yields false, but an empty one yields true because All holds
        /// when there are no items. Example: primary balanced and secondary not gives false.
        /// </summary>
        public bool IsBalanced
        {
            get
            {
                var currencies = this.BalanceSubmissionCurrencyTotal;
                if (currencies == null)
                {
                    return false;
                }
                return currencies.All(x => x.IsBalanced);
            }
        }
    }
}
