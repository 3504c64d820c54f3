namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Defines integrated hardware as we configure each of them with types.
    /// </summary>
    public enum HardwareEnumType : short
    {
        /// <summary>
        /// Receipt printers can be configured.
        /// </summary>
        ReceiptPrinter = 1,

        /// <summary>
        /// Terminal Logger
        /// </summary>
        Terminal = 2,
    }
}
