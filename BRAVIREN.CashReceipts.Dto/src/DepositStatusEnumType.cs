namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Status of Post Feature job to post the batches to the accounting system.
    /// </summary>
    public enum DepositStatusEnumType : short
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// The posting of the batch is still open.
        /// </summary>
        Open = 1,

        /// <summary>
        /// Posting is in the process moving receipams from current cash drawer deposit to a new deposit, and closing the cash drawer deposit.
        /// </summary>
        PostingInProcess = 2,

        /// <summary>
        /// The post is complete.
        /// </summary>
        Posted = 3,

        /// <summary>
        /// The post partially failed and there may be data and it can be re-posted.
        /// </summary>
        PartialPosted = 4,

        /// <summary>
        /// The post completely failed and it can be retried.
        /// </summary>
        PostFailed = 5
    }
}
