/*
 * A merchant list with an error flag and description. Merchants is null unless it is set.
 */
using BRAVIREN.Shared.Dto;
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class MerchantDtos : IDto
    {
        public List<MerchantDto> Merchants { get; set; }
        public bool Error { get; set; }
        public string ErrorDescription { get; set; }
    }
}
