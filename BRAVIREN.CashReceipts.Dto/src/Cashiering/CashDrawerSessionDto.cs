/*
 * Describes one cashier's session on a cash drawer within a tenant, running from a start time to
 * an optional end time, with the drawer id and optionally the drawer itself.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CashDrawerSessionDto : IDto
    {
        public Guid TenantId { get; set; }

        public Guid Id { get; set; }

        [Required(ErrorMessage = "Required")]
        [MaxLength(ValidationConstants.CashierNameMaxLength, ErrorMessage = "CashierNameMaxLength")]
        public string CashierName { get; set; }

        public Guid CashDrawerId { get; set; }

        public DateTimeOffset StartDateTime { get; set; }

        public DateTimeOffset? EndDateTime { get; set; }

        public CashDrawerDto CashDrawer { get; set; }
    }
}
