/*
 * Adds an id and an update time to a cash drawer for edits.
 */
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateCashDrawerDto : CreateCashDrawerDto
    {
        public Guid Id { get; set; }
        public DateTimeOffset UpdatedDate { get; set; }
    }
}
