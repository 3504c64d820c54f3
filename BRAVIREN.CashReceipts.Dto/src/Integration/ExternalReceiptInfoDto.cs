/*
 * Summarizes a saved receipt for an external caller: its id, tenant, number and total, all copied
 * from a ReceiptDto in the constructor.
 */
using BRAVIREN.CashReceipts.Dto;
using BRAVIREN.CashReceipts.Dto.Cashiering;
using BRAVIREN.Shared.Dto;
using System;
using System.Linq;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    public class ExternalReceiptInfoDto : IDto
    {
        public Guid TenantId { get; set; }
        public Guid Id { get; set; }
        public string ReceiptNumber { get; set; }
        public decimal ReceiptTotal { get; set; }


        public ExternalReceiptInfoDto(ReceiptDto receipt)
        {
            if (receipt == null)
            {
                throw new ArgumentNullException(nameof(receipt));
            }

            // A null master or payment list throws ArgumentException whose message, not parameter
            // name, is the member name, such as "ReceiptMaster".
            if (receipt.ReceiptMaster == null)
            {
                throw new ArgumentException(nameof(receipt.ReceiptMaster));
            }

            if (receipt.PaymentInfos == null)
            {
                throw new ArgumentException(nameof(receipt.PaymentInfos));
            }

            Id = receipt.ReceiptMaster.ReceiptId;
            TenantId = receipt.ReceiptMaster.TenantId;
            ReceiptNumber = receipt.ReceiptMaster.ReceiptNumber;
            // The total sums payment amounts, not line items: payments of 10.00 and 5.50 give
            // 15.50, and an empty list gives 0.
            ReceiptTotal = receipt.PaymentInfos.Sum(p => p.Amount);
        }
    }
}
