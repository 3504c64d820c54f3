/*
 * Ties an integer id to a currency type name through the shared base type.
 */
namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CurrencyTypeDto : BaseTypeDto
    {
        public CurrencyTypeDto()
        {
        }

        public CurrencyTypeDto(int id, string typeName) : base(id, typeName)
        {
        }
    }
}
