/*
 * Read model for a payment transaction. It extends UpdatePaymentTransactionDto with the creation
 * date, the creator and updater user names, and the related PaymentTypeCodeDto, which is null
 * unless set.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class PaymentTransactionDto : UpdatePaymentTransactionDto
    {
        public DateTimeOffset CreatedDate { get; set; }

        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }

        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }

        public PaymentTypeCodeDto PaymentTypeCode { get; set; }

        public PaymentTransactionDto() { }
    }
}
