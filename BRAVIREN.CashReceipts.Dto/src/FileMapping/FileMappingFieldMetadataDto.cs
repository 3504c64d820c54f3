using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.FileMapping
{
    public class FileMappingFieldMetadataDto
    {
        /// <summary>
        /// System field type.
        /// </summary>
        public int SystemField { get; set; }

        /// <summary>
        /// Description of the system field.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Data Sample
        /// </summary>
        public string SampleData { get; set; }

        /// <summary>
        /// Is required by file mapping.
        /// </summary>
        public bool IsRequired { get; set; }

        public FileMappingFieldMetadataDto() { }

        /// <summary>
        /// Fields are required unless stated otherwise, and they have no sample data by default.
        /// </summary>
        public FileMappingFieldMetadataDto(FileMappingFieldEnumType systemField, string description, bool isRequired = true, string sampleData = null)
        {
            // Cast through short, the same way as in FileMappingFieldConfigurationDto.
            SystemField = (short)systemField;
            Description = description;
            IsRequired = isRequired;
            SampleData = sampleData;
        }
    }
}
