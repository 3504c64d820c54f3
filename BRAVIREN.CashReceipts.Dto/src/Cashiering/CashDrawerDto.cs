/*
 * Extends the editable cash drawer with audit names and date, the assigned user name capped by the
 * cashier name limit, the site location code and object, and an in-use flag.
 */
using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CashDrawerDto : UpdateCashDrawerDto
    {
        public DateTimeOffset CreatedDate { get; set; }
        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }
        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }
        /// <summary>
        /// Shares the same limit and error key as CashDrawerSessionDto.CashierName.
        /// </summary>
        [MaxLength(ValidationConstants.CashierNameMaxLength, ErrorMessage = "CashierNameMaxLength")]
        public string CashDrawerUserName { get; set; }

        public string SiteLocationCode { get; set; }

        public virtual SiteLocationDto SiteLocation { get; set; }
        public bool InUse { get; set; }
    }
}
