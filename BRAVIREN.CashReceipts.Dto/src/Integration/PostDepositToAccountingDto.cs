using System;
using BRAVIREN.Shared.Dto;
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    /// <summary>
    /// Object to post
    /// </summary>
    public class PostDepositToAccountingDto : PostDepositToAccountingBaseDto
    {
        /// <summary>
        /// List of receipts.
        /// </summary>
        public List<PostReceiptToAccountingDto> Receipts { get; set; }

        /// <summary>
        /// Gets or sets PostSuccess.
        /// </summary>
        [Obsolete("PostAccountingResponseDto is now used for response and processing.")]
        public bool PostSuccess { get; set; }
    }
}
