/*
 * Carries a new receipt header: its batch, optional register and template, dates, money totals and
 * payer text. Only PayerName and ReceiptComment have checks; the amounts and ids take any value,
 * including negatives and empty Guids.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Create shape of a receipt header.
    /// </summary>
    public class CreateReceiptMasterDto : BaseDtoV2
    {
        /// <summary>
        /// Required on a non-nullable Guid never fails; an empty Guid still passes.
        /// </summary>
        [Required]
        public Guid ReceiptBatchId { get; set; }
        public Guid? RegisterId { get; set; }
        public Guid? ReceiptTemplateId { get; set; }
        public DateTimeOffset ReceiptDate { get; set; }
        public int ReceiptStatusTypeId { get; set; }
        public decimal Total { get; set; }
        public decimal ChangeDue { get; set; }
        [MaxLength(ValidationConstants.PayerNameMaxLength, ErrorMessage = "PayerNameMaxLength")]
        public string PayerName { get; set; }
        [MaxLength(ValidationConstants.ReceiptCommentMaxLength, ErrorMessage = "ReceiptCommentMaxLength")]
        public string ReceiptComment { get; set; }
        public int ReceiptOriginationTypeId { get; set; }
        /// <summary>
        /// Non-nullable with no check, so an absent value arrives as an empty Guid.
        /// </summary>
        public Guid IntegrationApplicationId { get; set; }
        public decimal RoundingAmount { get; set; }
        public decimal ChangeDueRoundingAmount { get; set; }
    }
}
