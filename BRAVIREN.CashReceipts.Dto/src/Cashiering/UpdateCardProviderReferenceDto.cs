/*
 * Adds an id and an update time to a card provider reference for edits.
 */
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateCardProviderReferenceDto : CreateCardProviderReferenceDto
    {
        public Guid Id { get; set; }

        public DateTimeOffset UpdatedDate { get; set; }
    }
}
