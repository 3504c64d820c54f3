/*
 * Extends the hardware update model with the creation time and the creating and updating user
 * names.
 */
using Newtonsoft.Json;
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Read model for hardware, with audit fields.
    /// </summary>
    public class HardwareDto : UpdateHardwareDto
    {
        public DateTimeOffset CreatedDate { get; set; }

        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }

        /// <summary>
        /// The cap comes from SharedValidationConstants, not the cash receipts ValidationConstants
        /// that the create DTOs use.
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }

        public HardwareDto() { }
    }
}
