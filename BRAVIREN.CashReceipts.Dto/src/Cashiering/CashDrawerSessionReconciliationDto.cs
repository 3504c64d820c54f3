/*
 * Gathers what reconciling a drawer session needs: batch numbers, counted denominations, check and
 * card transactions, and receipt totals grouped by origination and then by application. It also
 * holds cash and check totals split by primary and secondary currency, plus card and rounding
 * totals.
 */
using System.Collections.Generic;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CashDrawerSessionReconciliationDto : IDto
    {
        public List<string> BatchNumbers { get; set; }
        public IList<CurrencyDenominationDto> CurrencyDenominations { get; set; }
        public IList<PaymentTransactionDto> Checks { get; set; }
        public IList<PaymentTransactionDto> PaymentCards { get; set; }
        public List<OriginationReceiptTotalsDto> OriginationReceiptTotals { get; set; }
        public decimal PrimaryCashTotal { get; set; }
        public decimal PrimaryCheckTotal { get; set; }
        public decimal SecondaryCashTotal { get; set; }
        public decimal SecondaryCheckTotal { get; set; }
        public decimal CardTotal { get; set; }
        public decimal RoundingTotal { get; set; }
    }
    /// <summary>
    /// Groups per-application receipt totals under one origination id. The list is not initialized,
    /// so it may be null.
    /// </summary>
    public class OriginationReceiptTotalsDto : IDto
    {
        public int OriginationId { get; set; }
        public List<ApplicationReceiptTotalsDto> ApplicationReceiptTotals { get; set; }
    }
    public class ApplicationReceiptTotalsDto : IDto
    {
        public int ApplicationId { get; set; }
        public decimal Total { get; set; }
    }

}
