/*
 * Holds one line of a saved receipt draft with amounts due and to pay, a due date, pay flags and
 * its sub-charges. It implements IDto directly rather than the base DTO, so it declares its own
 * Id, TenantId and audit fields, and its only validation is the length cap on SourceSystemKey,
 * which a null value passes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// One line of a saved draft, with its own sub-charges, which likewise start as an empty list.
    /// </summary>
    public class ReceiptDraftLineItemDto : IDto
    {
        public Guid Id { get; set; }
        public Guid TenantId { get; set; }
        public Guid ReceiptDraftId { get; set; }
        public int ApplicationId { get; set; }
        public string SubModule { get; set; }
        public string Account { get; set; }

        [MaxLength(ValidationConstants.ReceiptLineItemSourceSystemKeyMaxLength, ErrorMessage = "ReceiptLineItemSourceSystemKeyMaxLength")]
        public string SourceSystemKey { get; set; }
        /// <summary>
        /// AmountDue and AmountToPay have no range, so zero or negative amounts pass.
        /// </summary>
        public decimal AmountDue { get; set; }
        public decimal AmountToPay { get; set; }
        public DateTimeOffset? DateDue { get; set; }
        public string Description { get; set; }
        public bool OverPayAllowed { get; set; }
        public bool PartialPayAllowed { get; set; }
        public DateTimeOffset CreatedDate { get; set; }
        public string CreatedByUserName { get; set; }
        public List<ReceiptDraftLineItemSubChargeDto> ReceiptDraftLineItemSubCharge { get; set; } = new List<ReceiptDraftLineItemSubChargeDto>();

    }
}
