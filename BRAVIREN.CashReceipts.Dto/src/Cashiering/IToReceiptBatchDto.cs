using System.Linq;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Create a receipt batch from definition DTO
    /// </summary>
    public interface IToReceiptBatchDto
    {
        /// <summary>
        /// True if requires cash drawer, false otherwise.
        /// </summary>
        bool RequiresCashDrawer { get; }

        /// <summary>
        /// Allows each defined receipt batch definition to create the batch.
        /// </summary>
        /// <returns>A new batch</returns>
        UpdateReceiptBatchDto ToReceiptBatchDto();
    }
}
