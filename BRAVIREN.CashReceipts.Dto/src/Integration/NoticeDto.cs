/*
 * Holds an account notice's type, title and message, and fills whichever of title and message is
 * null or empty from localized resources chosen by the type.
 */
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    public class NoticeDto : IDto
    {
        public NoticeType NoticeType { get; set; }
        public string NoticeTitle { get; set; }
        public string NoticeMessage { get; set; }

        /// <summary>
        /// Must be called explicitly; values already set, including whitespace-only ones, are kept.
        /// Titles come from GeneralResources and messages from MessageResources.
        /// </summary>
        public void SetDefaults()
        {
            switch (this.NoticeType)
            {
                case NoticeType.NoChecks:
                    NoticeTitle = !string.IsNullOrEmpty(NoticeTitle) ? NoticeTitle : GeneralResources.AccountNoticeNoChecks;
                    NoticeMessage = !string.IsNullOrEmpty(NoticeMessage) ? NoticeMessage : MessageResources.AccountNoticeNoChecks;
                    break;
                // Example: NoCards with title "Hold" and a null message keeps "Hold" and gets the
                // NoCards message resource.
                case NoticeType.NoCards:
                    NoticeTitle = !string.IsNullOrEmpty(NoticeTitle) ? NoticeTitle : GeneralResources.AccountNoticeNoCards;
                    NoticeMessage = !string.IsNullOrEmpty(NoticeMessage) ? NoticeMessage : MessageResources.AccountNoticeNoCards;
                    break;
                case NoticeType.StopPayment:
                    NoticeTitle = !string.IsNullOrEmpty(NoticeTitle) ? NoticeTitle : GeneralResources.AccountNoticeStopPayment;
                    NoticeMessage = !string.IsNullOrEmpty(NoticeMessage) ? NoticeMessage : MessageResources.AccountNoticeStopPayment;
                    break;
                // Any type without its own case gets the generic default title and message.
                default:
                    NoticeTitle = !string.IsNullOrEmpty(NoticeTitle) ? NoticeTitle : GeneralResources.AccountNoticeDefaultTitle;
                    NoticeMessage = !string.IsNullOrEmpty(NoticeMessage) ? NoticeMessage : MessageResources.AccountNoticeDefaultMessage;
                    break;
            }
        }
    }


}
