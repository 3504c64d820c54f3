/*
 * Carries a receipt submitted by an external application: tenant, date, comment, line items,
 * payment infos, total, change due, payer name and the source application id.
 */
using BRAVIREN.CashReceipts.Dto;
using BRAVIREN.Shared.Dto;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    public class ExternalReceiptDto : IDto
    {
        public Guid TenantId { get; set; }
        public DateTime ReceiptDate { get; set; }

        [MaxLength(ValidationConstants.ReceiptCommentMaxLength, ErrorMessage = nameof(ValidationResources.ReceiptCommentMaxLength))]
        public string Comment { get; set; }

        /// <summary>
        /// MinLength rejects an empty list but accepts a null one, since neither list also has
        /// Required.
        /// </summary>
        [MinLength(1, ErrorMessage = nameof(ValidationResources.ReceiptLineItemsRequired))]
        public List<ExternalReceiptLineItemDto> LineItems { get; set; }

        [MinLength(1, ErrorMessage = nameof(ValidationResources.ReceiptPaymentInfosRequired))]
        public List<ExternalPaymentInfoDto> PaymentInfos { get; set; }

        [Obsolete("Enum has been deprecated. Use the ApplicationId property instead.")]
        public ReceiptSourceEnumType? SourceType { get; set; }
        
        /// <summary>
        /// Total and ChangeDue are taken as given; nothing in this class computes them from the
        /// line items or payment infos.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        public decimal Total { get; set; }

        public decimal ChangeDue { get; set; }

        [MaxLength(ValidationConstants.PayerNameMaxLength, ErrorMessage = nameof(ValidationResources.PayerNameMaxLength))]
        public string PayerName { get; set; }

        public int? ApplicationId { get; set; }
    }
}
