/*
 * One fee entry whose values are all strings, including Amount, ChargeMax and Percent, so callers
 * must parse them before doing any arithmetic.
 */
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// The data for each fee object.
    /// </summary>
    public class FeeDto : IDto
    {
        public string Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string Amount { get; set; }
        public string ChargeMax { get; set; }
        public string Percent { get; set; }
        public string Merchant { get; set; }
    }
}
