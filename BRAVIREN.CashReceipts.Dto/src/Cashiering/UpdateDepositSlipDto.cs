/*
 * Adds the slip Id and UpdatedDate to the deposit slip create fields.
 */
using BRAVIREN.CashReceipts.Resources;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateDepositSlipDto : CreateDepositSlipDto
    {
        public Guid Id { get; set; }

        public DateTimeOffset UpdatedDate { get; set; }
    }
}
