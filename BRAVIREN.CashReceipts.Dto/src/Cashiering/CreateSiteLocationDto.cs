/*
 * Input for a site location: a required code, an optional description of up to 200 characters, a
 * default flag, and lists of registers, hardware and cash drawers.
 */
using BRAVIREN.Shared.Dto;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateSiteLocationDto : BaseDtoV2
    {
        [Required(ErrorMessage = "Required")]
        [MaxLength(ValidationConstants.NameMaxLength, ErrorMessage = "NameMaxLength")]
        public string Code { get; set; }

        [MaxLength(200, ErrorMessage = "NameMaxLength")]
        public string Description { get; set; }

        public bool IsDefault { get; set; }

        /// <summary>
        /// Each of the three lists starts empty rather than null, so callers can add items without
        /// a null check.
        /// </summary>
        public List<RegisterDto> Register { get; set; } = new List<RegisterDto>();

        public List<HardwareDto> Hardware { get; set; } = new List<HardwareDto>();

        public List<CashDrawerDto> CashDrawer { get; set; } = new List<CashDrawerDto>();
    }
}
