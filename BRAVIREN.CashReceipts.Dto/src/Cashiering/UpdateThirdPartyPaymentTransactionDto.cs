/*
 * Adds an id and an update date to the third-party payment transaction fields, and merges a
 * ThirdPartyPayResponse into them. UpdateSaleTransactionFrom copies card and amount data only for
 * a sale response or a pending transaction. It then trims the error code and message to their
 * length limits and keeps any reference and CCR transaction ids that are already set. Last, it
 * calls SetTPPStatusType, which turns the response flags and the requested action into a status
 * id. That step has to run last because it reads the error code that was just set.
 */
using System;
using System.Linq;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateThirdPartyPaymentTransactionDto : CreateThirdPartyPaymentTransactionDto
    {
        /// <summary>
        /// Gets / Sets the tpp transaction id.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the updated date for this third party payment transaction.
        /// </summary> 
        public DateTimeOffset UpdatedDate { get; set; }

        /// <summary>
        /// Updates the sale transaction from the <see cref="ThirdPartyPayResponse"/>
        /// respnose.
        /// </summary>
        public void UpdateSaleTransactionFrom(ThirdPartyPayResponse tpppResponse)
        {
            // A null response throws before any field has changed.
            if (tpppResponse == null) throw new ArgumentNullException("tpppResponse");

            // Transposed the gathered tp pp status provided. This is why all the null coallising operators are invoked.
            if (tpppResponse.RequestedAction == ThirdPartyPayActionType.Sale || this.ThirdPartyPaymentStatusTypeId == (int)ThirdPartyPaymentStatusEnumType.Pending)
            {
                // The pending check reads the status from before this update. A response for any
                // other action, on a transaction that is not pending, leaves the card details and
                // amount as they were.
                this.AuthorizationCode = tpppResponse.AuthCode;
                this.Amount = tpppResponse.Amount;
                this.CardType = tpppResponse.CardType;
                this.MaskedCardNumber = tpppResponse.MaskedCardNumber;
            }
                  
            // A null ErrorCode falls back to Result. The value is then cut to the error code
            // length limit, and a null value stays null.
            this.ErrorCode = tpppResponse.ErrorCode ?? tpppResponse.Result;
            this.ErrorCode = this.ErrorCode?.Length > ValidationConstants.TransactionErrorCodeMaxLength ? this.ErrorCode.Substring(0, ValidationConstants.TransactionErrorCodeMaxLength) : this.ErrorCode;

            this.ErrorMessage = tpppResponse.ErrorMessage;
            // For example, a 1,200-character message keeps only its first 999 characters.
            this.ErrorMessage = this.ErrorMessage?.Length > 999 ? this.ErrorMessage.Substring(0, 999) : this.ErrorMessage;

            // Values that are already set win. The response only fills these ids while they are
            // still null, so a later response never replaces them.
            this.ReferenceNumber = this.ReferenceNumber ?? tpppResponse.RefNum;
            this.CcrTransactionId = this.CcrTransactionId ?? tpppResponse.CCRTransactionId;

            SetTPPStatusType(tpppResponse);
        }
               

        private void SetTPPStatusType(ThirdPartyPayResponse tpppResponse)
        {
            // Branch order decides the result. An approval, or the already-voided error code,
            // comes before declined, voided, not found and errored. Each branch except IsVoided
            // picks its void-specific status when the requested action was Void. If no flag
            // matches, the status id is left unchanged.
            if (tpppResponse.IsApproved || this.ErrorCode == ThirdPartyPayConstants.CardknoxAlreadyVoided)
            {
                this.ThirdPartyPaymentStatusTypeId = tpppResponse.RequestedAction == ThirdPartyPayActionType.Void ? (int)ThirdPartyPaymentStatusEnumType.Voided : (int)ThirdPartyPaymentStatusEnumType.Approved;
            }
            else if (tpppResponse.IsDeclined)
            {
                this.ThirdPartyPaymentStatusTypeId = tpppResponse.RequestedAction == ThirdPartyPayActionType.Void ? (int)ThirdPartyPaymentStatusEnumType.VoidDeclined : (int)ThirdPartyPaymentStatusEnumType.Declined;
            }
            else if (tpppResponse.IsVoided)
            {
                this.ThirdPartyPaymentStatusTypeId = (int)ThirdPartyPaymentStatusEnumType.Voided;
            }
            else if (tpppResponse.TransactionNotFound)
            {
                this.ThirdPartyPaymentStatusTypeId = tpppResponse.RequestedAction == ThirdPartyPayActionType.Void ? (int)ThirdPartyPaymentStatusEnumType.VoidError : (int)ThirdPartyPaymentStatusEnumType.Canceled;
            }
            else if (tpppResponse.IsErrored)
            {
                this.ThirdPartyPaymentStatusTypeId = tpppResponse.RequestedAction == ThirdPartyPayActionType.Void ? (int)ThirdPartyPaymentStatusEnumType.VoidError : (int)ThirdPartyPaymentStatusEnumType.Error;
            }
        }
    }
}
