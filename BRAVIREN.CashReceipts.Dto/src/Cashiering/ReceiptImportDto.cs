/*
 * Turns imported payment rows into receipt-creation DTOs. Each row maps to one payment transaction
 * and one line item, or on its own to a full single-line receipt; the extension method instead
 * folds a list of rows into one receipt whose total is the sum of row amounts and whose header
 * fields come from the first row. Rows default to lockbox origination and to already posted at the
 * source. Tenant and batch ids are passed in by the caller, not read from the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class ReceiptImportDto : IReceiptImportDto
    {
        /// <summary>
        /// These defaults hold unless the caller sets another origination or posted flag on the
        /// row.
        /// </summary>
        public ReceiptOriginationEnumType OriginationType { get; set; } = ReceiptOriginationEnumType.Lockbox;
        public bool PostedToSource { get; set; } = true;
        public string AccountNumber { get; set; }
        public decimal Amount { get; set; }
        public int ApplicationId { get; set; }
        public string Comment { get; set; }
        public string Description { get; set; }
        public Guid IntegrationApplicationId { get; set; }
        public string PayerName { get; set; }
        public Guid PaymentTypeCodeId { get; set; }
        public string PaymentType { get; set; }
        public DateTimeOffset ReceiptDateTime { get; set; }
        public string ReceiptNumber { get; set; }
        public string ReferenceNumber { get; set; }

        /// <summary>
        /// The payment takes Amount and uses ReferenceNumber as its description; its type comes
        /// from PaymentTypeCodeId, not the PaymentType text.
        /// </summary>
        public CreatePaymentTransactionDto ToPaymentTransaction(Guid tenantId, Guid batchId)
        {
            return new CreatePaymentTransactionDto
            {
                Amount = Amount,
                Description = ReferenceNumber,
                PaymentTypeCodeId = PaymentTypeCodeId,
                ReceiptBatchId = batchId,
                TenantId = tenantId,
            };
        }

        /// <summary>
        /// Builds a one-line, one-payment receipt whose total equals Amount with status id 0;
        /// Comment goes only onto the line item here, while the list version also puts the first
        /// row's Comment on the master.
        /// </summary>
        public CreateReceiptDto ToReceiptDto(Guid tenantId, Guid batchId)
        {
            return new CreateReceiptDto
            {
                ReceiptMaster = new CreateReceiptMasterDto
                {
                    IntegrationApplicationId = IntegrationApplicationId,
                    ReceiptBatchId = batchId,
                    ReceiptDate = ReceiptDateTime,
                    ReceiptOriginationTypeId = (short)OriginationType,
                    ReceiptStatusTypeId = 0,
                    TenantId = tenantId,
                    Total = Amount,
                    PayerName = PayerName
                },
                LineItems = new List<CreateReceiptLineItemDto>
                {
                    ToReceiptLineItem(tenantId, batchId),
                },
                PaymentInfos = new List<CreatePaymentTransactionDto>
                {
                    ToPaymentTransaction(tenantId, batchId),
                },
            };
        }

        /// <summary>
        /// Quantity is 1 and both unit price and paid amount equal Amount, so a 25.00 row becomes
        /// one unit at 25.00, fully paid; the source system key is always empty.
        /// </summary>
        public CreateReceiptLineItemDto ToReceiptLineItem(Guid tenantId, Guid batchId, int lineItemNumber = 1)
        {
            return new CreateReceiptLineItemDto
            {
                ChargeAccountNumber = AccountNumber,
                ChargeUnitPriceAmount = Amount,
                Comment = Comment,
                LineItemNumber = lineItemNumber,
                PaidAmount = Amount,
                PostedToSourceSystem = PostedToSource,
                Quantity = 1,
                ReceiptBatchId = batchId,
                ReceiptDescription = Description,
                SourceSystemKey = string.Empty,
                SourceApplicationId = ApplicationId,
                TenantId = tenantId,
            };
        }
    }

    public static class ReceiptImportDtoExtensions
    {
        public static CreateReceiptDto ToReceiptDto(
            this IEnumerable<ReceiptImportDto> importLineItems,
            Guid tenantId,
            Guid batchId)
        {
            // Materialises the input once so the sum, First and both projections read the same
            // rows; null input throws ArgumentNullException and an empty list throws
            // ArgumentException.
            var importDtos = importLineItems?.ToList() ?? throw new ArgumentNullException(nameof(importLineItems));
            if (!importDtos.Any())
            {
                throw new ArgumentException("must have at least one import");
            }

            // Example: rows of 10.00 and 15.50 give a master total of 25.50, two line items
            // numbered 1 and 2, and two payments.
            var receiptAmountTotal = importDtos.Sum(x => x.Amount);
            // Application, payer, date, origination and comment on the master come from the first
            // row only; differing values in later rows do not reach the master.
            var baseDto = importDtos.First();
            return new CreateReceiptDto
            {
                ReceiptMaster = new CreateReceiptMasterDto
                {
                    IntegrationApplicationId = baseDto.IntegrationApplicationId,
                    PayerName = baseDto.PayerName,
                    ReceiptBatchId = batchId,
                    ReceiptDate = baseDto.ReceiptDateTime,
                    ReceiptOriginationTypeId = (short)baseDto.OriginationType,
                    ReceiptStatusTypeId = 0,
                    TenantId = tenantId,
                    Total = receiptAmountTotal,
                    ReceiptComment = baseDto.Comment
                },
                LineItems = importDtos.ToReceiptLineItemDtos(tenantId, batchId),
                PaymentInfos = importDtos.ToPaymentTransactionDtos(tenantId, batchId),
            };
        }

        /// <summary>
        /// One payment per row in input order, so payments line up by position with the line items.
        /// </summary>
        private static List<CreatePaymentTransactionDto> ToPaymentTransactionDtos(
            this IEnumerable<ReceiptImportDto> imports,
            Guid tenantId,
            Guid batchId)
        {
            return imports.Select(x => x.ToPaymentTransaction(tenantId, batchId)).ToList();
        }

        private static List<CreateReceiptLineItemDto> ToReceiptLineItemDtos(
            this IEnumerable<ReceiptImportDto> imports,
            Guid tenantId,
            Guid batchId)
        {
            // Select's index is zero-based, so adding one numbers lines from 1 in input order.
            return imports.Select((x, recNum) => x.ToReceiptLineItem(tenantId, batchId, recNum + 1)).ToList();
        }
    }
}
