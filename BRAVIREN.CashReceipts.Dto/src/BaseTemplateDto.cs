/*
 * Holds the validated fields shared by template DTOs: a required name of at most 100 characters,
 * an optional description of at most 255, and the template body itself. Each error message is the
 * resource key's name produced by nameof, such as "NameRequired", not its localized text.
 */
using BRAVIREN.Shared.Dto;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto
{
    public class BaseTemplateDto : BaseDtoV2
    {
        /// <summary>
        /// Template Name
        /// </summary>
        [Required(ErrorMessage = nameof(ValidationResources.NameRequired))]
        [MaxLength(100, ErrorMessage = nameof(ValidationResources.NameMaxLength))]
        public string TemplateName { get; set; }

        /// <summary>
        /// Template Description
        /// </summary>
        [MaxLength(255, ErrorMessage = nameof(ValidationResources.DescriptionMaxLength))]
        public string TemplateDescription { get; set; }

        /// <summary>
        /// Template Desc (JSON Format)
        /// </summary>
        [Required(ErrorMessage = "Required")]
        [MaxLength(int.MaxValue)]
        public string Template { get; set; }
    }
}
