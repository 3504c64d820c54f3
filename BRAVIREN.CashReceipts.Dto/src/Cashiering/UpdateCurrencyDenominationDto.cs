/*
 * Adds creation and update times and user names to a denomination count; unlike the other two
 * update types in this folder, it declares no Id of its own.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Adds audit stamps to a stored denomination count.
    /// </summary>
    public class UpdateCurrencyDenominationDto : CreateCurrencyDenominationDto
    {
        public DateTimeOffset UpdatedDate { get; set; }
        public DateTimeOffset CreatedDate { get; set; }
        /// <summary>
        /// These are the same shared caps as on every other audited type shown.
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }
        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }
    }
}
