using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Adds audit fields to the updatable register.
    /// </summary>
    public class RegisterDto : UpdateRegisterDto
    {
        /// <summary>
        /// Gets or sets created date for the register  
        /// </summary>
        public DateTimeOffset CreatedDate { get; set; }

        /// <summary>
        /// Gets or sets created user name for the register  
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }

        /// <summary>
        /// Gets or sets updated user name for the register  
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }

        /// <summary>
        /// Casts the stored status number straight to StatusType; an undefined number still casts
        /// without error.
        /// </summary>
        public StatusType StatusTypeVal { get { return (StatusType)StatusType; } }
    }
}
