/*
 * Carries a token as an identifier paired with its value.
 */
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class TokenDto : IDto
    {
        public string Id { get; set; }
        public string Value { get; set; }
    }
}
