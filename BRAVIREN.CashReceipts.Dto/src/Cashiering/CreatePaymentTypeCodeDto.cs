using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Payment type code settings, with separate merchant ids and account codes for card-present
    /// and card-not-present payments.
    /// </summary>
    public class CreatePaymentTypeCodeDto : BaseDtoV2
    {
        public int PaymentTypeId { get; set; }
        
        /// <summary>
        /// Code is required, and its error keys are named for Name.
        /// </summary>
        [Required(ErrorMessage = "NameRequired")]
        [MaxLength(ValidationConstants.NameMaxLength, ErrorMessage = "NameMaxLength")]
        public string Code { get; set; }
        
        [MaxLength(ValidationConstants.DescriptionMaxLength, ErrorMessage = "DescriptionMaxLength")]
        public string Description { get; set; }

        [MaxLength(ValidationConstants.MerchantIdMaxLength, ErrorMessage = "MerchantIdMaxLength")]
        public string MerchantId { get; set; }

        /// <summary>
        /// Merchant id for card-not-present payments, capped at 50 characters like MerchantId.
        /// </summary>
        [MaxLength(50, ErrorMessage = "CNPMerchantIdMaxLength")]
        public string CNPMerchantId { get; set; }

        public bool IsFavorite { get; set; }

        public Guid? AccountCodeId { get; set; }

        public Guid? CardProviderReferenceId { get; set; }

        /// <summary>
        /// The account code for card present transactions associated to this payment type code.
        /// </summary>
        public Guid? CPAccountCodeId { get; set; }

        /// <summary>
        /// The account code for card not present transactions associated to this payment type code.
        /// </summary>
        public Guid? CNPAccountCodeId { get; set; }

        public int CurrencyTypeId { get; set; }

        /// <summary>
        /// Starts empty; each entry enables this code for one application.
        /// </summary>
        public List<PaymentTypeCodeApplicationDto> PaymentTypeCodeApplication { get; set; } = new List<PaymentTypeCodeApplicationDto>();
    }
}
