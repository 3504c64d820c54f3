/*
 * Bundles an integration application account with its charge.
 */
using BRAVIREN.CashReceipts.Dto.Cashiering;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    public class IntAppAccountWithChargeDto : IDto
    {
        public IntegrationAppAccountDto Account { get; set; }
        public ChargeMasterDto Charge { get; set; }
    }
}
