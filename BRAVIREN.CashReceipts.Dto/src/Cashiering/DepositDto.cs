/*
 * Read model for a deposit. It extends UpdateDepositDto with audit fields and computed totals,
 * counts, a job flag and a status name. The computed members have private setters plus
 * [JsonProperty], which lets Newtonsoft.Json fill them during deserialization while other code
 * cannot assign them.
 */
using Newtonsoft.Json;
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class DepositDto : UpdateDepositDto
    {
        public DateTimeOffset CreatedDate { get; set; }

        /// <summary>
        /// This MaxLength has no custom ErrorMessage, so the attribute's default message is used.
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }

        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }

        [JsonProperty]
        public decimal BatchTotal { get; private set; }

        [JsonProperty]
        public decimal CreditTotal { get; private set; }

        [JsonProperty]
        public int ReceiptCount { get; private set; }

        [JsonProperty]
        public int SubmissionCount { get; private set; }

        [JsonProperty]
        public int BatchCount { get; private set; }

        [JsonProperty]
        public bool HasJobs { get; private set; }

        [JsonProperty]
        public string DepositStatusTypeName { get; private set; }

        public bool ApplicationExportRecordsUpdated { get; set; }

        public DepositDto() { }

    }
}
