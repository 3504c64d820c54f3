/*
 * Links a payment type code to an application id within a tenant. CreatePaymentTypeCodeDto holds a
 * list of these.
 */
using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class PaymentTypeCodeApplicationDto : BaseDto
    {
        public Guid TenantId { get; set; }
        public Guid Id { get; set; }
        public Guid PaymentTypeCodeId { get; set; }
        public int ApplicationId { get; set; }
    }
}
