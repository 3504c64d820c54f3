/*
 * Holds success, failure and warning counts beside a list of posted items that starts empty, not
 * null.
 */
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    public class ApplicationPostingResultsDto
    {
        public int SuccessCount { get; set; }
        public int FailedCount { get; set; }
        public int WarningCount { get; set; }

        public List<NotifySourceLineItemResponseDto> PostedItems{ get; set; } = new List<NotifySourceLineItemResponseDto>();

    }
}
