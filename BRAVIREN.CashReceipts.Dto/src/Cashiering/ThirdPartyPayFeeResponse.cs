namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Amount arrives as text, as the provider returned it, and is not parsed here.
    /// </summary>
    public class ThirdPartyPayFeeResponse
    {
        /// <summary>
        /// Gets / Sets the reference number of the fee transaction.
        /// </summary>
        public string RefNum { get; set; }

        /// <summary>
        /// Gets / Sets the authorization code of the fee transaction.
        /// </summary>
        public string AuthCode { get; set; }

        /// <summary>
        /// Gets / Sets the fee amount.
        /// </summary>
        public string Amount { get; set; }

        /// <summary>
        /// Gets / Sets the fee code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets / Sets the transaction fee type id.
        /// </summary>
        public int TransactionFeeTypeId { get; set; }
    }
}
