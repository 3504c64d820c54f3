using System;
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Result of one provider call; exactly one of the Is flags or TransactionNotFound is expected
    /// to select the payment status.
    /// </summary>
    public class ThirdPartyPayResponse
    {
        /// <summary>
        /// Gets / Sets the id of the transaction as assigned by them (ccr).
        /// </summary>
        public string CCRTransactionId { get; set; }

        /// <summary>
        /// Gets / Sets merchant application based requested/partner generated reference number
        /// </summary>
        public string RefNum { get; set; }

        /// <summary>
        /// Gets / Sets the (partner ccr) based transaction/request processing status
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// Gets / Sets the (partner ccr) based transaction/request processing status
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Gets / Sets the error (partner cardpointe) associated with this transaction/request processing
        /// </summary>
        public string Error { get; set; }

        /// <summary>
        /// Gets / Sets the error (partner cardpointe generated) specific error code
        /// </summary>
        public string ErrorCode { get; set; }

        /// <summary>
        /// Gets / Sets the result (partner cardpointe generated) AVS check response
        /// </summary>
        public string AvsResult { get; set; }

        /// <summary>
        /// Gets / Sets the AVS response code 
        /// </summary>
        public string AvsResultCode { get; set; }

        /// <summary>
        /// Gets / Sets the verification response used for applications using Visa, MasterCard, Discover and Diners payment information
        /// </summary>
        public string CvvResult { get; set; }

        /// <summary>
        /// Gets / Sets the CVV response code
        /// </summary>
        public string CvvResultCode { get; set; }

        /// <summary>
        /// Gets / Sets the (partner cardpointe generated) masked card number.
        /// </summary>
        public string MaskedCardNumber { get; set; }

        /// <summary>
        /// Gets / Sets the (partner card pointe generated) cardholder name, if supplied during the process request, or if returned for an inquire response.
        /// </summary>
        /// <remarks>
        /// This property does not exist on the Verify or Void case,
        /// </remarks>
        public string CardholderName { get; set; }

        /// <summary>
        /// Gets the (partner card pointe generated) card expiration date, if supplied during the process request, or if returned for an inquire response.
        /// </summary>
        /// <remarks>
        /// This property does not exist on the Verify or Void case,
        /// </remarks>
        public string ExpirationDate { get; set; }

        /// <summary>
        /// Gets / Sets the (partner card pointe generated) description of the card associated with this transaction/request.
        /// </summary>
        public string CardType { get; set; }

        /// <summary>
        /// Gets / Sets the (partner card pointe generated) unique code associated with the approved transaction
        /// </summary>
        public string AuthCode { get; set; }


        /// <summary>
        /// Gets / Sets the (partner card pointe generated) amount of the authorization
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// Gets / Sets the boolean denoting whether the associated transaction/request processing was DECLINED.
        /// </summary>
        /// <remarks>
        /// Indicates that the user did not submit a correct result code to check against.
        /// </remarks>
        public bool IsDeclined { get; set; }

        /// <summary>
        /// Gets / Sets the boolean denoting whether the associated transaction/request processing was APPROVED.
        /// </summary>
        public bool IsApproved { get; set; }

        /// <summary>
        /// Gets / Sets the boolean denoting whether the associated transaction/request processing resulted in an ERROR.
        /// </summary>
        public bool IsErrored { get; set; }

        /// <summary>
        /// Gets / Sets the boolean denoting whether the assocaited transaction/request processing resulted in a VOID.
        /// </summary>
        public bool IsVoided { get; set; }

        /// <summary>
        /// Gets / Sets the date that transaction was processed.
        /// </summary>
        public string TransactionDate { get; set; }

        /// <summary>
        /// Gets / Sets the time of day that the transaction was processed.
        /// </summary>
        public string TransactionTime { get; set; }

        /// <summary>
        /// Gets / Sets the (partner ccr) Tracking Number.
        /// </summary>
        /// <remarks>
        /// This property is always returned as Null.
        /// </remarks>
        [Obsolete("No longer used.  Will be removed in future version.")]
        public string TrackingNumber { get; set; }

        /// <summary>
        /// Gets / Sets the ccr/tpp message regarding the processing of the associated transaction/request
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets / Sets any error messages.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets / Sets the flag denoting whether or not then transaction id was found.
        /// </summary>
        public bool TransactionNotFound { get; set; }

        /// <summary>
        /// Gets / Sets the fee associated with this transaction if applicable..
        /// </summary>
        public List<ThirdPartyPayFeeResponse> FeeResponses { get; set; }

        /// <summary>
        /// Gets / Sets whether or not this thirdpartypay response is for the primary payment transaction or not.
        /// </summary>
        public bool IsPrimaryTransaction { get; set; }

        /// <summary>
        /// Gets / Sets the requested action of this transactional process.
        /// </summary>
        public ThirdPartyPayActionType RequestedAction { get; set; }

        /// <summary>
        /// Initializes a default instance of the ThirdPartyPayResponse
        /// class.
        /// </summary>
        /// <remarks>
        /// Effectively a NOOP action.
        /// </remarks>
        public ThirdPartyPayResponse()
        {
            // A default response carries action None, so the Sale and Void checks in status
            // mapping do not match it.
            this.RequestedAction = ThirdPartyPayActionType.None;
        }

        /// <summary>
        /// Initializes a new instance of the ThirdPartyPayResponse
        /// class for the requested action.
        /// </summary>
        public ThirdPartyPayResponse(ThirdPartyPayActionType action)
        {
            // The requested action drives how the status mapping reads the result: the same
            // approval becomes status 7 for a Void but 2 otherwise.
            this.RequestedAction = action;
        }
    }

    /// <summary>
    /// Compares provider responses by CCR transaction id alone, so a Distinct over responses keeps
    /// one entry per provider transaction.
    /// </summary>
    public class CcrTransactionIdComparer : IEqualityComparer<ThirdPartyPayResponse>
    {
        public bool Equals(ThirdPartyPayResponse x, ThirdPartyPayResponse y)
        {
            // Two responses are equal when their CCR transaction ids match; two nulls count as
            // equal, and a null response is treated as having a null id.
            return x?.CCRTransactionId == y?.CCRTransactionId;
        }

        public int GetHashCode(ThirdPartyPayResponse obj)
        {
            // Unlike Equals, hashing rejects a null response outright.
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            // A null transaction id hashes to the fixed value 47, so all responses without an id
            // fall into one bucket and compare equal to each other.
            return obj.CCRTransactionId?.GetHashCode() ?? 47;
        }
    }
}
