/*
 * Holds the maximum string lengths used by DTO validation attributes such as MaxLength. Because
 * these are const fields, they can be used as attribute arguments, and their values are copied
 * into every assembly that uses them, so a change means rebuilding those assemblies. Lowering a
 * limit makes existing values longer than the new limit fail validation.
 */
namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Constants for the lengths of a string column field for validation within the DTO classes.
    /// </summary>
    public static class ValidationConstants
    {
        /// <summary>
        /// NameMaxLength is a general 50-character limit; fields that have their own constant
        /// below, such as ApplicationNameMaxLength at 100, use that constant instead.
        /// </summary>
        public const int NameMaxLength = 50;
        
        public const int DescriptionMaxLength = 200;

        public const int JobDescriptionMaxLength = 255;
        
        public const int CashDrawerNameMaxLength = 50;

        public const int SiteLocationNameMaxLength = 50;

        public const int OutOfBalanceReasonMaxLength = 100;

        public const int SecurityBagMaxLength = 30;

        public const int ManagerCommentMaxLength = 100;
        
        public const int ProviderNameMaxLength = 30;

        public const int CashierNameMaxLength = 100;

        public const int DepositNumberMaxLength = 30;

        public const int ReferenceNumberMaxLength = 30;

        public const int PostedByUsernameMaxLength = 30;

        public const int TemplateNameMaxLength = 100;

        public const int TemplateDescriptionMaxLength = 255;

        public const int ReceiptCommentMaxLength = 250;

        public const int BatchNamePrefixMaxLength = 10;

        public const int BatchNameMaxLength = 20;

        public const int BatchDescriptionMaxLength = 200;

        public const int PayerNameMaxLength = 100;

        /// <summary>
        /// ApiKeyMaxLength and HostUrlMaxLength, both 500, bound ApiKey and HostUrl on
        /// UpdateIntegrationAppConfigurationDto.
        /// </summary>
        public const int ApiKeyMaxLength = 500;

        public const int HostUrlMaxLength = 500;

        /// <summary>
        /// Bounds Name on the create, read-only, full and update integration application DTOs.
        /// </summary>
        public const int ApplicationNameMaxLength = 100;

        public const int MerchantIdMaxLength = 50;

        public const int BatchNumberMaxLength = 30;

        public const int ReceiptNumberMaxLength = 30;

        public const int RegisterNameMaxLength = 100;

        public const int SystemConfigKeyMaxLength = 100;

        public const int SystemConfigValueMaxLength = 200;

        public const int SystemConfigDefaultValueMaxLength = 200;

        public const int SystemConfigDataTypeMaxLength = 20;

        public const int SystemConfigControlTypeMaxLength = 20;

        public const int SystemConfigServiceNameMaxLength = 100;

        public const int RoutePathMaxLength = 500;

        public const int CCRTransactionIdMaxLength = 50;

        public const int PaymentTransactionDescriptionMaxLength = 50;

        /// <summary>
        /// TransactionReferenceNumberMaxLength (36) is a separate limit from
        /// ReferenceNumberMaxLength (30); the two are not interchangeable.
        /// </summary>
        public const int TransactionReferenceNumberMaxLength = 36;

        public const int TransactionAuthorizationCodeMaxLength = 30;

        public const int TransactionMaskedCardNumberMaxLength = 30;

        public const int TransactionCardTypeMaxLength = 30;

        public const int TransactionMerchantIdMaxLength = 50;

        public const int TransactionErrorCodeMaxLength = 30;

        public const int TransactionErrorMessageMaxLength = 100;

        public const int TransactionServiceTypeMaxLength = 20;

        public const int TransactionFeeCodeMaxLength = 50;

        public const int ReceiptLineItemAccountNumberMaxLength = 100;

        public const int ReceiptLineItemDescriptionMaxLength = 500;

        /// <summary>
        /// At 2048, this is the largest limit here, far above the other line item limits.
        /// </summary>
        public const int ReceiptLineItemSourceSystemKeyMaxLength = 2048;

        public const int NotificationMessageMaxLength = 100;
        public const int ChargeSubModuleMaxLength = 30;
        public const int ReceiptLineItemCommentMaxLength = 255;
        public const int EntityNameMaxLength = 100;
        public const int EntityIdMaxLength = 100;
    }
}
