using BRAVIREN.Shared.Dto;
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// A list of fees with ever occurring header information.
    /// </summary>
    public class FeeDtos : IDto
    {
        /// <summary>
        /// Read Error and ErrorDescription before Fees; the list may be null because it has no
        /// initializer.
        /// </summary>
        public List<FeeDto> Fees { get; set; }
        public bool Error { get; set; }
        public string ErrorDescription { get; set; }
    }
}
