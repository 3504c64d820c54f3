/*
 * Adds the id and last update time needed to edit an existing account code version.
 */
using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateAccountCodeVersionDto : CreateAccountCodeVersionDto
    {
        public Guid Id { get; set; }
        public DateTimeOffset UpdatedDate { get; set; }
    }
}
