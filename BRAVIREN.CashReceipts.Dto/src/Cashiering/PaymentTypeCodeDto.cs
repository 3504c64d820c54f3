using Newtonsoft.Json;
using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class PaymentTypeCodeDto : UpdatePaymentTypeCodeDto
    {
        public DateTimeOffset CreatedDate { get; set; }

        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }

        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }

        /// <summary>
        /// Gets the instance of StatusType enum using the value returned from StatusType in the UpdateBaseDto.
        /// </summary>
        public StatusType StatusTypeVal => (StatusType)StatusType;

        public CardProviderReferenceDto CardProviderReference { get; set; }
    }
}
