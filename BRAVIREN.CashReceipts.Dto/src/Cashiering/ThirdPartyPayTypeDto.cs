/*
 * Id and name type value for a third-party payment type, built through BaseTypeDto.
 */
namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class ThirdPartyPayTypeDto : BaseTypeDto
    {
        public ThirdPartyPayTypeDto() : base() { }

        public ThirdPartyPayTypeDto(int id, string typeName) : base(id, typeName) { }
    }
}
