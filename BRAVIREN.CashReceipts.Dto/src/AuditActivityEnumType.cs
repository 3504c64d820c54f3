namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Different types of activity logged.
    /// </summary>
    public enum AuditActivityEnumType : short
    {
        /// <summary>
        /// Default
        /// </summary>
        None = 0,

        /// <summary>
        /// Batch has been created.
        /// </summary>
        BatchCreated = 1,

        /// <summary>
        /// Batch has been edited.
        /// </summary>
        BatchEdited = 2,

        /// <summary>
        /// Batch was posted.
        /// </summary>
        BatchPosted = 3,

        /// <summary>
        /// Batch was partial posted.
        /// </summary>
        BatchPartiallyPosted = 4,

        /// <summary>
        /// Batch was voided.
        /// </summary>
        BatchVoided = 5,

        /// <summary>
        /// Receipt was voided
        /// </summary>
        ReceiptVoided = 6,

        /// <summary>
        /// Payment was refunded.
        /// </summary>
        PaymentRefunded = 7,

        /// <summary>
        /// Payment refund failed.
        /// </summary>
        PaymentRefundFailed = 14,

        /// <summary>
        /// Cash drawer was opened.
        /// </summary>
        CashDrawerOpened = 8,

        /// <summary>
        /// Batch Balance was submitted.
        /// </summary>
        BatchBalanceSubmitted = 9,

        /// <summary>
        /// Batch Balance submission has been rejected.
        /// </summary>
        BatchBalanceRejected = 10,

        /// <summary>
        /// Post Job was created for a batch
        /// </summary>
        PostJobCreated = 12,

        /// <summary>
        /// Batch failed to post.
        /// </summary>
        BatchPostFailed = 13,

        /// <summary>
        /// A submission has been deleted.
        /// </summary>
        BatchSubmissionDeleted = 15,
    }
}
