using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Account Code Object to be used to relay information to the UI.
    /// </summary>
    public class AccountCodeDto : UpdateAccountCodeDto<AccountCodeVersionDto>
    {
        /// <summary>
        /// Created date.
        /// </summary>
        public DateTimeOffset CreatedDate { get; set; }

        /// <summary>
        /// User who created the object.
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }

        /// <summary>
        /// User who made last change on the object.
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }

        /// <summary>
        /// Specifies whether the object can be Deleted or not.
        /// </summary>
        public bool CanDelete { get; set; }

        /// <summary>
        /// Specifies whether the object can be Inactivated or not.
        /// </summary>
        public bool CanInactivate { get; set; }

        /// <summary>
        /// Gets or sets the effective date of the active version.
        /// </summary>
        public DateTimeOffset? ActiveEffectiveDate { get; set; }

        /// <summary>
        /// Gets or sets the name of the Active version.
        /// </summary>
        public string ActiveCode { get; set; }

        /// <summary>
        /// Active version Id.
        /// </summary>
        public Guid? ActiveAccountCodeVersionId { get; set; }
    }

    /// <summary>
    /// Base Account Code Object to be used as a parent for the extended Account Codes i.e. Master and Detail.
    /// </summary>
    public abstract class BaseAccountCodeDto<TVersion> : BaseDtoV2 where TVersion : CreateAccountCodeVersionDto
    {
        /// <summary>
        /// Name of the account code.
        /// </summary>
        [Required(ErrorMessage = "NameRequired"), MaxLength(ValidationConstants.NameMaxLength, ErrorMessage = "NameMaxLength")]
        public string Name { get; set; }

        /// <summary>
        /// Description of the account code.
        /// </summary>
        [MaxLength(ValidationConstants.DescriptionMaxLength, ErrorMessage = "DescriptionMaxLength")]
        public string Description { get; set; }

        /// <summary>
        /// Specifies if this account code is used for over and short posting.
        /// </summary>
        public bool OverUnderAccount { get; set; }

        /// <summary>
        /// Account code version.
        /// </summary>
        public List<TVersion> AccountCodeVersion { get; set; } = new List<TVersion>();
    }
}
