using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Adds audit fields to the updatable template.
    /// </summary>
    public class ReceiptTemplateDto : UpdateReceiptTemplateDto
    {

        /// <summary>
        /// Gets or sets created date for the Receipt Template  
        /// </summary>
        public DateTimeOffset CreatedDate { get; set; }

        /// <summary>
        /// Gets or sets created user name for the Receipt Template  
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }

        /// <summary>
        /// Gets or sets updated user name for the Receipt Template  
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }

    }
}
