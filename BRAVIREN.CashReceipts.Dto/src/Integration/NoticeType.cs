using System.Linq;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    /// <summary>
    /// Defines the different types
    /// </summary>
    public enum NoticeType : short
    {
        /// <summary>
        /// Empty notice type id
        /// </summary>
        None = 0,

        /// <summary>
        /// Information for the user that is not critical.
        /// </summary>
        Information = 1,

        /// <summary>
        /// Notice to disallow the user from writing checks.
        /// </summary>
        NoChecks = 2,

        /// <summary>
        /// Notice to stop passing through accepted payments.
        /// </summary>
        StopPayment = 3,

        /// <summary>
        /// Deny use of credit cards for payments.
        /// </summary>
        NoCards = 4
    }
}
