/*
 * Bundles one line item with the receipt-level values it is posted with: date, payer, receipt
 * number and interface batch number.
 */
using System;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class PostReceiptLineItemDto : IDto
    {
        public DateTime ReceiptDate { get; set; }
        public string PayerName { get; set; }
        public ReceiptLineItemDtoForPosting LineItem { get; set; }
        public string ReceiptNumber { get; set; }
        public string InterfaceBatchNumber { get; set; }
    }
}
