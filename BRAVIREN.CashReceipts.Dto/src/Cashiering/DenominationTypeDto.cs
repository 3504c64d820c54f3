/*
 * Describes one denomination of a currency: its name, value, currency type id, and whether it is a
 * coin.
 */
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class DenominationTypeDto : IDto
    {
        public int Id { get; set; }
        public string TypeName { get; set; }
        public int CurrencyTypeId { get; set; }
        public decimal Value { get; set; }
        public bool IsCoin { get; set; }
    }
}
