/*
 * Carries the fields a client supplies to create a deposit. UpdateDepositDto extends it, and
 * DepositDto extends that, so every attribute here also applies to update requests and read
 * results.
 */
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateDepositDto : BaseDtoV2
    {

        [MaxLength(ValidationConstants.PostedByUsernameMaxLength, ErrorMessage = "PostedByUsernameMaxLength")]
        public string PostedByUserName { get; set; }

        public int DepositStatusType { get; set; }

        public DateTimeOffset? AccountingSystemPostDate { get; set; }

        public DateTimeOffset? SourceSystemPostDate { get; set; }

        /// <summary>
        /// Both collections start empty, so a newly constructed instance holds empty lists rather
        /// than null.
        /// </summary>
        public ICollection<BalanceSubmissionDto> BalanceSubmissions { get; set; } = new List<BalanceSubmissionDto>();

        public ICollection<DepositSlipDto> DepositSlip { get; set; } = new List<DepositSlipDto>();
    }
}
