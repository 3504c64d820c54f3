/*
 * Adds a RegisterId and an UpdatedDate to the register create fields.
 */
using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateRegisterDto : CreateRegisterDto
    {
        public Guid RegisterId { get; set; }

        public DateTimeOffset UpdatedDate { get; set; }
    }
}
