/*
 * Groups one new receipt's master record, line items, payments and optional third-party
 * transactions, and adds helpers over them: null-tolerant checks for lines and payments, a fee
 * total summed across third-party transactions, and the distinct source applications whose line
 * items carry an integration charge type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using BRAVIREN.CashReceipts.Dto.Integration.Helpers;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateReceiptDto : IDto
    {
        [Required]
        public CreateReceiptMasterDto ReceiptMaster { get; set; }
        /// <summary>
        /// MinLength lets a null list pass, so these two rules only reject empty lists.
        /// </summary>
        [MinLength(1, ErrorMessage = "ReceiptLineItemsRequired")]
        public List<CreateReceiptLineItemDto> LineItems { get; set; }
        [MinLength(1, ErrorMessage = "ReceiptPaymentInfosRequired")]
        public List<CreatePaymentTransactionDto> PaymentInfos { get; set; }
        public List<UpdateThirdPartyPaymentTransactionDto> ThirdPartyPaymentTransactions { get; set; }

        public bool HasLineItems() => LineItems?.Any() ?? false;
        public bool HasPayments() => PaymentInfos?.Any() ?? false;
        public decimal TransactionFeeTotal() => ThirdPartyPaymentTransactions?
            .Sum(tppt => tppt.TransactionFeeTotal()) ?? decimal.Zero;
        /// <summary>
        /// Unlike the Has helpers, this throws if LineItems is null.
        /// </summary>
        public int[] GetApplicationsWithCharges() => LineItems
            .Where(l => ChargeTypeHelper.ValidIntegrationChargeTypes.Contains(l.ChargeTypeId))
            .Select(l => l.SourceApplicationId)
            .Distinct()
            .ToArray();
    }
}
