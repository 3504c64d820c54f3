/*
 * Holds one sub-charge of a draft line item, with its own amounts, due date and audit fields. Only
 * SourceSystemKey is validated, by length, so null passes; the amounts have no range and accept
 * zero or negatives.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Sub-charge under a draft line item, keyed back to it by ReceiptDraftLineItemId.
    /// </summary>
    public class ReceiptDraftLineItemSubChargeDto : IDto
    {
        public Guid Id { get; set; }
        public Guid TenantId { get; set; }
        /// <summary>
        /// Plain Guid, so an unset link arrives as an empty Guid.
        /// </summary>
        public Guid ReceiptDraftLineItemId { get; set; }

        [MaxLength(ValidationConstants.ReceiptLineItemSourceSystemKeyMaxLength, ErrorMessage = "ReceiptLineItemSourceSystemKeyMaxLength")]
        public string SourceSystemKey { get; set; } 
        public decimal AmountDue { get; set; }
        public decimal AmountToPay { get; set; }
        public DateTimeOffset? DateDue { get; set; }
        public string Description { get; set; }
        public DateTimeOffset CreatedDate { get; set; }
        public string CreatedByUserName { get; set; }

    }
}
