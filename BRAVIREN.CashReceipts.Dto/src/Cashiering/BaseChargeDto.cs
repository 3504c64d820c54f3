using BRAVIREN.Shared.Dto;
using BRAVIREN.CashReceipts.Dto.CustomAttributes;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Base class for changing object status.
    /// </summary>
    public abstract class BaseChargeDto : BaseDtoV2
    {
        /// <summary>
        /// Name of the code.
        /// </summary>
        [Required(ErrorMessage = "Required"), MaxLength(ValidationConstants.NameMaxLength, ErrorMessage = "NameMaxLength")]
        public string Code { get; set; }

        /// <summary>
        /// Description of the master charge.
        /// </summary>
        [MaxLength(ValidationConstants.DescriptionMaxLength, ErrorMessage = "DescriptionMaxLength")]
        public string Description { get; set; }

        /// <summary>
        /// Amount.
        /// </summary>
        [Required(ErrorMessage = "Required"), MiscTaxChargeAmountValidation]
        public decimal Amount { get; set; }

        /// <summary>
        /// Status type on the object.
        /// </summary>
        public StatusType StatusTypeVal { get { return (StatusType)this.StatusType; } }

        /// <summary>
        /// Account code.
        /// </summary>
        public AccountCodeDto AccountCode { get; set; }
    }
}
