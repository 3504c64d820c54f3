/*
 * Lists the kinds of scheduled jobs as short values; the numbers skip 3 and 5, so the values are
 * fixed identifiers rather than a continuous range, and a new job type should take a number that
 * is not yet used.
 */
using System;
using System.Linq;

namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Job Type that defines a Scheduled Agent being invoked.
    /// </summary>
    public enum JobEnumType : short
    {
        /// <summary>
        /// Zero is the default for a JobEnumType field that is never set, so an uninitialized job
        /// reads as None.
        /// </summary>
        None = 0,
        
        /// <summary>
        /// Post to the source.
        /// </summary>
        PostToSource = 1,

        /// <summary>
        /// Import data from a lockbox (checks) file import.
        /// </summary>
        ImportLockbox = 2,

        /// <summary>
        /// Void from within the integration application to the host
        /// </summary>
        VoidBatch = 4,

        /// <summary>
        /// Defines an AutPost Operation
        /// </summary>
        PostDeposit = 6,

        /// <summary>
        /// Post to External Accounting
        /// </summary>
        PostToAccounting = 7,

        /// <summary>
        /// Close the external batch
        /// </summary>
        CloseOutExternalBatch = 8,

        /// <summary>
        /// Voids a receipt from a 3rd party service.
        /// </summary>
        VoidNotification = 9,

        /// <summary>
        /// Imports a file from file source.
        /// </summary>
        ImportReceiptsFromFile = 10
    }
}
