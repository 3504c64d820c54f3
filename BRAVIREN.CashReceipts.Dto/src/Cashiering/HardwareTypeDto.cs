/*
 * Hardware type lookup value. Both constructors pass straight to BaseTypeDto, the second with an
 * id and a name.
 */
using BRAVIREN.CashReceipts.Resources;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class HardwareTypeDto : BaseTypeDto
    {
        public HardwareTypeDto() : base() { }

        public HardwareTypeDto(int id, string typeName) : base(id, typeName) { }
    }

}
