namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Provider type that defines how providers identify themselves.
    /// </summary>
    public interface IFileProvider
    {
        /// <summary>
        /// File name upload from the client
        /// </summary>
        string FileName { get; }
    }
}
