/*
 * Builds the list of transaction ids to reverse when a third-party payment is voided: the
 * payment's reference number first, then the reference number of each convenience fee. The
 * conversion fills this instance and returns it.
 */
using BRAVIREN.CashReceipts.Dto.Cashiering;
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto.VelnovioHub
{
    public class VelnovioHubVoid
    {
        public List<ReversalDetail> ReversalDetailList { get; set; }

        /// <summary>
        /// Converts the type to its equivalent
        /// ReversalDetailList type
        /// </summary>
        /// <returns>The converted result</returns>
        public VelnovioHubVoid ConvertToReversalDetailList(ThirdPartyPaymentTransactionDto thirdPartyPaymentTransactionDto)
        {
            if(thirdPartyPaymentTransactionDto == null)
            {
                // A null input leaves any existing list untouched.
                return this;
            }

            // Any earlier list is replaced. With no reference number the list ends up empty, and
            // the fees are skipped as well.
            ReversalDetailList = new List<ReversalDetail>();
            if (thirdPartyPaymentTransactionDto.ReferenceNumber != null)
            {
                var reversal = new ReversalDetail();
                reversal.TransactionId = thirdPartyPaymentTransactionDto.ReferenceNumber;
                ReversalDetailList.Add(reversal);

                if (thirdPartyPaymentTransactionDto.TransactionFee?.Count > 0)
                {
                    // Only convenience fees are added. For reference "A" with fees Convenience "B"
                    // and Service "C", the list becomes "A", "B".
                    foreach (var feeDataDto in thirdPartyPaymentTransactionDto.TransactionFee.FindAll(x => x.TransactionFeeTypeId == (int)TransactionFeeEnumType.Convenience))
                    {
                        var reversalFee = new ReversalDetail();
                        reversalFee.TransactionId = feeDataDto.ReferenceNumber;
                        ReversalDetailList.Add(reversalFee);
                    }
                }
            }

            return this;
        }
    }
}
