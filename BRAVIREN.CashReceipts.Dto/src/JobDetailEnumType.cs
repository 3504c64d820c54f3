/*
 * Gives the severity of a job detail entry, in order from None through Info and Warning to Error.
 */
namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Warnings for each series of activity started for a job and detail.
    /// </summary>
    public enum JobDetailEnumType : short
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        Info = 1,

        Warning = 2,

        Error = 3
    }
}
