namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Defines all possible fields that are mapped for a receipt during an import.
    /// </summary>
    public enum FileMappingFieldEnumType : short
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// This is the receipt number which is required for ALL types of mappings.
        /// Required by extended imports, but not required by exports or CSV imports.
        /// </summary>
        ReceiptNumber = 1,

        /// <summary>
        /// The date of the receipt
        /// </summary>
        Date = 2,

        /// <summary>
        /// Time of the receipt
        /// </summary>
        Time = 3,

        /// <summary>
        /// Amount of the receipt for this entry.
        /// </summary>
        Amount = 4,

        /// <summary>
        /// The type of payment used for the payment.
        /// </summary>
        PaymentType = 5,

        /// <summary>
        /// Reference number of the the payment transaction - optional
        /// </summary>
        ReferenceNumber = 6,

        /// <summary>
        /// Name of payer - optional
        /// </summary>
        PayerName = 7,

        /// <summary>
        /// Comment about the receipt transaction.
        /// </summary>
        Comment = 8,

        /// <summary>
        /// Account to apply the receipt to - default setting will use this.
        /// </summary>
        AccountNumber = 9,

        /// <summary>
        /// Description of the receipt item, optional in the import.
        /// </summary>
        Description = 10,

        /// <summary>
        /// Export Only - Bank Deposit Identifier
        /// </summary>
        DepositNumber = 11,

        /// <summary>
        /// Export Only - Receipt Batch Identifier
        /// </summary>
        BatchNumber = 12,

        /// <summary>
        /// Customer name identified on the receipt.
        /// </summary>
        CustomerName = 13,

        /// <summary>
        /// Account receivable for the receipt on export.
        /// </summary>
        ReceivableAccount = 14,

        /// <summary>
        /// Cashier name on the receipt.
        /// </summary>
        Cashier = 15,

        /// <summary>
        /// The entity alias identifier from the host application.
        /// </summary>
        LineItemId = 16,

        /// <summary>
        /// Quantity to apply to this charge.
        /// </summary>
        Quantity = 17,

        /// <summary>
        /// Tax applied to the line item.
        /// </summary>
        Tax = 18,

        /// <summary>
        /// Special value to identify this receipt in the source system.
        /// </summary>
        SourceSystemKey = 19
    }
}
