/*
 * Describes a pending payment against a charge: date, payer, receipt number and an amount that
 * must be at least 0.01 to pass validation, so 0.00 fails.
 */
using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    public class ChargePendingPaymentDto : IDto
    {
        public DateTime Date { get; set; }

        [Required(ErrorMessage = nameof(ValidationResources.ChargePendingPaymentAmountRequired))]
        [Range(0.01, (double)decimal.MaxValue, ErrorMessage = nameof(ValidationResources.ChargePendingPaymentAmountRange))]
        public decimal Amount { get; set; }

        public string PayerName { get; set; }

        public string ReceiptNumber { get; set; }
    }
}
