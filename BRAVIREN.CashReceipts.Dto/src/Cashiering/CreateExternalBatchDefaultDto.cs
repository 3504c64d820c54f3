/*
 * Holds per-integration-application batch defaults: a required cashier name, a payment type code,
 * a close-out time and an optional batch name prefix.
 */
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateExternalBatchDefaultDto : BaseDtoV2
    {
        /// <summary>
        /// Required rejects null and, by default, empty or whitespace-only strings as well.
        /// </summary>
        [Required(ErrorMessage = "CashierNameRequired")]
        [MaxLength(ValidationConstants.CashierNameMaxLength, ErrorMessage = "CashierNameMaxLength")]
        public string CashierName { get; set; }

        public Guid PaymentTypeCodeId { get; set; }

        /// <summary>
        /// A TimeSpan with no date part attached.
        /// </summary>
        public TimeSpan CloseOutTime { get; set; }

        [MaxLength(ValidationConstants.BatchNamePrefixMaxLength, ErrorMessage = "BatchNamePrefixMaxLength")]
        public string BatchNamePrefix { get; set; }

        public Guid IntegrationApplicationId { get; set; }
    }
}
