using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateTaxChargeDto : BaseChargeDto
    {
        /// <summary>
        /// Gets or sets Is Flat Rate for the Tax Amount. if true Amount is Use. Otherwise Rate is Used.
        /// </summary>
        public bool IsFlatRate { get; set; }

        /// <summary>
        /// Gets or sets Account Code for Tax
        /// </summary>
        public Guid? AccountCodeId { get; set; }
    }
}
