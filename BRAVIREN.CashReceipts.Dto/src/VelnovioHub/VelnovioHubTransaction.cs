/*
 * Holds one hub transaction result: status strings, a detail result, a list of fee results and two
 * custom strings. The two named ids simply read Custom1 and Custom2. The three query methods pass
 * straight to the detail result.
 */
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto.VelnovioHub
{
    public class VelnovioHubTransaction
    {
        /// <summary>
        /// These are known status codes, kept as strings in the same form as TransactionStatus.
        /// </summary>
        public static readonly string Errored = "301";
        public static readonly string Declined = "301";
        public static readonly string Approved = "101";
        public static readonly string Voided = "201";
        public static readonly string VoidedAdditional = "111";

        public string CustomerId { get; set; }
        public string TransactionStatus { get; set; }
        public string TransactionStatusDescription { get; set; }
        public VelnovioHubTransactionResultDetail TransactionResultDetail { get; set; }
        public List<VelnovioHubTransactionResultFee> TransactionResultFee { get; set; }
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        public bool Error { get; set; }
        public string ErrorDescription { get; set; }
        public bool InternalError { get; set; }
        public bool CreditCardTransaction { get; set; }

        /// <summary>
        /// The CCR Transaction Id.
        /// </summary>
        public string CcrTransactionId {
            // This has no storage of its own, so setting Custom1 changes it.
            get { return Custom1; }
        }

        /// <summary>
        /// SignalR Connection Id
        /// </summary>
        public string SignalRConnectionId {
            // This has no storage of its own, so setting Custom2 changes it.
            get { return Custom2; }
        }

        public bool IsPrimaryTransaction()
        {
            // TransactionResultDetail must be set, or this call and the two below throw
            // NullReferenceException.
            return TransactionResultDetail.IsPrimaryTransaction();
        }

        public bool HasConvenienceFee()
        {
            return TransactionResultDetail.HasConvenienceFee();
        }

        public decimal GetConvenienceFeeAmount()
        {
            return TransactionResultDetail.GetConvenienceFeeAmount();
        }

    }
}
