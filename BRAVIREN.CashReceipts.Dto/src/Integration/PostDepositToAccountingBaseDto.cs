using System;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    /// <summary>
    /// Base object for Posting. Extended by PostDepositToAccountingDto.
    /// </summary>
    public class PostDepositToAccountingBaseDto : IDto
    {
        /// <summary>
        /// Deposit creation date.
        /// </summary>
        public DateTimeOffset DepositCreationDate { get; set; }

        /// <summary>
        /// Posted By.
        /// </summary>
        public string PostedBy { get; set; }

        /// <summary>
        /// Over/Under Account.
        /// </summary>
        public string OverUnderAccount { get; set; }

        /// <summary>
        /// Gets or sets OverUnderCredit.
        /// </summary>
        public bool OverUnderCredit { get; set; }

        /// <summary>
        /// Over/Under Amount.
        /// </summary>
        public decimal OverUnderAmount { get; set; }

        /// <summary>
        /// Deposit number.
        /// </summary>
        public string DepositNumber { get; set; }

        /// <summary>
        /// Gets or sets the tenant identifier.
        /// </summary>
        public Guid TenantId { get; set; }
    }
}
