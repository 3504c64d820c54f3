using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    /// <summary>
    /// Object to post payment to account.
    /// </summary>
    public class PostPaymentToAccountDto : IDto
    {
        /// <summary>
        /// Amount to be posted.
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// Account to which this amount posted to.
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// Payment type.
        /// </summary>
        public PaymentEnumType PaymentType { get; set; }
    }
}
