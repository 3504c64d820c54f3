using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Receipt summary used for notifications.
    /// </summary>
    public class ReceiptNotificationDto : Shared.Dto.IDto
    {
        /// <summary>
        /// Reference id of the receipt
        /// </summary>
        public Guid ReceiptId { get; set; }

        /// <summary>
        /// Receipt number of the receipt
        /// </summary>
        public string ReceiptNumber { get; set; }

        /// <summary>
        /// Batch number of the receipt
        /// </summary>
        public string BatchNumber { get; set; }

        /// <summary>
        /// Receipt Date
        /// </summary>
        public DateTimeOffset ReceiptDate { get; set; }

        /// <summary>
        /// Payer Name if available in the receipt
        /// </summary>
        public string PayerName { get; set; }
    }
}
