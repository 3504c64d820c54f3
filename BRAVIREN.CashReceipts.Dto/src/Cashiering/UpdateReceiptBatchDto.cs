/*
 * Adds the batch id, update time, a required length-capped batch number, and close and source
 * posting dates that stay null until set.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateReceiptBatchDto : CreateReceiptBatchDto
    {
        public DateTimeOffset UpdatedDate { get; set; }

        public Guid ReceiptBatchId { get; set; }

        [Required]
        [MaxLength(ValidationConstants.BatchNumberMaxLength, ErrorMessage = "BatchNumberMaxLength")]

        public string BatchNumber { get; set; }
        public DateTimeOffset? CloseDate { get; set; }
        public DateTimeOffset? SourceSystemPostDate { get; set; }
    }
}
