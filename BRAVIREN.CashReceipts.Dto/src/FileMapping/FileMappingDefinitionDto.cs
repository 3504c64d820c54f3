using BRAVIREN.Shared.Dto;
using System;
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto.FileMapping
{
    /// <summary>
    /// Describes the system fields a mapping type offers. Configuration holds one metadata entry
    /// per system field.
    /// </summary>
    public class FileMappingDefinitionDto : IDto
    {
        /// <summary>
        /// Id of the file mapping definition.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// File mapping type (ie OpenText or Financial Import) which is linked with the file mapping.
        /// </summary>
        public FileMappingEnumType FileMappingTypeId { get; set; }

        /// <summary>
        /// Configuration Json.
        /// </summary>
        public List<FileMappingFieldMetadataDto> Configuration { get; set; }
    }
}
