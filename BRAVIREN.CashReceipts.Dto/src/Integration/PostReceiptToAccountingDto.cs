using System;
using BRAVIREN.Shared.Dto;
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    /// <summary>
    /// Object to post receipt.
    /// </summary>
    public class PostReceiptToAccountingDto : IDto
    {
        /// <summary>
        /// Line items.
        /// </summary>
        public List<PostLineItemToAccountDto> LineItems { get; set; }

        /// <summary>
        /// Receipt creation date.
        /// </summary>
        public DateTimeOffset ReceiptDate { get; set; }

        /// <summary>
        /// Receipt number.
        /// </summary>
        public string ReceiptNumber { get; set; }

        /// <summary>
        /// Batch number.
        /// </summary>
        public string BatchNumber { get; set; }

        /// <summary>
        /// Payments.
        /// </summary>
        public List<PostPaymentToAccountDto> Payments { get; set; }

        /// <summary>
        /// Rounding amount.
        /// </summary>
        public decimal RoundingAmount { get; set; }
    }
}
