namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Type of receipt file imports or trans files to third party apps.
    /// </summary>
    public enum FileEnumType : short
    {
        /// <summary>
        /// Initial type that should not be used.
        /// </summary>
        None = 0,

        /// <summary>
        /// CSV file uploaded
        /// </summary>
        CSV = 1,

        /// <summary>
        /// Flat text file uploaded
        /// </summary>
        Text = 2
    }
}
