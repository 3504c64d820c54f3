/*
 * Holds string keys and values for building and reading third-party payment requests: service type
 * names, where a parameter's value comes from, request encodings and method, argument names, error
 * response fields and user setting names.
 */
namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public static class ThirdPartyPayConstants
    {
        public const string ServiceTypeSaleDevice = "ccSale:device";

        public const string ServiceTypeVoid = "ccVoid";
        public const string ServiceTypeSale = "ccSale";
        public const string ServiceTypeGet = "ccGet";



        /// <summary>
        /// Parameter source names: a value can be hard-coded, read from a user setting, read from a
        /// setting, or passed in as an argument.
        /// </summary>
        public const string ParamSourceHardcode = "hardcode";
        public const string ParamSourceUserSetting = "usersetting";
        public const string ParamSourceSetting = "setting";
        public const string ParamSourceArgs = "args";



        public const string RequestTypeNameValuePair = "nvp";
        public const string RequestTypeXML = "xml";
        public const string RequestTypeJSON = "json";
        public const string RequestTypeHosted = "hosted";



        public const string RequestMethodPost = "post";



        /// <summary>
        /// Argument keys; ArgsReferenceNumber and ErrorResponseRefNum hold the same string.
        /// </summary>
        public const string ArgsReferenceNumber = "refNum";
        public const string ArgsWorkstationId = "workstationId";
        public const string ArgsTellerId = "tellerId";
        public const string ArgsSiteId = "siteId";
        public const string ArgsTrackingNumber = "trackingNumber";
        public const string ArgsTransactionTime = "transactionTime";
        public const string ArgsTransactionDate = "transactionDate";
        public const string ArgsMerchantId = "merchantId";
        public const string ArgsApiKey = "apiKey";
        public const string ArgsCCRTransactionId = "ccrTransactionId";
        
        /// <summary>
        /// Stored as a string rather than a number, so the leading zero is part of the value.
        /// </summary>
        public const string CardknoxAlreadyVoided = "01462";
        public const string ErrorResponseRefNum = "refNum";
        public const string ErrorResponseTransactionId = "ccrPamentTransactionId";
        public const string ErrorResponseFailureReason = "failureReason";



        public const string UserSettingsHostedURL = "HostedURL";
        public const string UserSettingsUserAPIKey = "UserAPIKey";
        public const string UserSettingsUserId = "UserId";

        public const string TransactionNotFound = "TransactionNotFound";
    }
}
