/*
 * Turns a fee result into a third-party pay fee response.
 */
using BRAVIREN.CashReceipts.Dto.Cashiering;

namespace BRAVIREN.CashReceipts.Dto.VelnovioHub
{
    public class VelnovioHubTransactionResultFee : VelnovioHubTransactionResultBase
    {
        /// <summary>
        /// Converts the type to its equivalent
        /// ThirdPartyPayFeeResponseType type
        /// </summary>
        /// <returns>The converted result</returns>
        public ThirdPartyPayFeeResponse ConvertToThirdPartyPayFeeResponse()
        {
            // ServiceFee "Y" or "y" maps to Convenience, and any other value, null included, maps
            // to Service. A null AuthorizationCode becomes empty, while Code and RefNum are copied
            // even when null. The amount is formatted in the current culture.
            return new ThirdPartyPayFeeResponse
            {
                Amount = TotalAmount.ToString(),
                AuthCode = AuthorizationCode != null ? AuthorizationCode : string.Empty,
                Code = FeeCode,
                RefNum = TransactionId,
                TransactionFeeTypeId = "Y".Equals(ServiceFee, System.StringComparison.OrdinalIgnoreCase) ?
                (int)TransactionFeeEnumType.Convenience : (int)TransactionFeeEnumType.Service
            };
        }
    }
}
