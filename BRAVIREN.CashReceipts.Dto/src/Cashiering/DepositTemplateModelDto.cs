/*
 * Groups a deposit with its currency denominations and check payment transactions. Both
 * collections start empty, while Deposit is null until it is set.
 */
using BRAVIREN.Shared.Dto;
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class DepositTemplateModelDto : IDto
    {

        public DepositDto Deposit { get; set; }

        public ICollection<CurrencyDenominationDto> CurrencyDenominations { get; set; } = new List<CurrencyDenominationDto>();

        public ICollection<PaymentTransactionDto> Checks { get; set; } = new List<PaymentTransactionDto>();
    }
}
