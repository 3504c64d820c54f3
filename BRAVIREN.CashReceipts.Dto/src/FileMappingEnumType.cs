namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// File mapping used to identify the import or export file acceptable to Cash Receipts.
    /// </summary>
    public enum FileMappingEnumType : short
    {
        /// <summary>
        /// Not defined
        /// </summary>
        None = 0,

        /// <summary>
        /// Receipts imported externally - like a receipt file.
        /// </summary>
        ExternalReceiptImport = 1,
        
        /// <summary>
        /// Financial data exported to the file to other financial systems.
        /// </summary>
        FinancialDataExport = 2,
        
        /// <summary>
        /// Application data exported to integration application support.
        /// </summary>
        ApplicationDataExport = 3
    }
}
