using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.FileMapping
{
    /// <summary>
    /// File mapping object to relay information to the UI.
    /// </summary>
    public class FileMappingDto : UpdateFileMappingDto
    {
        /// <summary>
        /// Created date.
        /// </summary>
        public DateTimeOffset CreatedDate { get; set; }

        /// <summary>
        /// User who created the object.
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }

        /// <summary>
        /// User who made last change on the object.
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }

        /// <summary>
        /// Configuration Json.
        /// </summary>
        public FileMappingDefinitionDto FileMappingDefinition { get; set; }

        /// <summary>
        /// Application name.
        /// </summary>
        public string ApplicationName { get; set; }
    }
}
