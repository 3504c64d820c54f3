/*
 * Job type lookup value on IDto with its own id and name. The parameterless constructor leaves
 * them at 0 and null.
 */
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class JobTypeDto : IDto
    {
        public JobTypeDto() { }

        public JobTypeDto(int id, string typeName)
        {
            JobTypeId = id;
            JobTypeName = typeName;
        }

        public int JobTypeId { get; set; }
        public string JobTypeName { get; set; }
    }

}
