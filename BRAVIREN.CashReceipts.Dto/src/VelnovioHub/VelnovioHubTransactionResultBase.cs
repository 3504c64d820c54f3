/*
 * Holds the fields that detail and fee results share. Amounts are decimals, while most other
 * fields, including PaymentDate, are strings. The detail result reads AdditionalFee and FeeCode,
 * and the fee conversion reads ServiceFee, FeeCode and TotalAmount.
 */
namespace BRAVIREN.CashReceipts.Dto.VelnovioHub
{
    public abstract class VelnovioHubTransactionResultBase
    {
        public string ReferenceNumber { get; set; }
        public string CustomerId { get; set; }
        public string MerchantNumber { get; set; }
        public string AuthorizationCode { get; set; }
        public string PaymentDate { get; set; }
        public decimal TotalAmount { get; set; }
        /// <summary>
        /// This is the amount the detail result treats as its convenience fee; a value above zero
        /// counts as having one.
        /// </summary>
        public decimal AdditionalFee { get; set; }
        public string PaymentType { get; set; }
        public string CardType { get; set; }
        public string CardNumber { get; set; }
        public string CardNumberFirstSix { get; set; }
        public string CardHolderName { get; set; }
        public string TransactionId { get; set; }
        public string TransactionBatchId { get; set; }
        public string Result { get; set; }
        public string ResponseType { get; set; }
        public string PayaProductId { get; set; }
        public string ServiceFee { get; set; }
        public string FeeCode { get; set; }
    }
}
