using System;

namespace BRAVIREN.CashReceipts.Dto.FileMapping
{
    /// <summary>
    /// Update FileMappingPaymentTypeCode Object to update.
    /// </summary>
    public class UpdateFileMappingPaymentTypeCodeDto : CreateFileMappingPaymentTypeCodeDto
    {
        /// <summary>
        /// Id is what uniquely identifies the object to update.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// UpdatedDate.
        /// </summary>
        public DateTimeOffset UpdatedDate { get; set; }
    }
}
