/*
 * Holds the data for creating an account code version: the code text, the effective date and the
 * owning account code id.
 */
using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateAccountCodeVersionDto : BaseDtoV2
    {
        public string Code { get; set; }
        public DateTimeOffset EffectiveDate { get; set; }
        public Guid AccountCodeId { get; set; }
    }
}
