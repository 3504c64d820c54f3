/*
 * Describes one line item of a manual hub transaction: decimal amounts, a quantity and string
 * identifiers. Nothing here ties PaidAmount to UnitPriceAmount times Quantity.
 */
namespace BRAVIREN.CashReceipts.Dto.VelnovioHub
{
    public class VelnovioHubLineItem
    {
        public decimal PaidAmount { get; set; }
        public decimal UnitPriceAmount { get; set; }
        public int Quantity { get; set; }
        public string SourceApplicationCode { get; set; }
        public string AccountNumber { get; set; }
        public string SourceSystemKey { get; set; }
        public string Description { get; set; }
        public string Key1 { get; set; }
        public string Key2 { get; set; }
        public string Key3 { get; set; }
    }
}
