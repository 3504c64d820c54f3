/*
 * Pairs a payment type's numeric id with its name; the parameterless constructor leaves them at
 * zero and null.
 */
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class PaymentTypeDto : IDto
    {
        public int PaymentTypeId { get; set; }

        public string PaymentTypeName { get; set; }

        public PaymentTypeDto()
        {
        }

        public PaymentTypeDto(int id, string typeName)
        {
            PaymentTypeId = id;
            PaymentTypeName = typeName;
        }
    }
}
