/*
 * Adds UpdatedDate and a JobId to the job create fields.
 */
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateJobProcessingDto : CreateJobProcessingDto
    {
        public DateTimeOffset UpdatedDate { get; set; }
        public Guid JobId { get; set; }
    }
}
