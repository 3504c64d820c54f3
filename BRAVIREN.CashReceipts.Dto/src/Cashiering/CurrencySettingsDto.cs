/*
 * Extends the editable currency settings with creation and update stamps and the currency type
 * object, so one type serves both reading and editing.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Read model for currency settings with the resolved currency type.
    /// </summary>
    public class CurrencySettingsDto : UpdateCurrencySettingsDto
    {
        public DateTimeOffset CreatedDate { get; set; }
        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }
        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }
        /// <summary>
        /// A nested object, so a serialised record embeds the whole currency type.
        /// </summary>
        public CurrencyTypeDto CurrencyType { get; set; }
    }
}
