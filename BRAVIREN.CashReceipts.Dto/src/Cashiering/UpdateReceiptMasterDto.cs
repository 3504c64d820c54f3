/*
 * Extends the create master DTO with receipt id, number and update time. Required on the
 * non-nullable Guid and DateTimeOffset never fails, since they cannot be null, so default values
 * pass.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateReceiptMasterDto : CreateReceiptMasterDto
    {
        [Required]
        public DateTimeOffset UpdatedDate { get; set; }
        [Required]
        public Guid ReceiptId { get; set; }
        [Required]
        [MaxLength(ValidationConstants.ReceiptNumberMaxLength, ErrorMessage = "ReceiptNumberMaxLength")]
        public string ReceiptNumber { get; set; }

        
    }
}
