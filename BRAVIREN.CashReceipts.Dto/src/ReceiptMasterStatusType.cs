namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Different Receipt Status
    /// </summary>
    public enum ReceiptMasterStatusType : short
    {
        /// <summary>
        /// Finalized
        /// </summary>
        Finalized = 0,

        /// <summary>
        /// Partial Posted in the accounting system
        /// </summary>
        PartialPosted = 1,

        /// <summary>
        /// Posted in the accounting system.
        /// </summary>
        Posted = 2,
        /// <summary>
        /// Voided Receipt
        /// </summary>
        Voided = 100,
    }
}
