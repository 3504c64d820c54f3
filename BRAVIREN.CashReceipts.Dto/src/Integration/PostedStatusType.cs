namespace BRAVIREN.CashReceipts.Dto.Integration
{
    /// <summary>
    /// Type of status for voiding the notification to let the sending application know the task is complete.
    /// </summary>
    public enum PostedStatusType : short
    {
        /// <summary>
        /// None - NOT USED
        /// </summary>
        None = 0,

        /// <summary>
        /// Posting of the payment is complete.
        /// </summary>
        Success = 1,
    }
}
