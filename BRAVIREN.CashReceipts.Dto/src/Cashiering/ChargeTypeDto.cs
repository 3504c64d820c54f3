/*
 * Pairs a charge type id with its name.
 */
namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    using BRAVIREN.Shared.Dto;

    public class ChargeTypeDto : IDto
    {
        public int ChargeTypeId { get; set; }

        public string ChargeTypeName { get; set; }
    }
}
