using System;

namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// One row of receipt export data; ReceiptDate keeps its offset, so exported times carry the
    /// original time zone.
    /// </summary>
    public class BaseExportDataDto : Shared.Dto.IDto
    {
        /// <summary>
        /// ReceiptNumber
        /// </summary>
        public string ReceiptNumber { get; set; }

        /// <summary>
        /// BatchNumber
        /// </summary>
        public string BatchNumber { get; set; }

        /// <summary>
        /// ReceiptDate
        /// </summary>
        public DateTimeOffset ReceiptDate { get; set; }

        /// <summary>
        /// Amount
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; set; }
    }
}
