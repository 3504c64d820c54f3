/*
 * Records how a receipt entered the system, as a short code.
 */
namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Origination of the receipt transactions.
    /// </summary>
    public enum ReceiptOriginationEnumType : short
    {
        /// <summary>
        /// This should be reserved for batches being imported which are not yet identified.
        /// </summary>
        None = 0,

        /// <summary>
        /// Internet based
        /// </summary>
        ECommerce = 1,

        /// <summary>
        /// Face to face transactions with the payer.
        /// </summary>
        Cashier = 2,

        /// <summary>
        /// Not yet defined
        /// </summary>
        Lockbox = 3,

        /// <summary>
        /// Not yet defined.
        /// </summary>
        FastBatch = 4,

        /// <summary>
        /// Import has its own value, 5, separate from the None value used for imported batches that
        /// are not yet identified.
        /// </summary>
        Import = 5
    }
}
