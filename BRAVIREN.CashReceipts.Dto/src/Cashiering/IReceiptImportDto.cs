/*
 * Describes the values taken from an imported receipt file for one receipt; every member has a
 * setter, so implementations are filled in after construction.
 */
using System;
using System.Linq;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Amount and ReceiptDateTime are value types, so they read as zero and the default
    /// DateTimeOffset until set, and this interface alone cannot tell a missing value from a real
    /// zero; the string members may be null.
    /// </summary>
    public interface IReceiptImportDto
    {
        /// <summary>
        /// Account Identifier chosen based off the file mapping.
        /// </summary>
        string AccountNumber { get; set; }

        /// <summary>
        /// Amount read from the file.
        /// </summary>
        decimal Amount { get; set; }

        /// <summary>
        /// Comment about the receipt optionally provided.
        /// </summary>
        string Comment { get; set; }

        /// <summary>
        /// Description of the item imported.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Name of the payer, could be optional.
        /// </summary>
        string PayerName { get; set; }

        /// <summary>
        /// Receipt Number - required.
        /// </summary>
        string ReceiptNumber { get; set; }

        /// <summary>
        /// Date and time of the receipt.
        /// </summary>
        DateTimeOffset ReceiptDateTime { get; set; }

        /// <summary>
        /// Reference number for the transaction optionally defined.
        /// </summary>
        string ReferenceNumber { get; set; }
    }
}
