/*
 * Input for creating a register: a required name of up to 100 characters, a site location id and a
 * list of hardware.
 */
using BRAVIREN.Shared.Dto;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateRegisterDto : BaseDtoV2
    {
        [Required(ErrorMessage = "NameRequired")]
        [MaxLength(100, ErrorMessage = "NameMaxLength")]
        public string RegisterName { get; set; }

        public Guid SiteLocationId { get; set; }

        /// <summary>
        /// Not initialized, so this stays null unless a caller sets it.
        /// </summary>
        public List<HardwareDto> Hardwares { get; set; }
    }
}
