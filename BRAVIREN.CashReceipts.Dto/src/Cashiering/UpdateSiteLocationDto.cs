/*
 * Adds an Id and an UpdatedDate to the site location create fields.
 */
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateSiteLocationDto : CreateSiteLocationDto
    {
        public Guid Id { get; set; }

        public DateTimeOffset UpdatedDate { get; set; }
    }
}
