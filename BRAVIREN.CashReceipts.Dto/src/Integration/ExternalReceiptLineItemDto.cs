/*
 * Validates one line item of an externally submitted receipt: paid and unit amounts, quantity,
 * source application, account number, source system key and description.
 */
using BRAVIREN.CashReceipts.Dto;
using BRAVIREN.Shared.Dto;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    public class ExternalReceiptLineItemDto : IDto
    {
        /// <summary>
        /// Paid and unit price amounts must each be at least 0.01, so 0.00 fails; the upper bound
        /// is decimal.MaxValue converted to double.
        /// </summary>
        [Required(ErrorMessage = nameof(ValidationResources.ReceiptLineItemPaidAmountRequired))]
        [Range(0.01, (double)decimal.MaxValue, ErrorMessage = nameof(ValidationResources.ReceiptLineItemPaidAmountRange))]
        public decimal PaidAmount { get; set; }

        [Required(ErrorMessage = nameof(ValidationResources.ReceiptLineItemUnitPriceAmountRequired))]
        [Range(0.01, (double)decimal.MaxValue, ErrorMessage = nameof(ValidationResources.ReceiptLineItemUnitPriceAmountRange))]
        public decimal UnitPriceAmount { get; set; }

        /// <summary>
        /// Quantity must be 1 or more; 0 or any negative count fails.
        /// </summary>
        [Required(ErrorMessage = nameof(ValidationResources.ReceiptLineItemQuantityRequired))]
        [Range(1, int.MaxValue, ErrorMessage = nameof(ValidationResources.ReceiptLineItemQuantityRange))]
        public int Quantity { get; set; }

        [Required]
        public int SourceApplicationId { get; set; }

        /// <summary>
        /// With default Required settings an empty or whitespace-only account number fails as well
        /// as null.
        /// </summary>
        [Required(ErrorMessage = nameof(ValidationResources.AccountNumberRequired))]
        [MaxLength(ValidationConstants.ReceiptLineItemAccountNumberMaxLength, ErrorMessage = nameof(ValidationResources.ReceiptLineItemAccountNumberMaxLength))]
        public string AccountNumber { get; set; }

        /// <summary>
        /// AllowEmptyStrings lets an empty key pass while null still fails; Description below
        /// follows the same rule, and both are still capped by their MaxLength.
        /// </summary>
        [Required(AllowEmptyStrings = true, ErrorMessage = nameof(ValidationResources.SourceSystemKeyRequired))]
        [MaxLength(ValidationConstants.ReceiptLineItemSourceSystemKeyMaxLength, ErrorMessage = nameof(ValidationResources.ReceiptLineItemSourceSystemKeyMaxLength))]
        public string SourceSystemKey { get; set; }

        [Required(AllowEmptyStrings = true, ErrorMessage = nameof(ValidationResources.ReceiptLineItemDescriptionRequired))]
        [MaxLength(ValidationConstants.ReceiptLineItemDescriptionMaxLength, ErrorMessage = nameof(ValidationResources.ReceiptLineItemDescriptionMaxLength))]
        public string Description { get; set; }
    }
}
