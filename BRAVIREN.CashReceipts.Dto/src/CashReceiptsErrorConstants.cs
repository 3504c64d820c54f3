/*
 * Holds integer error codes as compile-time constants that callers compare against error numbers
 * from Cash Receipts. The values fall into numeric ranges: 100 for the tenant, 300 to 305 for the
 * owning application and its routes, 400 to 404 for validation, authorization and general
 * failures, 500 and 501 for cash drawers, and 1000 and above for batches and imports. Because
 * these are const fields, the compiler copies each value into every assembly that uses it, so
 * changing a number means rebuilding those assemblies. Nothing stops two constants from sharing a
 * value, so a new code should take a number that is not yet used.
 */
namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Constants for each of the common errors mapped at Cash Receipts.
    /// </summary>
    public static class CashReceiptsErrorConstants
    {
        /// <summary>
        /// Tenant was not found.
        /// </summary>
        public const int TenantNotFoundError = 100;

        /// <summary>
        /// Owning application had an error.
        /// </summary>
        public const int OwningAppRestException = 300;

        /// <summary>
        /// Error to post the receipt to the owning application.
        /// </summary>
        public const int PostToOwningAppException = 301;

        /// <summary>
        /// Error with external application.
        /// </summary>
        public const int OwningAppConfigurationError = 302;

        /// <summary>
        /// Route entry does not exist
        /// </summary>
        public const int RouteConfigMissingError = 303;

        /// <summary>
        /// External batch defaults missing
        /// </summary>
        public const int ExternalBatchDefaultsMissing = 304;

        /// <summary>
        /// Receipt not voidable
        /// </summary>
        public const int ReceiptNotVoidable = 305;

        /// <summary>
        /// Validation error.
        /// </summary>
        public const int ValidationError = 400;

        /// <summary>
        /// Unauthorized error.
        /// </summary>
        public const int UnauthorizedError = 401;

        /// <summary>
        /// Cash Receipts has it's team restriction enabled, and the entity being accessed is teamed with a different team than the user has.
        /// </summary>
        public const int Forbidden = 403;


        /// <summary>
        /// General non-controlled error.
        /// </summary>
        public const int GeneralError = 402;

        /// <summary>
        /// Not found error.
        /// </summary>
        public const int NotFound = 404;

        /// <summary>
        /// Cashier not assigned to cashiers list on the cash drawer list.
        /// </summary>
        public const int CashierNotAssignedDrawer = 500;


        /// <summary>
        /// Sits in the 500 range next to CashierNotAssignedDrawer, which the cash drawer codes
        /// share.
        /// </summary>
        public const int CashDrawerInUse = 501;

        /// <summary>
        /// Batch does not exist
        /// </summary>
        public const int BatchDoesNotExist = 1000;

        /// <summary>
        /// Missing import data
        /// </summary>
        public const int ImportMissingData = 1001;
    }
}
