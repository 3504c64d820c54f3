using System;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    /// <summary>
    /// Holds the information relevant to void notification;
    /// </summary>
    public class VoidNotificationFailureDto : IDto
    {
        /// <summary>
        /// Receipt which failed for notification.
        /// </summary>        
        public Guid ReceiptId { get; set; }

        /// <summary>
        /// Contains the error information recieved from the response.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the application identifier to who we failed to notify.
        /// </summary>
        public int ApplicationId { get; set; }

        /// <summary>
        /// Gets or sets the name of the application to who we failed to notify.
        /// </summary>
        public string ApplicationName { get; set; }

        /// <summary>
        /// Types of possible error with the notification
        /// </summary>
        public VoidNotificationErrorType ErrorType { get; set; }
    }
}
