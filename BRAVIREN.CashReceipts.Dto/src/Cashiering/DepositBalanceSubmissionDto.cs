/*
 * Links a balance submission to one deposit within a tenant by their ids.
 */
using System;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class DepositBalanceSubmissionDto : IDto
    {
        public Guid TenantId { get; set; }
        public Guid DepositId { get; set; }
        public Guid BalanceSubmissionId { get; set; }
    }
}
