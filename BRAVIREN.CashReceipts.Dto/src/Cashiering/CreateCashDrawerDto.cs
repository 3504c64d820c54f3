/*
 * Request body for creating a cash drawer, carrying its code, an optional description and float,
 * and the site it belongs to.
 */
using System;
using BRAVIREN.Shared.Dto;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateCashDrawerDto : BaseDtoV2
    {
        /// <summary>
        /// Code is mandatory and capped by the name length limit, not by a separate code limit.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        [MaxLength(ValidationConstants.NameMaxLength, ErrorMessage = "NameMaxLength")]
        public string Code { get; set; }

        [MaxLength(ValidationConstants.DescriptionMaxLength, ErrorMessage = "DescriptionMaxLength")]
        public string Description { get; set; }

        /// <summary>
        /// Null means no daily float is set for this drawer.
        /// </summary>
        public decimal? DailyFloat { get; set; }

        public Guid SiteLocationId { get; set; }

    }
}
