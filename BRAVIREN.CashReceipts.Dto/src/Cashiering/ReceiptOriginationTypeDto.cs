/*
 * Origination type with an empty constructor and one that hands the id and name to BaseTypeDto.
 */
namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class ReceiptOriginationTypeDto : BaseTypeDto
    {
        public ReceiptOriginationTypeDto()
        {

        }
        public ReceiptOriginationTypeDto(int id, string typeName) : base(id, typeName)
        {

        }
    }
}
