/*
 * Maps action strings onto ThirdPartyPayActionType by exact, case-sensitive match.
 */
using BRAVIREN.CashReceipts.Dto.Cashiering;

namespace BRAVIREN.CashReceipts.Dto
{
    public static class Extensions
    {
        public static ThirdPartyPayActionType ToThirdPartyPayActionType(this string val)
        {
            // Both "ccSale" and "ccSale:device" give Sale; null or any other text, such as
            // "CCSALE", falls to None.
            switch (val)
            {
                case "ccGet":
                    return ThirdPartyPayActionType.GetStatus;
                case "ccVoid":
                    return ThirdPartyPayActionType.Void;
                case "ccSale":
                case "ccSale:device":
                    return ThirdPartyPayActionType.Sale;
                default:
                    return ThirdPartyPayActionType.None;
            }
        }
    }
}
