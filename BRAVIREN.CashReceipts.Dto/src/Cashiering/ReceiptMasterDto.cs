/*
 * Builds the full receipt on top of the update and create header shapes, adding the payment and
 * line-item lists, batch name, number and status, and display names.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Full receipt master with its payments, line items and batch details; the lists start empty,
    /// never null.
    /// </summary>
    public class ReceiptMasterDto : UpdateReceiptMasterDto
    {
        public List<PaymentTransactionDto> PaymentTransaction { get; set; } = new List<PaymentTransactionDto>();
        public List<ReceiptLineItemDto> ReceiptLineItem { get; set; } = new List<ReceiptLineItemDto>();

        // Batch
        public string BatchName { get; set; }
        public string BatchNumber { get; set; }
        /// <summary>
        /// Plain int with no default, unlike the batch create shape, which starts at Ready; an
        /// unset value is 0.
        /// </summary>
        public int ReceiptBatchStatusType { get; set; }

        // Receipt
        public string ReceiptStatusTypeName { get; set; }
        public string ReceiptOriginationTypeName { get; set; }
        public string ReceiptSourceApplicationName { get; set; }

        public System.DateTimeOffset CreatedDate { get; set; }
        /// <summary>
        /// Without ErrorMessage, an over-long name fails with the default MaxLength message.
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }
        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }
    }
}
