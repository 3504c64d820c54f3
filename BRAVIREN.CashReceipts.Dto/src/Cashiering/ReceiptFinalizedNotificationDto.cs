/*
 * Extends the receipt notification with the finalized receipt's line items in their posting form.
 */
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class ReceiptFinalizedNotificationDto : ReceiptNotificationDto
    {
        public List<ReceiptLineItemDtoForPosting> ReceiptLineItems { get; set; }
    }
}
