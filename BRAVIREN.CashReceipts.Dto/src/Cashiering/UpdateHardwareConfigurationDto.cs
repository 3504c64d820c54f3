/*
 * Adds the Id and UpdatedDate to the hardware configuration create fields.
 */
using BRAVIREN.CashReceipts.Resources;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateHardwareConfigurationDto : CreateHardwareConfigurationDto
    {
        public Guid Id { get; set; }

        public DateTimeOffset UpdatedDate { get; set; }
    }
}
