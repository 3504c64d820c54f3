/*
 * Adds the batch, interface batch number, cashier and payment types to a receipt notification,
 * together with its line items.
 */
using System;
using System.Collections.Generic;
using BRAVIREN.CashReceipts.Dto.Cashiering;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    public class NotifySourceV2Dto : ReceiptNotificationDto
    {
        public Guid ReceiptBatchId { get; set; }

        public string InterfaceBatchNumber { get; set; }

        /// <summary>
        /// The list is not initialised, so it stays null until it is assigned.
        /// </summary>
        public List<NotifySourceLineItemV2Dto> ReceiptLineItems { get; set; }

        public List<PaymentEnumType> PaymentTypes { get; set; }

        public string CashierName { get; set; }
    }
}
