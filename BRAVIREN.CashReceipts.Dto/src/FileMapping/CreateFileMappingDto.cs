using BRAVIREN.Shared.Dto;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.FileMapping
{
    /// <summary>
    /// Create a FileMapping Object to add.
    /// </summary>
    public class CreateFileMappingDto : BaseDtoV2
    {
        /// <summary>
        /// Name of the File Mapping.
        /// </summary>
        [Required(ErrorMessage = "NameRequired")]
        [MaxLength(ValidationConstants.NameMaxLength, ErrorMessage = "NameMaxLength")]
        public string Name { get; set; }

        /// <summary>
        /// File mapping description.
        /// </summary>
        [MaxLength(ValidationConstants.DescriptionMaxLength, ErrorMessage = "DescriptionMaxLength")]
        public string Description { get; set; }

        /// <summary>
        /// Integration application Id (Code).
        /// </summary>
        public System.Guid? IntegrationApplicationId { get; set; }

        /// <summary>
        /// Mappings of predefined CCR fields to file fields.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        [MaxLength(int.MaxValue)]
        public List<FileMappingFieldConfigurationDto> Mappings { get; set; }

        /// <summary>
        /// File mapping definition id linked with the file mapping.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        public System.Guid FileMappingDefinitionId { get; set; }
        
        /// <summary>
        /// File format type id of the file mapping.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        public int FileFormatTypeId { get; set; }

        /// <summary>
        /// FileMappingPaymentTypeCodes
        /// </summary>
        public List<FileMappingPaymentTypeCodeDto> FileMappingPaymentTypeCodes { get; set; }
    }
}
