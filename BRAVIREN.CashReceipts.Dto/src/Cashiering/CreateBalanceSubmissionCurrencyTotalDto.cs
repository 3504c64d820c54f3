/*
 * Carries one currency's balance figures for a submission, marked primary or not, with its counted
 * denominations. The amounts start at zero and the denomination collection starts as an empty list
 * rather than null.
 */
using System;
using System.Collections.Generic;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateBalanceSubmissionCurrencyTotalDto : BaseDtoV2
    {
        public Guid BalanceSubmissionId { get; set; }
        public decimal BalanceAmount { get; set; } = 0;
        public decimal CashBalanceAmount { get; set; } = 0;
        public decimal CheckBalanceAmount { get; set; } = 0;
        public bool IsBalanced { get; set; }
        public bool IsPrimary { get; set; }
        public int CurrencyTypeId { get; set; }
        public ICollection<CurrencyDenominationDto> CurrencyDenomination { get; set; } = new List<CurrencyDenominationDto>();
    }
}
