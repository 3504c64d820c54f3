namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Rounding a calculation to a newer rounded amount.
    /// </summary>
    public enum RoundingEnumType : short
    {
        /// <summary>
        /// Rounding is not used.
        /// </summary>
        None = 0,

        /// <summary>
        /// Round the calculated amount up.
        /// </summary>
        Up = 1,

        /// <summary>
        /// Round the calculated amount down.
        /// </summary>
        Down = 2,

        /// <summary>
        /// Round to the nearest nickel.
        /// </summary>
        NearestNickel = 3
    }
}
