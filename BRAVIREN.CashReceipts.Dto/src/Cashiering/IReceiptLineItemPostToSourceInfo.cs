using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Interface for identifying a receipt line item record for updating.
    /// </summary>
    public interface IReceiptLineItemPostToSourceInfo
    {
        /// <summary>
        /// Identifier of receipt line item
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        /// True to indicate posted to the source system, false to indicate not.
        /// </summary>
        bool PostedToSourceSystem { get; set; }
    }
}
