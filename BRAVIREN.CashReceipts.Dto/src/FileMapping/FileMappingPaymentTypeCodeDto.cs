using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.FileMapping
{
    /// <summary>
    /// FileMappingPaymentTypeCode Object to return to UI.
    /// </summary>
    public class FileMappingPaymentTypeCodeDto : UpdateFileMappingPaymentTypeCodeDto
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
    }
}
