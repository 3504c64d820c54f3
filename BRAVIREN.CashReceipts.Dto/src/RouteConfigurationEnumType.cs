/*
 * Lists the kinds of route an integration application can configure, each a short code tied to one
 * call, such as fetching charges, searching entities or accounts, posting payments or accounting
 * data, and sending receipt finalize and void notifications. The numbers are not continuous: 10,
 * 11 and 13 are unused, so the values are fixed codes and a new route needs a number not yet
 * taken. Several entries describe the JSON that their endpoint accepts or returns.
 */
using System;

namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// The Route configuration type describes valid options where routes exist. 
    /// These are not currently shared with Cash Receipts.
    /// </summary>
    public enum RouteConfigurationEnumType : short
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Gets a list of charges based upon a single entity identifier.
        /// </summary>
        GetCharges = 1,

        /// <summary>
        /// Posts a list of payments for the given entity.
        /// </summary>
        PostPayments = 2,

        /// <summary>
        /// REST endpoint needs to return a single matching product by its internal ID
        /// defined by the JSON object as:
        /// {EntityId: string, EntityName: string?}
        /// </summary>
        GetEntityAliasById = 3,

        /// <summary>
        /// REST endpoint should search explicitly for records by the provided name
        /// defined by the JSON object {EntityName: string, Optional: {limit: int}}
        /// </summary>
        SearchEntityByName = 4,

        /// <summary>
        /// REST endpoint needs to search for accounts containing the name. This should support limiting
        /// the number of results for performance reasons but the service is not required to support this.
        /// 
        /// Accepts {EntityName:String, Optional: {Agencies: [String], Limit: Integer}}
        /// Returns [{AccountNumber:String, EntityName:String}]
        /// </summary>
        SearchIntegrationAppAccounts = 5,

        /// <summary>
        /// REST endpoint needs to return the list of charges for a given account.
        /// </summary>
        GetAppAccountCharges = 6,

        /// <summary>
        /// Used to transfer receipt information for the receipt session to the receivable accounting system.
        /// </summary>
        PostToAccounting = 7,

        /// <summary>
        /// One of four charge lookups, alongside GetCharges (1), GetAppAccountCharges (6) and
        /// GetMiscCharges (14), each with its own code.
        /// </summary>
        GetAppBarcodeScanCharges = 8,

        /// <summary>
        /// REST endpoint identifies the route to send notification that this receipt has been finalized (committed) in the integrated application.
        /// </summary>
        ReceiptFinalized = 9,

        /// <summary>
        /// REST endpoint identifies the route to send notification that this receipt has been voided.
        /// </summary>
        ReceiptVoided = 12,

        /// <summary>
        /// This is the highest code in use, 14; adding a member after it also needs a comma added
        /// here.
        /// </summary>
        GetMiscCharges = 14
    }
}
