using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateTaxChargeDto : CreateTaxChargeDto
    {
        /// <summary>
        /// Gets / Sets the id of the Tax Header
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets updated date for the Tax
        /// </summary>
        public DateTimeOffset UpdatedDate { get; set; }
    }
}
