using System;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    /// <summary>
    /// Response object from the source system to CCR, indicating if the post was a success or error.
    /// </summary>
    public class PostAccountingResponseDto : IDto
    {
        /// <summary>
        /// Deposit number.
        /// </summary>
        public string DepositNumber { get; set; }

        /// <summary>
        /// Gets or sets the tenant identifier.
        /// </summary>
        public Guid TenantId { get; set; }

        /// <summary>
        /// Gets or sets IsSuccessful.
        /// </summary>
        public bool IsSuccessful { get; set; }
    }
}
