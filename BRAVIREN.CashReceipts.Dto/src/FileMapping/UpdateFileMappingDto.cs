using System;

namespace BRAVIREN.CashReceipts.Dto.FileMapping
{
    /// <summary>
    /// Update a FileMapping Object to and call.
    /// </summary>
    public class UpdateFileMappingDto : CreateFileMappingDto
    {
        /// <summary>
        /// Id of the file mapping.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// UpdatedDate.
        /// </summary>
        public DateTimeOffset UpdatedDate { get; set; }
    }
}
