using BRAVIREN.Shared.Dto;
using System;
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto.FileMapping
{
    /// <summary>
    /// Both lists start empty, so callers can add errors and results without null checks.
    /// </summary>
    public class ImportConfigurationTestResultDto
    {
        /// <summary>
        /// FileMapping which is being tested.
        /// </summary>
        public Guid FileMappingId { get; set; }

        /// <summary>
        /// Invalid File imported.
        /// </summary>
        public bool InvalidFile { get; set; }

        /// <summary>
        /// Errors which occurred.
        /// </summary>
        public List<PAError> Errors { get; set; } = new List<PAError>();

        /// <summary>
        /// Results of mapping CCR field to given value.
        /// </summary>
        public List<FieldMappingResultDto> FieldMappingResults { get; set; } = new List<FieldMappingResultDto>();
    }
}
