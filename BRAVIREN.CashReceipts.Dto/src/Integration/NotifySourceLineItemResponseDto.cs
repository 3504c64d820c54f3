/*
 * Reports, for one receipt line item by Id, whether it was posted to its source system.
 */
using BRAVIREN.Shared.Dto;
using BRAVIREN.CashReceipts.Dto.Cashiering;
using System;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    public class NotifySourceLineItemResponseDto : IDto, IReceiptLineItemPostToSourceInfo
    {
        public Guid Id { get; set; }

        public bool PostedToSourceSystem { get; set; }
    }
}
