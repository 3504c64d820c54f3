/*
 * Carries one new receipt line item, tied to its batch and receipt by id, through data-annotation
 * validation: the string fields get length caps, the amounts and quantity get ranges, and a set of
 * tax line items rides along. Validation here checks each field on its own; nothing in the class
 * relates PaidAmount, unit price, quantity and tax to one another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Create shape of a receipt line item; same rules as the read shape, plus a required but
    /// possibly empty SourceSystemKey.
    /// </summary>
    public class CreateReceiptLineItemDto : BaseDtoV2
    {
        public Guid ReceiptBatchId { get; set; }
        public Guid ReceiptId { get; set; }
        [Range(0, int.MaxValue)]
        public int LineItemNumber { get; set; }

        /// <summary>
        /// Unlike the read shape, EntityId has no length limit here.
        /// </summary>
        public string EntityId { get; set; }
        [MaxLength(ValidationConstants.EntityNameMaxLength, ErrorMessage = "EntityNameMaxLength")]
        public string EntityName { get; set; }

        /// <summary>
        /// AllowEmptyStrings lets "" pass while null still fails with the Required key, so a caller
        /// with no description must send an empty string.
        /// </summary>
        [Required(ErrorMessage = "ReceiptLineItemDescriptionRequired", AllowEmptyStrings = true)]
        [MaxLength(ValidationConstants.ReceiptLineItemDescriptionMaxLength, ErrorMessage = "ReceiptLineItemDescriptionMaxLength")]
        public string ReceiptDescription { get; set; }
        [Required(ErrorMessage = "AccountNumberRequired", AllowEmptyStrings = true)]
        [MaxLength(ValidationConstants.ReceiptLineItemAccountNumberMaxLength, ErrorMessage = "ReceiptLineItemAccountNumberMaxLength")]
        public string ChargeAccountNumber { get; set; }
        /// <summary>
        /// Required never fails on a decimal, so the Range does the real check: 0 and 0.005 fall
        /// below 0.01 and fail with the range key, while 0.01 passes.
        /// </summary>
        [Required(ErrorMessage = "ReceiptLineItemPaidAmountRequired")]
        [Range(0.01, 7.922816251426434e+28, ErrorMessage = "ReceiptLineItemPaidAmountRange")]
        public decimal PaidAmount { get; set; }
        [Range(0d, 7.922816251426434e+28, ErrorMessage = "ReceiptLineItemUnitPriceAmountRange")]
        public decimal ChargeUnitPriceAmount { get; set; }
        /// <summary>
        /// Required cannot fail on an int, so the Range does the real check: Quantity 0, the int
        /// default, fails with ReceiptLineItemQuantityRange, and a caller must set it to at least
        /// 1.
        /// </summary>
        [Required(ErrorMessage = "ReceiptLineItemQuantityRequired")]
        [Range(1, int.MaxValue, ErrorMessage = "ReceiptLineItemQuantityRange")]
        public int Quantity { get; set; }
        [Required(ErrorMessage = "SourceSystemKeyRequired", AllowEmptyStrings = true)]
        [MaxLength(ValidationConstants.ReceiptLineItemSourceSystemKeyMaxLength, ErrorMessage = "ReceiptLineItemSourceSystemKeyMaxLength")]
        public string SourceSystemKey { get; set; }
        [Required]
        public int SourceApplicationId { get; set; }
        public int ChargeTypeId { get; set; }
        public bool IsTaxable { get; set; }
        /// <summary>
        /// A null Tax passes, since Range skips null, while a negative value fails.
        /// </summary>
        [Range(0d, 7.922816251426434e+28, ErrorMessage = "ReceiptLineItemTaxRange")]
        public decimal? Tax { get; set; }

        public bool PostedToSourceSystem { get; set; }
        public Guid? AccountCodeVersionId { get; set; }

        [MaxLength(ValidationConstants.ReceiptLineItemCommentMaxLength, ErrorMessage = "ReceiptLineItemCommentMaxLength")]
        public string Comment { get; set; }

        /// <summary>
        /// True only when ChargeTypeId equals the Misc or Tax member of ChargeEnumType; any other
        /// id gives false.
        /// </summary>
        public bool IsMiscOrTaxCharge() => ChargeTypeId == (int)ChargeEnumType.Misc || ChargeTypeId == (int)ChargeEnumType.Tax;

        public virtual ICollection<TaxLineItemDto> TaxLineItems { get; set; } = new HashSet<TaxLineItemDto>();
    }
}
