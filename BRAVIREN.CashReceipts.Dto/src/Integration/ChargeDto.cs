/*
 * Holds one charge whose rules are declared as attributes, so they are enforced only when a
 * DataAnnotations validator runs on the object. The Description and Account setters trim their
 * input and turn null into an empty string, so validators and later readers of those two
 * properties never see null after assignment.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    /// <summary>
    /// One billable charge from a linked application.
    /// </summary>
    public class ChargeDto : IDto
    {
        /// <summary>
        /// Only length is checked, so a null or empty Id passes validation.
        /// </summary>
        [MaxLength(ValidationConstants.ReceiptLineItemSourceSystemKeyMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.ReceiptLineItemSourceSystemKeyMaxLength))]
        public string Id { get; set; }
        /// <summary>
        /// Default is null, so Description reads null until its setter has run.
        /// </summary>
        private string _description;
        /// <summary>
        /// AllowEmptyStrings is needed because the setter turns null into an empty string, which
        /// would otherwise fail Required.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.ReceiptLineItemDescriptionRequired), AllowEmptyStrings = true)]
        [MaxLength(ValidationConstants.ReceiptLineItemDescriptionMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.ReceiptLineItemDescriptionMaxLength))]
        public string Description {
            get { return _description; }
            // Trimmed on assignment, so length checks see the trimmed text.
            set { _description = value?.Trim() ?? string.Empty; }
        }
        public DateTimeOffset? DateDue { get; set; }
        /// <summary>
        /// Like _description, this reads null until Account is assigned.
        /// </summary>
        private string _account;

        [MaxLength(ValidationConstants.ReceiptLineItemAccountNumberMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.ReceiptLineItemAccountNumberMaxLength))]
        public string Account {
            get { return _account; }
            // Same rule as Description: "  A12 " is stored as "A12", and null is stored as an
            // empty string.
            set { _account = value?.Trim() ?? string.Empty; }
        }

        /// <summary>
        /// Required cannot fail on a non-nullable decimal, which defaults to 0. Range is the rule
        /// that rejects it: an omitted amount of 0 fails with ChargeAmountDueRange.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.ChargeAmountDueRequired))]
        [Range(0.01, 7.922816251426434E+28, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.ChargeAmountDueRange))]
        public decimal AmountDue { get; set; }
        /// <summary>
        /// No rule applies, so 0 passes.
        /// </summary>
        public int ApplicationId { get; set; }
        [MaxLength(ValidationConstants.ChargeSubModuleMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.ChargeSubModuleMaxLength))]
        public string SubModule { get; set; }
        /// <summary>
        /// Unlike AmountDue, zero is allowed here.
        /// </summary>
        [Range(0d, 7.922816251426434E+28, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.AmountToPayRange))]
        public decimal AmountToPay { get; set; }
    }
}
