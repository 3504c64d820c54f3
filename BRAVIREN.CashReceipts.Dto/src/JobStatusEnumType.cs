/*
 * Scheduled is zero, so a status left at its default value reads as Scheduled.
 */
namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Hosted system are the last 2 types - which are errors, to indicate a failed posting.
    /// </summary>
    public enum JobStatusEnumType : short
    {
        Scheduled = 0,

        Running = 1,

        Finished = 2,

        Error = 3,

        FinishedWithError = 4,

        FinishedWithWarning = 5,
    }
}
