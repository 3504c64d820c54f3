/*
 * Carries the fields needed to open a receipt batch, with length limits on name, description and
 * cashier name and a required cashier name. The update and full batch DTOs inherit from it, so
 * these rules and the status default apply to them as well.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{

    public class CreateReceiptBatchDto : BaseDtoV2
    {
        [MaxLength(ValidationConstants.BatchNameMaxLength, ErrorMessage = "BatchNameMaxLength")]
        public string BatchName { get; set; }

        [MaxLength(ValidationConstants.BatchDescriptionMaxLength, ErrorMessage = "BatchDescriptionMaxLength")]
        public string BatchDescription { get; set; }

        public DateTimeOffset OpenDate { get; set; }

        [Required(ErrorMessage = "CashierNameRequired")]
        [MaxLength(ValidationConstants.CashierNameMaxLength, ErrorMessage = "CashierNameMaxLength")]
        public string CashierName { get; set; }

        public Guid? DefaultReceiptTemplateId { get; set; }
        public bool CanAddManualReceipt { get; set; }

        /// <summary>
        /// Starts as Ready unless the caller sets another status; the enum is stored as its int
        /// value.
        /// </summary>
        public int ReceiptBatchStatusType { get; set; } = (int)ReceiptBatchStatusEnumType.Ready;
        public Guid? CashDrawerId { get; set; }
        public Guid? CashDrawerSessionId { get; set; }
    }
}
