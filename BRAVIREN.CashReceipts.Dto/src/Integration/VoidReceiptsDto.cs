using System;
using System.Collections.Generic;
using BRAVIREN.Shared.Dto;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    /// <summary>
    /// Object to send void.
    /// </summary>
    public class VoidReceiptsDto : IDto
    {
        /// <summary>
        /// Parameterless constructor for deserialization. ReceiptIds stays null until it is set,
        /// and Required then rejects it.
        /// </summary>
        public VoidReceiptsDto() {}

        public VoidReceiptsDto(Guid tenantId, params Guid[] receiptIds) {
            TenantId = tenantId;
            // An explicit null params array gives an empty list, so ReceiptIds is never null after
            // this constructor.
            ReceiptIds = new List<Guid>(receiptIds ?? Array.Empty<Guid>());
        }
        /// <summary>
        /// Gets or sets the tenant identifier.
        /// </summary>
        public Guid TenantId { get; set; }
        
        /// <summary>
        /// Gets or sets ReceiptIds.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        public List<Guid> ReceiptIds { get; set; }
    }
}
