/*
 * Holds one transaction id to reverse. VelnovioHubVoid builds lists of these.
 */
namespace BRAVIREN.CashReceipts.Dto.VelnovioHub
{
    public class ReversalDetail
    {
        public string TransactionId { get; set; }
    }
}
