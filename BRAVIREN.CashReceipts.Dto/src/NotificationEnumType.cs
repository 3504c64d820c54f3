namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Noticiation types for job transactions.
    /// </summary>
    public enum NotificationEnumType : short
    {
        /// <summary>
        /// NONE
        /// </summary>
        None = 0,

        /// <summary>
        /// Post Back based upon a balance submission.
        /// </summary>
        BalanceSubmissionRejected = 1,

        /// <summary>
        /// Posts from a third party indicating a notice to the app.
        /// </summary>
        VoidNotificationFailure = 2
    }
}
