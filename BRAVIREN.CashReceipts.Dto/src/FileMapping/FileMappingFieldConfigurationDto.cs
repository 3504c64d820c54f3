/*
 * Maps one system field, held as an int, to the name of a field in an imported file.
 */
using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.FileMapping
{
    public class FileMappingFieldConfigurationDto
    {
        public FileMappingFieldConfigurationDto() { }

        public FileMappingFieldConfigurationDto(FileMappingFieldEnumType systemField, string fileFieldName)
        {
            // The enum passes through short before it is widened to the int property.
            SystemField = (short)systemField;
            // A null file field name throws, while an empty one is accepted.
            FileFieldName = fileFieldName ?? throw new ArgumentNullException(nameof(fileFieldName));
        }

        /// <summary>
        /// System field type.
        /// </summary>
        public int SystemField { get; set; }

        /// <summary>
        /// File Field Name
        /// </summary>
        public string FileFieldName { get; set; }
    }
}
