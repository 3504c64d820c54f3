namespace BRAVIREN.CashReceipts.Dto.Integration.Helpers
{
    /// <summary>
    /// Helper for working with posting charge types.
    /// </summary>
    public static class ChargeTypeHelper
    {
        /// <summary>
        /// All valid integration charge type levels
        /// </summary>
        public static readonly int[] ValidIntegrationChargeTypes = new int[] { 0, 4, 5 };

        /// <summary>
        /// Valid charge levels for tax charges to be placed on
        /// </summary>
        public static readonly int[] ValidTaxableChargeTypes = new int[] { 1, 4 };
    }
}
