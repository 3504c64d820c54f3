/*
 * Extends the editable account code version with read-only audit data, namely the creation time
 * and the creator and updater names capped by shared length limits, plus a CanEdit flag for
 * clients.
 */
using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class AccountCodeVersionDto : UpdateAccountCodeVersionDto
    {
        public DateTimeOffset CreatedDate { get; set; }
        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }
        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }
        public bool CanEdit { get; set; }
    }
}
