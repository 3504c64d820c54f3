/*
 * Holds one payment amount and merchant id, both as strings.
 */
namespace BRAVIREN.CashReceipts.Dto.VelnovioHub
{
    public class CsqlHubPaymentDetail
    {
        public string Amount { get; set; }
        public string MerchantId { get; set; }
    }
}
