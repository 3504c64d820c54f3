/*
 * Adds the template Id and UpdatedDate to the create fields.
 */
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateDepositTemplateDto : CreateDepositTemplateDto
    {
        public Guid Id { get; set; }

        public DateTimeOffset UpdatedDate { get; set; }
    }
}
