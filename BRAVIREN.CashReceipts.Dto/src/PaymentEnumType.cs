/*
 * Payment method codes start at 1, so there is no named zero member and default(PaymentEnumType)
 * is a value with no name.
 */
namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Types of payments that are accepted/ defined within Cash Receipts.
    /// </summary>
    public enum PaymentEnumType : short
    {
        /// <summary>
        /// CASH
        /// </summary>
        Cash = 1,

        /// <summary>
        /// Credit card.
        /// </summary>
        CreditCard = 2,

        /// <summary>
        /// Electronic funds transfer
        /// </summary>
        EFT = 3,

        /// <summary>
        /// Bank transfers
        /// </summary>
        Transfer = 4,

        /// <summary>
        /// Check
        /// </summary>
        Check = 5,

        /// <summary>
        /// ManualCard has its own code, separate from CreditCard, so a test for CreditCard alone
        /// does not match it.
        /// </summary>
        ManualCard = 6

    }
}
