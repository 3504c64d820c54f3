namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Payment information that defines a payment transaction
    /// </summary>
    public interface IPaymentInfo
    {
        /// <summary>
        /// Cash Receipt Transaction Identifier.
        /// </summary>
        string CcrTransactionId { get; }

        /// <summary>
        /// Reference number used for disputes
        /// </summary>
        string ReferenceNumber { get; }

        /// <summary>
        /// Masked card number storage for retrieval later for testing.
        /// </summary>
        string MaskedCardNumber { get; }

        /// <summary>
        /// Amount of the transaction
        /// </summary>
        decimal Amount { get; }
    }
}
