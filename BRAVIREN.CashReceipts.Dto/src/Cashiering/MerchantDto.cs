using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Represents a merchant for a specific terminal.
    /// </summary>
    public class MerchantDto : IDto
    {
        /// <summary>
        /// MerchantKey is a string key, not a Guid.
        /// </summary>
        public string MerchantKey { get; set; }
        public Guid TenantId { get; set; }
        public string Description { get; set; }
        public bool PointOfSale { get; set; }
        public string Type { get; set; }
    }
}
