/*
 * Carries a register id and a hardware id as a pair.
 */
using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateRegisterHardwareDto : BaseDtoV2
    {
        public Guid RegisterId { get; set; }

        public Guid HardwareId { get; set; }
    }
}
