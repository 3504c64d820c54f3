namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Supported Credit Card Payment Services
    /// </summary>
    public enum ThirdPartyPayEnumType : short
    {
        /// <summary>
        /// Removed
        /// </summary>
        Removed = 0,

        /// <summary>
        /// Cardknox Credit Card Service
        /// </summary>
        Cardknox = 1,

        /// <summary>
        /// Paymentus Credit Card Service
        /// </summary>
        Paymentus = 2,

        /// <summary>
        /// CyriRia Payments Hub Credit Card Service
        /// </summary>
        CyriRiaPaymentsHub= 4
    }
}
