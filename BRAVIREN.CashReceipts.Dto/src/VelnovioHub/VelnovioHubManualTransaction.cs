/*
 * Describes a manual hub transaction with its line items, total, merchant key, payment method and
 * two custom strings.
 */
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto.VelnovioHub
{
    public class VelnovioHubManualTransaction
    {
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        public string AccountNumber { get; set; }
        public string MerchantKey { get; set; }
        public string PaymentMethod { get; set; }
        /// <summary>
        /// A decimal here, whereas VelnovioHubManualEntryInfo holds it as a string.
        /// </summary>
        public decimal TotalCharges { get; set; }
        public string StylesheetPath { get; set; }
        /// <summary>
        /// The list is not initialised, so it stays null until it is assigned.
        /// </summary>
        public List<VelnovioHubLineItem> LineItems { get; set; }
        public bool Error { get; set; }
    }
}
