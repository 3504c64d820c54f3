/*
 * Carries one exported line item per row, adding the cashier, account, quantity, tax, source keys,
 * payment type and payer name to the shared export base.
 */
namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    using System;

    public class ApplicationExportDto : BaseExportDataDto
    {
        public string Cashier { get; set; }
        public Guid LineItemId { get; set; }
        public string AccountNumber { get; set; }
        public int Quantity { get; set; }
        public decimal Tax { get; set; }
        public string SourceSystemKey { get; set; }
        public string PaymentType { get; set; }
        public int SourceApplicationId { get; set; }
        public string PayerName { get; set; }
    }
}
