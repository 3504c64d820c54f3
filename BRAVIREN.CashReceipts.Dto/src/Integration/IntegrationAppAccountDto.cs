/*
 * Describes one account from an integration application: its identifiers, address, amount and date
 * due, plus the notices, pending payments and deposits that go with it. Only AccountNumber is
 * required. AccountNumber, EntityName, EntityId and Id have length limits, and the other fields
 * are not validated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Integration {
    public class IntegrationAppAccountDto : IDto, IHaveApplicationId {
        [Required(ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.AccountNumberRequired))]
        [MaxLength(ValidationConstants.ReceiptLineItemAccountNumberMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.ReceiptLineItemAccountNumberMaxLength))]
        public string AccountNumber { get; set; }
        public string Description { get; set; }
        public string Address { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        [MaxLength(ValidationConstants.EntityNameMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.EntityNameMaxLength))]
        public string EntityName { get; set; }
        [MaxLength(ValidationConstants.EntityIdMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.EntityIdMaxLength))]
        public string EntityId { get; set; }
        /// <summary>
        /// ApplicationId satisfies the IHaveApplicationId interface.
        /// </summary>
        public int ApplicationId { get; set; }

        public string SubModule { get; set; }

        /// <summary>
        /// Nullable, so an account may have no due date.
        /// </summary>
        public DateTime? DateDue { get; set; }

        /// <summary>
        /// AmountDue has no range validation, so zero or negative values pass.
        /// </summary>
        public decimal AmountDue { get; set; }

        /// <summary>
        /// Id is bounded by the receipt line item source system key length, not by an account
        /// length.
        /// </summary>
        [MaxLength(ValidationConstants.ReceiptLineItemSourceSystemKeyMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.ReceiptLineItemSourceSystemKeyMaxLength))]
        public string Id { get; set; }

        /// <summary>
        /// Both flags default to false.
        /// </summary>
        public bool DisableAutoAddChargesToCart { get; set; }

        public bool AllowZeroBalancePayments { get; set; }

        /// <summary>
        /// List of notices that need to be shown when adding the charges to the cart
        /// </summary>
        public List<NoticeDto> AccountNotices { get; set; }

        /// <summary>
        /// List of pending payments to notify the integration site of
        /// </summary>
        public List<ChargePendingPaymentDto> PendingPayments { get; set; }

        /// <summary>
        /// List of deposits for this account
        /// </summary>
        public List<AccountFundDto> Deposits { get; set; }
    }
}
