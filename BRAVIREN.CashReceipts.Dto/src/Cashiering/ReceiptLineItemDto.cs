/*
 * Carries a stored receipt line item back to callers with its id and audit fields, plus the
 * amount, quantity and text rules of the create shape and a set of tax line items. It also
 * implements IReceiptLineItemPostToSourceKeysInfo, and the posting form derives from this class.
 * Unlike the create shape, EntityId is length-capped here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Read shape of a receipt line item.
    /// </summary>
    public class ReceiptLineItemDto : BaseDtoV2, IReceiptLineItemPostToSourceKeysInfo
    {
        public Guid Id { get; set; }
        public DateTimeOffset UpdatedDate { get; set; }
        public DateTimeOffset CreatedDate { get; set; }
        /// <summary>
        /// MaxLength has no ErrorMessage here, so a too-long name fails with the attribute's
        /// default message rather than a message key.
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }
        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }
        public Guid ReceiptBatchId { get; set; }
        public Guid ReceiptId { get; set; }
        /// <summary>
        /// LineItemNumber may be 0 under this range, though the import path numbers from 1.
        /// </summary>
        [Range(0, int.MaxValue)]
        public int LineItemNumber { get; set; }

        [MaxLength(ValidationConstants.EntityIdMaxLength, ErrorMessage = "EntityIdMaxLength")]
        public string EntityId { get; set; }
        [MaxLength(ValidationConstants.EntityNameMaxLength, ErrorMessage = "EntityNameMaxLength")]
        public string EntityName { get; set; }

        [MaxLength(ValidationConstants.ReceiptLineItemDescriptionMaxLength, ErrorMessage = "ReceiptLineItemDescriptionMaxLength")]
        [Required(ErrorMessage = "ReceiptLineItemDescriptionRequired", AllowEmptyStrings = true)]
        public string ReceiptDescription { get; set; }
        /// <summary>
        /// An empty account number passes; only null fails with AccountNumberRequired.
        /// </summary>
        [MaxLength(ValidationConstants.ReceiptLineItemAccountNumberMaxLength, ErrorMessage = "ReceiptLineItemAccountNumberMaxLength")]
        [Required(ErrorMessage = "AccountNumberRequired", AllowEmptyStrings = true)]
        public string ChargeAccountNumber { get; set; }
        /// <summary>
        /// The Required cannot fail on a decimal, so a default 0 fails only on the range, giving
        /// ReceiptLineItemPaidAmountRange rather than the required key.
        /// </summary>
        [Required(ErrorMessage = "ReceiptLineItemPaidAmountRequired")]
        [Range(0.01, 7.922816251426434e+28, ErrorMessage = "ReceiptLineItemPaidAmountRange")]
        public decimal PaidAmount { get; set; }
        [Range(0d, 7.922816251426434e+28, ErrorMessage = "ReceiptLineItemUnitPriceAmountRange")]
        public decimal ChargeUnitPriceAmount { get; set; }
        [Required(ErrorMessage = "ReceiptLineItemQuantityRequired")]
        [Range(1, int.MaxValue, ErrorMessage = "ReceiptLineItemQuantityRange")]
        public int Quantity { get; set; }
        /// <summary>
        /// Required on a non-nullable int never fails, since the value cannot be null.
        /// </summary>
        [Required]
        public int SourceApplicationId { get; set; }
        public int ChargeTypeId { get; set; }
        public bool IsTaxable { get; set; }
        /// <summary>
        /// Null Tax passes because Range skips null values; IsTaxable is not checked against it, so
        /// a taxable item with no tax also passes.
        /// </summary>
        [Range(0d, 7.922816251426434e+28, ErrorMessage = "ReceiptLineItemTaxRange")]
        public decimal? Tax { get; set; }

        public bool PostedToSourceSystem { get; set; }

        public Guid? AccountCodeVersionId { get; set; }

        [MaxLength(ValidationConstants.ReceiptLineItemCommentMaxLength, ErrorMessage = "ReceiptLineItemCommentMaxLength")]
        public string Comment { get; set; }

        /// <summary>
        /// Charge types 1 and 2 are grouped together here.
        /// </summary>
        public bool IsMiscOrTaxCharge() => ChargeTypeId == (int)ChargeEnumType.Misc || ChargeTypeId == (int)ChargeEnumType.Tax;

        /// <summary>
        /// Starts as an empty HashSet so tax lines can be added without a null check; being
        /// virtual, a derived class may override it.
        /// </summary>
        public virtual ICollection<TaxLineItemDto> TaxLineItems { get; set; } = new HashSet<TaxLineItemDto>();
    }
}
