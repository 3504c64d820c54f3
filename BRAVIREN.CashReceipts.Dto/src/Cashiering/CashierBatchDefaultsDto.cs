using System;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Represents a model with default values required by clients
    /// when the user wants to open a batch for cashiering.
    /// </summary>
    public class CashierBatchDefaultsDto : IDto
    {
        public CashDrawerDto CurrentCashDrawer { get; set; }

        public Guid? LastSiteLocationId { get; set; }

        public Guid? LastReceiptTemplateId { get; set; }

        /// <summary>
        /// An open drawer's site wins over the last batch's site; the template always comes from
        /// the last batch.
        /// </summary>
        public static CashierBatchDefaultsDto CreateFrom(CashDrawerDto drawer, ReceiptBatchDto lastBatch)
        {
            // Both arguments may be null; when both are, both ids come back null.
            return new CashierBatchDefaultsDto
            {
                CurrentCashDrawer = drawer,
                LastSiteLocationId = drawer != null ? drawer.SiteLocationId : lastBatch?.SiteLocationId,
                LastReceiptTemplateId = lastBatch?.DefaultReceiptTemplateId
            };
        }
    }
}
