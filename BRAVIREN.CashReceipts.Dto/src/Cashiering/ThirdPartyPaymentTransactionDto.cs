using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Adds audit fields and loaded related objects on top of the updatable payment fields.
    /// </summary>
    public class ThirdPartyPaymentTransactionDto : UpdateThirdPartyPaymentTransactionDto, IPaymentInfo
    {
        /// <summary>
        /// Gets or sets created date for this third party payment transaction.
        /// </summary> 
        public DateTimeOffset CreatedDate { get; set; }

        /// <summary>
        /// Gets or sets name of user that created this Third Party Payment transaction.
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }

        /// <summary>
        /// Gets or sets the user name that last updated this third party payment transaction.
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }

        /// <summary>
        /// Receipt numbers longer than 30 characters fail validation.
        /// </summary>
        [MaxLength(ValidationConstants.ReceiptNumberMaxLength, ErrorMessage = "ReceiptNumberMaxLength")]
        public string ReceiptNumber { get; set; }

        public virtual PaymentTypeCodeDto PaymentTypeCode { get; set; }

        public virtual ReceiptMasterDto ReceiptMaster { get; set; }

        /// <summary>
        /// Gets / Sets the Payment Transaction.
        /// </summary>
        public PaymentTransactionDto PaymentTransaction { get; set; }

        /// <summary>
        /// Gets or Sets PaymentTypeCode.Code if available..
        /// Used to set ReceiptForm.Id
        /// </summary>
        public string PaymentTypeCodeCode { get; set; }

        /// <summary>
        /// Gets or Sets the status if available.
        /// </summary>
        public string ThirdPartyPaymentStatusTypeName { get; set; }

        /// <summary>
        /// Gets / Sets the total including fees OR null if the TPP fee response has not yet been processed.
        /// </summary>
        public decimal? TotalWithFees { get; set; }
    }
}
