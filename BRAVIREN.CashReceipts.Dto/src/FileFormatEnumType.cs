namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Format type for the data exported or imported into the Cash Receipts System.
    /// </summary>
    public enum FileFormatEnumType : short
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,
        /// <summary>
        /// Comma Separated Values
        /// </summary>
        CSV = 1,
        /// <summary>
        /// Text lines where each column is a fixed length in the file.
        /// </summary>
        FixedLength = 2,
        /// <summary>
        /// Like CSV but column separated by tabs.
        /// </summary>
        TabDelimited = 3
    }
}
