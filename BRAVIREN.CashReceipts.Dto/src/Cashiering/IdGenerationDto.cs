/*
 * State of a named, per-tenant id counter: its current value, last reset date, token format,
 * prefix settings and a row version byte array.
 */
using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class IdGenerationDto : BaseDto
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public int CurrentValue { get; set; }
        public Guid TenantId { get; set; }
        public DateTimeOffset? LastResetDate { get; set; }
        public string TokenFormat { get; set; }
        public string Prefix { get; set; }
        public bool UseCurrentDatePrefix { get; set; }
        public byte[] RowVersion { get; set; }
    }
}
