namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Represents the CSV export file for finance.
    /// </summary>
    public class FinanceExportDto : BaseExportDataDto
    {
        /// <summary>
        /// Adds receivable account, deposit number and customer name to the base export columns.
        /// </summary>
        public string ReceivableAccount { get; set; }
        public string DepositNumber { get; set; }
        public string CustomerName { get; set; }
    }
}
