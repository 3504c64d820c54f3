/*
 * Carries only the Guid id of a receipt draft.
 */
using System;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    public class ReceiptDraftIdDto : IDto
    {
        public ReceiptDraftIdDto()
        {
        }

        public Guid Id { get; set; }
    }
}
