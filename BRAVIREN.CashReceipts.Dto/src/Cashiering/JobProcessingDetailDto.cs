/*
 * One detail row of a job. JobId and JobDetailTypeId give the keys, and the virtual JobDetailType
 * and JobProcessing members hold the related objects, which may be null.
 */
using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class JobProcessingDetailDto : BaseDto
    {
        public Guid Id { get; set; }
        public Guid JobId { get; set; }
        public Guid TenantId { get; set; }
        public int JobDetailTypeId { get; set; }
        public string Detail { get; set; }

        public virtual JobDetailTypeDto JobDetailType { get; set; }
        public virtual JobProcessingDto JobProcessing { get; set; }
    }
}
