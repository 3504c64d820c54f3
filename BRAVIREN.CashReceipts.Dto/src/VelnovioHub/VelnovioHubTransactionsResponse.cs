/*
 * Wraps the list of hub transactions that a response returns.
 */
using BRAVIREN.Shared.Dto;
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto.VelnovioHub
{
    public class VelnovioHubTransactionsResponse : IDto
    {
        public List<VelnovioHubTransaction> Transactions { get; set; }
    }
}
