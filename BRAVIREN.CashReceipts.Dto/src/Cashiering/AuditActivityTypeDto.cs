/*
 * Ties an integer id to an audit activity type name through the shared base type.
 */
namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class AuditActivityTypeDto : BaseTypeDto
    {
        public AuditActivityTypeDto()
        {
        }

        public AuditActivityTypeDto(int id, string typeName)
            : base(id, typeName)
        {
        }
    }
}
