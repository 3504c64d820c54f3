/*
 * Base for id-and-name type DTOs; derived types fill both through the protected constructor or
 * through the setters.
 */
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto
{
    public abstract class BaseTypeDto : IDto
    {
        public int Id { get; set; }
        public string TypeName { get; set; }

        protected BaseTypeDto()
        {
        }

        protected BaseTypeDto(int id, string typeName)
        {
            Id = id;
            TypeName = typeName;
        }
    }
}
