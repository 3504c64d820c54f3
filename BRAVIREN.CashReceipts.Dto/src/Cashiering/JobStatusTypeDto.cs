/*
 * Job status lookup value built directly on IDto rather than BaseTypeDto, so it carries its own id
 * and name. The two-argument constructor sets both.
 */
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class JobStatusTypeDto : IDto
    {
        public int JobStatusTypeId { get; set; }
        public string JobStatusTypeName { get; set; }

        public JobStatusTypeDto(int id, string typeName)
        {
            JobStatusTypeId = id;
            JobStatusTypeName = typeName;
        }

        public JobStatusTypeDto() { }
    }

}
