/*
 * Describes transaction fees in three layers. CreateTransactionFeeDto carries the validated input,
 * UpdateTransactionFeeDto adds the identity and the update stamp, and TransactionFeeDto adds the
 * linked payment transaction and fee type for reading. The IPaymentInfo members of
 * TransactionFeeDto read through T and are null whenever T is unset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
	public class TransactionFeeDto : UpdateTransactionFeeDto, IPaymentInfo
	{
        public ThirdPartyPaymentTransactionDto T { get; set; }
		
		public TransactionFeeTypeDto TransactionFeeType { get; set; }

        // [inherited from IPaymentInfo]
        public string CcrTransactionId { get => T?.CcrTransactionId; }
        public string MaskedCardNumber { get => T?.MaskedCardNumber; }
    }

    public class CreateTransactionFeeDto : BaseDtoV2
    {
        /// <summary>
        /// Range starts at 0.01, so zero and negative amounts fail with AmountGreaterThanZero.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.Required))]
        [Range(0.01, double.MaxValue, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.AmountGreaterThanZero))]
        public decimal Amount { get; set; }

        /// <summary>
        /// Each text field has only a maximum length and may be null or empty.
        /// </summary>
        [MaxLength(ValidationConstants.TransactionFeeCodeMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.TransactionFeeCodeMaxLength))]
        public string Code { get; set; }

        [MaxLength(ValidationConstants.TransactionAuthorizationCodeMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.TransactionAuthorizationCodeMaxLength))]
        public string AuthorizationCode { get; set; }

        [MaxLength(ValidationConstants.TransactionReferenceNumberMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.TransactionReferenceNumberMaxLength))]
        public string ReferenceNumber { get; set; }

        /// <summary>
        /// TransactionFeeTypeId has no validation attribute, so 0 passes.
        /// </summary>
        public int TransactionFeeTypeId { get; set; }

        public Guid ThirdPartyPaymentTransactionId { get; set; }
    }

    public class UpdateTransactionFeeDto : CreateTransactionFeeDto
    {
        public Guid Id { get; set; }

        public DateTimeOffset UpdatedDate { get; set; }
    }
}
