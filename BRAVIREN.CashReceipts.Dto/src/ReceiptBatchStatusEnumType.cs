namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Batch status enumeration. A batch is actively being performed batch transactions, or ready and/or closed.
    /// </summary>
    public enum ReceiptBatchStatusEnumType : short
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Available for transactions and is currently in process.
        /// </summary>
        Ready = 1,

        /// <summary>
        /// Batch is closed and not can be edited.
        /// </summary>
        Closed = 2,

        /// <summary>
        /// The receipt batch has been voided.
        /// </summary>
        Voided = 3,

        /// <summary>
        /// The batch is being posted.
        /// </summary>
        PostingInProcess = 5,

        /// <summary>
        /// The batch has been completely posted and some of the receipts may be partial posted, but the batch does not contain a deposit.
        /// </summary>
        Posted = 6,

        /// <summary>
        /// The batch has been partial posted and some of the receipts may be posted, but the batch does not contain a deposit.
        /// </summary>
        PartialPosted = 7,

        /// <summary>
        /// The batch import is in progress
        /// </summary>
        ImportInProcess = 8,

        /// <summary>
        /// The batch import is in progress and there was an error
        /// </summary>
        ImportFailure = 9,

        /// <summary>
        /// The batch void is in progress.
        /// </summary>
        VoidInProcess = 10,

        /// <summary>
        /// The batch void is failed.
        /// </summary>
        VoidFailed = 11,

        /// <summary>
        /// The batch has been fully failed to post.
        /// </summary>
        PostFailed = 12,
    }
}
