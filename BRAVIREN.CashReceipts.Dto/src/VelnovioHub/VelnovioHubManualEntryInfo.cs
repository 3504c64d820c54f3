using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.VelnovioHub
{
    /// <summary>
    /// Holds the information received by VELNOVIO Hub to start a manual transaction.
    /// </summary>
    public class VelnovioHubManualEntryInfo : BaseDto
    {
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        public string AccountNumber { get; set; }
        public string MerchantKey { get; set; }
        public string PaymentMethod { get; set; }
        /// <summary>
        /// A string here, whereas VelnovioHubManualTransaction holds it as a decimal.
        /// </summary>
        public string TotalCharges { get; set; }
        public string StylesheetPath { get; set; }
        public string Data { get; set; }
        public bool Error { get; set; }
        public string ErrorDescription { get; set; }
    }
}
