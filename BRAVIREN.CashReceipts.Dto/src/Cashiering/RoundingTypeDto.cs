/*
 * Rounding type with an empty constructor and one that hands the id and name to BaseTypeDto.
 */
namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class RoundingTypeDto : BaseTypeDto
    {
        public RoundingTypeDto()
        {
                
        }
        public RoundingTypeDto(int id, string typeName) : base(id, typeName)
        {

        }
    }
}
