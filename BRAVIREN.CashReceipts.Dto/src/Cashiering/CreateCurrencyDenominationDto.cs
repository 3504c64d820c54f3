/*
 * Records how many of one denomination type, in one currency type, were counted for a balance
 * submission currency total.
 */
using System;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateCurrencyDenominationDto : BaseDtoV2
    {
        public Guid Id { get; set; }
        public Guid BalanceSubmissionCurrencyTotalId { get; set; }
        public int Quantity { get; set; }
        public int DenominationTypeId { get; set; }
        public int CurrencyTypeId { get; set; }
    }
}
