namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Padding defines the right padding of a total amount that is passed through.
    /// </summary>
    public enum PaddingEnumType : short
    {
        /// <summary>
        /// No padding
        /// </summary>
        None = 0,

        /// <summary>
        /// Percent is defined as a percentage of the source amount to add to the total.
        /// </summary>
        Percent = 1,

        /// <summary>
        /// Fixed amount padding is an absolute value to add to the total.
        /// </summary>
        FixedAmount = 2
    }
}
