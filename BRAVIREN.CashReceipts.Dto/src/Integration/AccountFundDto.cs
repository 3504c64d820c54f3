/*
 * Carries one account fund's amount due, balance and description, plus flags for whether
 * overpayment and partial payment are allowed.
 */
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    public class AccountFundDto : IDto
    {
        public string Id { get; set; }

        public decimal AmountDue { get; set; }

        public decimal Balance { get; set; }

        public string Description { get; set; }

        public bool OverPaymentAllowed { get; set; }

        public bool PartialPaymentAllowed { get; set; }
    }
}
