/*
 * Request body for creating a receipt draft for a tenant. Validation needs a cashier name that is
 * not null, empty or whitespace and within its configured length, an optional payer name within
 * its limit, and a non-null charge list with at least one entry. The Ccr alias names the parent
 * Dto namespace.
 */
using BRAVIREN.Shared.Dto;
using Ccr = BRAVIREN.CashReceipts.Dto;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    public class CreateReceiptDraftDto : IDto
    {
        public CreateReceiptDraftDto()
        {
        }

        public System.Guid TenantId { get; set; }

        [Required(AllowEmptyStrings = false, ErrorMessage = nameof(Ccr.ValidationResources.CashierNameRequired))]
        [MaxLength(ValidationConstants.CashierNameMaxLength, ErrorMessage = nameof(ValidationResources.CashierNameMaxLength))]
        public string CashierName { get; set; }

        [MaxLength(ValidationConstants.PayerNameMaxLength, ErrorMessage = nameof(ValidationResources.PayerNameMaxLength))]
        public string PayerName { get; set; }

        [Required]
        [MinLength(1, ErrorMessage = nameof(ValidationResources.ChargesMinLength))]
        public List<Ccr.Integration.ChargeMasterDto> Charges { get; set; }
    }
}
