/*
 * Abstract base for DTOs that belong to a tenant and store their status as a raw short rather than
 * as the enum.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.Shared.Dto
{
    public abstract class BaseDtoV2 : IDto
    {
        public Guid TenantId { get; set; }

        [EnumDataType(typeof(StatusType), ErrorMessage = "StatusType")]
        public short StatusType { get; set; }

        public bool IsActive
        {
            // Only a status of 1 (Active) counts as active, so InActive, Deleted and any
            // out-of-range value all make IsInActive true.
            get { return StatusType == (Int16)Shared.Dto.StatusType.Active; }
        }

        public bool IsInActive
        {
            get { return !IsActive; }
        }
    }
}
