/*
 * Counterpart of the create receipt DTO for existing receipts: master, lines, payments and
 * third-party transactions, with the same non-empty rules on lines and payments.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class ReceiptDto : IDto
    {
        public ReceiptMasterDto ReceiptMaster { get; set; }
        [MinLength(1, ErrorMessage = "ReceiptLineItemsRequired")]
        public List<ReceiptLineItemDto> LineItems { get; set; }
        [MinLength(1, ErrorMessage = "ReceiptPaymentInfosRequired")]
        public List<PaymentTransactionDto> PaymentInfos { get; set; }
        public List<ThirdPartyPaymentTransactionDto> ThirdPartyPaymentTransactions { get; set; }

        /// <summary>
        /// A null third-party list yields zero rather than throwing.
        /// </summary>
        public decimal TransactionFeeTotal() => ThirdPartyPaymentTransactions?
            .Sum(tppt => tppt.TransactionFeeTotal()) ?? decimal.Zero;
    }
}
