using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateReceiptTemplateDto : CreateReceiptTemplateDto
    {
        /// <summary>
        /// Gets / Sets the id of the Receipt Header
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets updated date for the Receipt Template  
        /// </summary>
        public DateTimeOffset UpdatedDate { get; set; }
    }
}
