using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    /// <summary>
    /// Object to pass along the values of tax levied for each sub charge.
    /// </summary>
    public class PostTaxInfoDto : IDto
    {
        /// <summary>
        /// Amount of tax levied.
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// Tax's corresponding sub line item number.
        /// </summary>
        public System.Guid TaxChargeLineItem { get; set; }
    }
}
