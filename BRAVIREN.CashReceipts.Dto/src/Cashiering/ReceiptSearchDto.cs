using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Flattened receipt, batch and cashier fields for search results.
    /// </summary>
    public class ReceiptSearchDto : Shared.Dto.IDto
    {
        public Guid TenantId { get; set; }

        /// <summary>
        /// Gets or sets unique identifier for the Receipt batch.  
        /// </summary>
        public Guid ReceiptBatchId { get; set; }

        /// <summary>
        /// Gets or sets unique identifier for the receipt.  
        /// </summary>
        public Guid ReceiptId { get; set; }

        /// <summary>
        /// Gets / Sets the Register Id fk associated with this register header
        /// </summary>
        public Guid RegisterId { get; set; }

        /// <summary>
        /// Gets / Sets the Receipt Template Id fk associated with this register header
        /// </summary>
        public Guid? ReceiptTemplateId { get; set; }

        /// <summary>
        /// Gets or sets receipt number for the receipt  
        /// </summary>
        public string ReceiptNumber { get; set; }

        /// <summary>
        /// Gets or sets receipt comment for the receipt  
        /// </summary>
        public string ReceiptComment { get; set; }

        /// <summary>
        /// Gets or sets receipt date for the receipt  
        /// </summary>
        public DateTimeOffset ReceiptDate { get; set; }

        /// <summary>
        /// Gets or sets receipt status type id for the receipt  
        /// </summary>
        public int ReceiptStatusTypeId { get; set; }

        /// <summary>
        /// Gets or sets receipt origination type id for the receipt  
        /// </summary>
        public int ReceiptOriginationTypeId { get; set; }

        /// <summary>
        /// Gets or sets receipt source type id for the receipt  
        /// </summary>
        public int ReceiptSourceTypeId { get; set; }

        /// <summary>
        /// Gets or sets receipt total for the receipt  
        /// </summary>
        public decimal Total { get; set; }

        /// <summary>
        /// Gets or sets receipt payer name for the receipt  
        /// </summary>
        public string PayerName { get; set; }

        /// <summary>
        /// Gets or sets created date for the register  
        /// </summary>
        public DateTimeOffset CreatedDate { get; set; }

        /// <summary>
        /// Gets or sets created user name for the register  
        /// </summary>
        public string CreatedByUserName { get; set; }

        /// <summary>
        /// Gets or sets updated date for the register  
        /// </summary>
        public DateTimeOffset UpdatedDate { get; set; }

        /// <summary>
        /// Gets or sets updated user name for the register  
        /// </summary>
        public string UpdatedByUserName { get; set; }

        /// <summary>
        /// Gets or sets batch open date for the batch  
        /// </summary>
        public DateTimeOffset BatchOpenDate { get; set; }

        /// <summary>
        /// Gets or sets batch closed date for the batch  
        /// </summary>
        public DateTimeOffset? BatchCloseDate { get; set; }

        /// <summary>
        /// Gets or sets batch name for the batch  
        /// </summary>
        public string BatchName { get; set; }

        /// <summary>
        /// Gets or sets batch number for the batch  
        /// </summary>
        public string BatchNumber { get; set; }

        /// <summary>
        /// Gets or sets batch status type id for the batch  
        /// </summary>
        public int ReceiptBatchStatusType { get; set; }

        /// <summary>
        /// Gets or sets cashier id for the batch  
        /// </summary>
        public Guid CashierId { get; set; }

        /// <summary>
        /// Gets or sets cashier name for the batch  
        /// </summary>
        public string CashierName { get; set; }
        
        /// <summary>
        /// Gets or sets source application id for the batch
        /// </summary>
        public int SourceApplicationId { get; set; }
    }
}
