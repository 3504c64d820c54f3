/*
 * Id and name type value for a transaction fee type, built through BaseTypeDto.
 */
namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class TransactionFeeTypeDto : BaseTypeDto
    {
        public TransactionFeeTypeDto() : base() { }

        public TransactionFeeTypeDto(int id, string typeName) : base(id, typeName) { }
    }
}
