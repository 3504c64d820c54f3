/*
 * Extends BaseChargeDto with tax flags, an account code and the links to tax charges for a new
 * miscellaneous charge.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.CashReceipts.Resources;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateMiscChargeDto : BaseChargeDto
    {
        public bool IsTaxable { get; set; }
        public bool IsFixed { get; set; }

        [Required(ErrorMessage = "Required")]
        public Guid AccountCodeId { get; set; }

        /// <summary>
        /// Starts as an empty set rather than null.
        /// </summary>
        public virtual ICollection<MiscChargeTaxChargeDto> MiscChargeTaxCharge { get; set; } = new HashSet<MiscChargeTaxChargeDto>();
    }
}
