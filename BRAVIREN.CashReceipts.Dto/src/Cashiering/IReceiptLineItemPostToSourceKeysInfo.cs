using System;
using BRAVIREN.CashReceipts.Dto.Cashiering;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Interface for identifying a receipt line item record for updating.
    /// </summary>
    public interface IReceiptLineItemPostToSourceKeysInfo
    {
        /// <summary>
        /// Identifier if required for posting to the source system.
        /// </summary>
        Guid ReceiptBatchId { get; set; }

        /// <summary>
        /// Identifier of the receipt
        /// </summary>
        Guid ReceiptId { get; set; }

        /// <summary>
        /// Identifier of the receipt line item
        /// </summary>
        int LineItemNumber { get; set; }

        /// <summary>
        /// True to indicate posted to the source system, false to indicate not.
        /// </summary>
        bool PostedToSourceSystem { get; set; }
    }
}
