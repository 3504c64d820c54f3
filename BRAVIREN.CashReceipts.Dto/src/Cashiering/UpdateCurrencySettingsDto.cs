/*
 * Carries one tenant currency's editable settings: the primary flag, exchange rate, padding and
 * its type, rounding type, and whether rounding applies to cash only.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Represents Currency settings DTO
    /// </summary>
    public class UpdateCurrencySettingsDto : IDto
    {
        public Guid Id { get; set; }
        public DateTimeOffset UpdatedDate { get; set; }
        public Guid TenantId { get; set; }
        public bool IsPrimary { get; set; }
        public int CurrencyTypeId { get; set; }
        [Required(ErrorMessage = "CurrencySettingsExchangeRateRequired")]
        [Range(0.01, (double)decimal.MaxValue, ErrorMessage = "CurrencySettingsExchangeInfoRateRange")]
        public decimal ExchangeRate { get; set; }
        public int PaddingTypeId { get; set; }
        [Required(ErrorMessage = "CurrencySettingsPaddingRequired")]
        [Range(0d, (double)decimal.MaxValue, ErrorMessage = "CurrencySettingsPaddingRange")]
        public decimal Padding { get; set; }
        [Required(ErrorMessage = "CurrencySettingsRoundingTypeRequired")]
        public int RoundingTypeId { get; set; }
        public bool CashOnlyRounding { get; set; }
        
    }
}
