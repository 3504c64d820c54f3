/*
 * Wraps a list of origination receipt totals. The list is null unless it is assigned.
 */
using BRAVIREN.Shared.Dto;
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class DepositReconciliationDto : IDto
    {
        public List<OriginationReceiptTotalsDto> OriginationReceiptTotals { get; set; }
    }
}
