/*
 * Adds a source system key to the line item for posting; null fails validation but an empty string
 * passes, and length is capped.
 */
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class ReceiptLineItemDtoForPosting : ReceiptLineItemDto
    {
        [MaxLength(ValidationConstants.ReceiptLineItemSourceSystemKeyMaxLength, ErrorMessage = "ReceiptLineItemSourceSystemKeyMaxLength")]
        [Required(ErrorMessage = "SourceSystemKeyRequired", AllowEmptyStrings = true)]
        public string SourceSystemKey { get; set; }
    }
}
