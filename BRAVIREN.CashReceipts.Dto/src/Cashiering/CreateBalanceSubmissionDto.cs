/*
 * Holds the fields for creating a balance submission: an optional session id, a status type
 * number, and per-currency totals that start as an empty list. The out-of-balance reason, security
 * bag and manager comment are each capped by a shared limit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateBalanceSubmissionDto : BaseDtoV2
    {
        public Guid? CashDrawerSessionId { get; set; }
        /// <summary>
        /// When a length limit is exceeded, validation reports a fixed key named after its
        /// constant.
        /// </summary>
        [MaxLength(ValidationConstants.OutOfBalanceReasonMaxLength, ErrorMessage = "OutOfBalanceReasonMaxLength")]
        public string Oobreason { get; set; }
        [MaxLength(ValidationConstants.SecurityBagMaxLength, ErrorMessage = "SecurityBagMaxLength")]
        public string SecurityBag { get; set; }
        public int BalanceSubmissionStatusType { get; set; }
        [MaxLength(ValidationConstants.ManagerCommentMaxLength, ErrorMessage = "ManagerCommentMaxLength")]
        public string ManagerComment { get; set; }
        public ICollection<BalanceSubmissionCurrencyTotalDto> BalanceSubmissionCurrencyTotal { get; set; } = new List<BalanceSubmissionCurrencyTotalDto>();
    }
}
