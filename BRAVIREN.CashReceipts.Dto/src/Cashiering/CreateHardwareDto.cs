/*
 * Holds the fields to create a hardware device at a site location under a hardware configuration,
 * with an optional list of registers. UpdateHardwareDto adds Id and UpdatedDate.
 */
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateHardwareDto : BaseDtoV2
    {
        [Required(ErrorMessage = "Required")]
        [MaxLength(ValidationConstants.NameMaxLength, ErrorMessage = "NameMaxLength")]
        public string Name { get; set; }

        [MaxLength(ValidationConstants.DescriptionMaxLength, ErrorMessage = "DescriptionMaxLength")]
        public string Description { get; set; }

        /// <summary>
        /// Typed dynamic, so any JSON shape is accepted. Required only rejects a null value here,
        /// not an empty object.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        public dynamic UserSettings { get; set; }

        public Guid HardwareConfigurationId { get; set; }

        public Guid SiteLocationId { get; set; }

        public List<RegisterDto> Registers { get; set; }
    }
}
