/*
 * Adds its own Id and an UpdatedDate to the register-hardware pair.
 */
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateRegisterHardwareDto : CreateRegisterHardwareDto
    {
        public Guid Id { get; set; }

        public DateTimeOffset UpdatedDate { get; set; }
    }
}
