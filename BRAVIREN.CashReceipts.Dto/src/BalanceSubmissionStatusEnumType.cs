namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Defines all possible states for a balance submission.
    /// </summary>
    public enum BalanceSubmissionStatusEnumType : short
    {
        /// <summary>
        /// Submitted but not yet reviewed.
        /// </summary>
        Submitted = 1,

        /// <summary>
        /// Submission was reviewed and balance was correct.
        /// </summary>
        Approved = 2,

        /// <summary>
        /// Submission was reviewed and incorrect.
        /// </summary>
        Rejected = 3
    }
}
