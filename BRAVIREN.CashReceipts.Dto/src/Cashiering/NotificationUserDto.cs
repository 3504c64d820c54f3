/*
 * Ties one user name to a notification by NotificationId, with a nullable CompletedDate for that
 * user.
 */
using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class NotificationUserDto : IDto
    {
        public Guid TenantId { get; set; }
        public Guid Id { get; set; }
        public Guid NotificationId { get; set; }
        public string Username { get; set; }
        public DateTimeOffset? CompletedDate { get; set; }
    }
}
