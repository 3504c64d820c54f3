/*
 * Adds a payment amount and decides from the shared fee fields whether this result is the primary
 * transaction.
 */
namespace BRAVIREN.CashReceipts.Dto.VelnovioHub
{
    public class VelnovioHubTransactionResultDetail : VelnovioHubTransactionResultBase
    {
        public decimal PaymentAmount { get; set; }

        public bool IsPrimaryTransaction()
        {
            // FeeCode "X" with AdditionalFee 0 gives false; with AdditionalFee 2.50 it gives true;
            // an empty FeeCode always gives true.
            return string.IsNullOrWhiteSpace(FeeCode) || HasConvenienceFee();
        }

        public bool HasConvenienceFee()
        {
            return AdditionalFee > 0;
        }

        public decimal GetConvenienceFeeAmount()
        {
            return AdditionalFee;
        }
    }
}
