using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// One tax amount applied to a receipt.
    /// </summary>
    public class TaxLineItemDto : BRAVIREN.Shared.Dto.IDto
    {
        /// <summary>
        /// Gets / Sets id of Tax
        /// </summary>
        public Guid TaxId { get; set; }

        /// <summary>
        /// Gets / Sets Tax amount
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// Gets / Sets Tax description
        /// </summary>
        public string Description { get; set; }
    }
}
