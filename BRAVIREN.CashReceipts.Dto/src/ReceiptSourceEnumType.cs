namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Different Source Systems that are supported by Cash Receipts.
    /// </summary>
    public enum ReceiptSourceEnumType : short
    {
        /// <summary>
        /// Not set, receipts list data query as if this is not set, and is based on the Payment Source Type Id being set.
        /// </summary>
        None = 0,

        /// <summary>
        /// Standard Cash Receipts
        /// </summary>
        CashReceipts = 1,

        /// <summary>
        /// Zoning and Permitting
        /// </summary>
        CZP = 2,

        /// <summary>
        /// Community Development
        /// </summary>
        CommunityDevelopment = 3
    }
}
