/*
 * Holds the fields for creating a notification: an optional reference id, a length-limited
 * message, a notification type id and an optional completion date. UpdateNotificationDto extends
 * it.
 */
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateNotificationDto : BaseDtoV2
    {
        public Guid? ReferenceNumber { get; set; }

        [MaxLength(ValidationConstants.NotificationMessageMaxLength, ErrorMessage = "NotificationMessageMaxLength")]
        public string Message { get; set; }

        public int NotificationTypeId { get; set; }

        public DateTimeOffset? CompletedDate { get; set; }

    }
}
