/*
 * Adds the creation time and audit user names to the fields inherited from the job update model.
 */
using Newtonsoft.Json;
using BRAVIREN.CashReceipts.Resources;
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Read model for a job, with audit user names.
    /// </summary>
    public class JobProcessingDto : UpdateJobProcessingDto
    {
        public DateTimeOffset CreatedDate { get; set; }

        /// <summary>
        /// MaxLength is checked only when validation runs; it does not shorten a longer value when
        /// it is assigned.
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }

        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }

        public JobProcessingDto() { }
    }
}
