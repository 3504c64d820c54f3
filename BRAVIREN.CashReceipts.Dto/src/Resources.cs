/*
 * Exposes the cash-receipts validation and account-notice texts as public static string
 * properties, which is the shape data annotations look up by name when given
 * ErrorMessageResourceType. ErrorMessages only forwards each name to the matching
 * ValidationResources entry, except Required, which comes from SharedValidationResources. This
 * lets annotations name one type while the wording lives elsewhere. GeneralResources and
 * MessageResources hold fixed English text paired by property name, so each notice kind has one
 * title and one message.
 */
using BRAVIREN.CashReceipts.Dto;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Resources
{
    /// <summary>
    /// Messages read by the data annotations through ErrorMessageResourceType; the texts are those
    /// of ValidationResources, and Required is the shared one.
    /// </summary>
    public static class ErrorMessages
    {
        /// <summary>
        /// Each property is expression-bodied, so every read goes back to ValidationResources and
        /// nothing is cached here. A new message must also get a forwarding line in this class
        /// before an annotation can name it.
        /// </summary>
        public static string AccountNumberRequired => ValidationResources.AccountNumberRequired;
        public static string AmountGreaterThanZero => ValidationResources.AmountGreaterThanZero;
        public static string AmountToPayRange => ValidationResources.AmountToPayRange;
        public static string ApiKeyMaxLength => ValidationResources.ApiKeyMaxLength;
        public static string BatchNameMaxLength => ValidationResources.BatchNameMaxLength;
        public static string CashierNameMaxLength => ValidationResources.CashierNameMaxLength;
        public static string CashierNameRequired => ValidationResources.CashierNameRequired;
        public static string ChargeAmountDueRange => ValidationResources.ChargeAmountDueRange;
        public static string ChargeAmountDueRequired => ValidationResources.ChargeAmountDueRequired;
        public static string ChargeSubModuleMaxLength => ValidationResources.ChargeSubModuleMaxLength;
        public static string EntityIdMaxLength => ValidationResources.EntityIdMaxLength;
        public static string EntityNameMaxLength => ValidationResources.EntityNameMaxLength;
        public static string FileRequired => ValidationResources.FileRequired;
        public static string HostUrlIsRequired => ValidationResources.HostUrlIsRequired;
        public static string HostUrlMaxLength => ValidationResources.HostUrlMaxLength;
        public static string ReceiptLineItemAccountNumberMaxLength => ValidationResources.ReceiptLineItemAccountNumberMaxLength;
        public static string ReceiptLineItemDescriptionMaxLength => ValidationResources.ReceiptLineItemDescriptionMaxLength;
        public static string ReceiptLineItemDescriptionRequired => ValidationResources.ReceiptLineItemDescriptionRequired;
        public static string ReceiptLineItemSourceSystemKeyMaxLength => ValidationResources.ReceiptLineItemSourceSystemKeyMaxLength;
        /// <summary>
        /// Unlike its neighbours, Required takes its wording from the shared
        /// SharedValidationResources and not from ValidationResources.
        /// </summary>
        public static string Required => SharedValidationResources.Required;
        public static string TransactionAuthorizationCodeMaxLength => ValidationResources.TransactionAuthorizationCodeMaxLength;
        public static string TransactionFeeCodeMaxLength => ValidationResources.TransactionFeeCodeMaxLength;
        public static string TransactionReferenceNumberMaxLength => ValidationResources.TransactionReferenceNumberMaxLength;
        public static string UrlNotValid => ValidationResources.UrlNotValid;
    }

    /// <summary>
    /// Notice titles used by NoticeDto.SetDefaults.
    /// </summary>
    public static class GeneralResources
    {
        /// <summary>
        /// These are literal titles, not resource lookups. Each pairs with the same-named message
        /// in MessageResources, and AccountNoticeDefaultTitle goes with
        /// AccountNoticeDefaultMessage.
        /// </summary>
        public static string AccountNoticeNoChecks => "No Checks";
        public static string AccountNoticeNoCards => "No Cards";
        public static string AccountNoticeStopPayment => "Stop Payment";
        public static string AccountNoticeDefaultTitle => "Account Notice";
    }

    /// <summary>
    /// Notice messages used by NoticeDto.SetDefaults.
    /// </summary>
    public static class MessageResources
    {
        /// <summary>
        /// These are fixed message texts matched by name to the titles in GeneralResources, so
        /// changing one without the other leaves a notice's title and message out of step.
        /// </summary>
        public static string AccountNoticeNoChecks => "Checks are not accepted for this account.";
        public static string AccountNoticeNoCards => "Cards are not accepted for this account.";
        public static string AccountNoticeStopPayment => "Payments are not accepted for this account.";
        public static string AccountNoticeDefaultMessage => "There is a notice on this account.";
    }
}
