/*
 * Deposit status lookup value. Both constructors pass straight to BaseTypeDto, the second with an
 * id and a name.
 */
using BRAVIREN.CashReceipts.Resources;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class DepositStatusTypeDto : BaseTypeDto
    {
        public DepositStatusTypeDto() : base() { }

        public DepositStatusTypeDto(int id, string typeName) : base(id, typeName) { }
    }

}
