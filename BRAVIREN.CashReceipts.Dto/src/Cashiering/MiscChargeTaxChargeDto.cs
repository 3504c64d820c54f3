/*
 * Links a miscellaneous charge to a tax charge by their ids, and holds a MiscCharge reference.
 */
using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class MiscChargeTaxChargeDto : BaseDto
    {
        public Guid Id { get; set; }
        public Guid TenantId { get; set; }
        public Guid MiscChargeId { get; set; }
        public Guid TaxChargeId { get; set; }

        public MiscChargeDto MiscCharge { get; set; }
        public TaxChargeDto T { get; set; }
    }
}
