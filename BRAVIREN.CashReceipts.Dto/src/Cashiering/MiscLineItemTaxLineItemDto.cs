/*
 * Links a miscellaneous charge line item to a tax charge line item within a tenant, and records an
 * amount for that pairing.
 */
using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class MiscLineItemTaxLineItemDto : IDto
    {
        public Guid Id { get; set; }
        public Guid TenantId { get; set; }
        public Guid MiscChargeLineItemId { get; set; }
        public Guid TaxChargeLineItemId { get; set; }
        public decimal Amount { get; set; }
    }
}
