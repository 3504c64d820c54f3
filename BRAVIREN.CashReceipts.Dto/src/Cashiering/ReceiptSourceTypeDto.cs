/*
 * Source type with an empty constructor and one that hands the id and name to BaseTypeDto.
 */
namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class ReceiptSourceTypeDto : BaseTypeDto
    {
        public ReceiptSourceTypeDto()
        {

        }
        public ReceiptSourceTypeDto(int id, string typeName) : base(id, typeName)
        {

        }
    }
}
