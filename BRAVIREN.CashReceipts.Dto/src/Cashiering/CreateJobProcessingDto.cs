/*
 * Describes a job to run or record: its scheduled, start and completion times, status and type
 * ids, an optional reference id and a required context string.
 */
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateJobProcessingDto : BaseDtoV2
    {
        /// <summary>
        /// Start and Completed are nullable. Scheduled is not, so it holds DateTimeOffset.MinValue
        /// when unset.
        /// </summary>
        public DateTimeOffset? Start { get; set; }
        public DateTimeOffset Scheduled { get; set; }
        public DateTimeOffset? Completed { get; set; }

        [MaxLength(255, ErrorMessage = "DescriptionMaxLength")]
        public string Description { get; set; }

        public int JobStatusTypeId { get; set; }

        public int JobTypeId { get; set; }

        public Guid? ReferenceId { get; set; }

        [Required(ErrorMessage = "Required")]
        public string Context { get; set; }
    }
}
