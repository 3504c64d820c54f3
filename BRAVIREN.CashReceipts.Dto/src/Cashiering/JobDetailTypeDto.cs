/*
 * Job detail type lookup value. Both constructors forward to BaseTypeDto, the second with an id
 * and a name.
 */
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class JobDetailTypeDto : BaseTypeDto
    {
        public JobDetailTypeDto() : base() { }

        public JobDetailTypeDto(int id, string typeName) : base(id, typeName) { }
    }

}
