/*
 * Carries one receipt line item for notifying a source system. The item is identified by batch,
 * receipt and line number, with its amount, quantity, optional tax and charge type. The last three
 * properties hold the source key and posting state.
 */
using System;
using BRAVIREN.Shared.Dto;
using BRAVIREN.CashReceipts.Dto.Cashiering;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    public class NotifySourceLineItemV2Dto : IDto, IReceiptLineItemPostToSourceKeysInfo
    {
        public Guid Id { get; set; }

        public Guid ReceiptBatchId { get; set; }

        public Guid ReceiptId { get; set; }

        public int LineItemNumber { get; set; }

        public int SourceApplicationId { get; set; }

        public string ChargeAccountNumber { get; set; }

        public decimal Amount { get; set; }

        public int Quantity { get; set; }

        public decimal? Tax { get; set; }

        public ChargeEnumType ChargeType { get; set; }

        // From interface
        public string SourceSystemKey { get; set; }
        /// <summary>
        /// The flag and comment are stored as given; nothing here sets them.
        /// </summary>
        public bool PostedToSourceSystem { get; set; }
        public string Comment { get; set; }
    }
}
