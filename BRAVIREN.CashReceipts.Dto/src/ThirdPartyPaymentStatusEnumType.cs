/*
 * Tracks a third-party payment through its sale outcomes (1 to 5) and then its void outcomes (6 to
 * 9), with None as the unset zero value.
 */
namespace BRAVIREN.CashReceipts.Dto
{
    public enum ThirdPartyPaymentStatusEnumType : short
    {
        None = 0,

        /// <summary>
        /// Any unspecified status.
        /// </summary>
        Pending = 1,

        /// <summary>
        /// Approved by the 3rd party service
        /// </summary>
        Approved = 2,

        /// <summary>
        /// Defines a payment as being canceled by the user.
        /// </summary>
        Canceled = 3,

        /// <summary>
        /// Payment was declined
        /// </summary>
        Declined = 4,

        /// <summary>
        /// Error
        /// </summary>
        Error = 5,

        /// <summary>
        /// The void states follow the sale states in the same enum, so a payment that moves into a
        /// void state no longer shows Approved.
        /// </summary>
        VoidPending = 6,

        Voided = 7,

        VoidDeclined = 8,

        VoidError = 9
    }
}
