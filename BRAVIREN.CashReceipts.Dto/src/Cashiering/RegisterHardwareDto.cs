using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Adds audit fields and the loaded hardware and register objects.
    /// </summary>
    public class RegisterHardwareDto : UpdateRegisterHardwareDto
    {
        /// <summary>
        /// Gets or sets created date for the register hardware  
        /// </summary>
        public DateTimeOffset CreatedDate { get; set; }

        /// <summary>
        /// Gets or sets created user name for the register hardware  
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }

        /// <summary>
        /// Gets or sets updated user name for the register hardware  
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }

        public HardwareDto Hardware { get; set; }

        public RegisterDto Register { get; set; }
    }
}
