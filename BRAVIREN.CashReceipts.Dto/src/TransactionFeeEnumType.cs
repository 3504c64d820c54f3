namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Transaction Fee types from the transaction charges to display within Cash Receipts..
    /// </summary>
    public enum TransactionFeeEnumType : short
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Service fee for transactions.
        /// </summary>
        Service = 1,

        /// <summary>
        /// Convenience fee for transaction to display in the UI.
        /// </summary>
        Convenience = 2
    }
}
