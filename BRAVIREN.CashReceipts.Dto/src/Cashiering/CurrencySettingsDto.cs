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
        [MaxLength(100)]
        public string CreatedByUserName { get; set; }
        [MaxLength(100)]
        public string UpdatedByUserName { get; set; }
        public CurrencyTypeDto CurrencyType { get; set; }
    }
}
