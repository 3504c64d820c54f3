/*
 * Wraps a single message string as an IDto.
 */
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class MessageDto : IDto
    {
        public string Message { get; set; }
    }
}
