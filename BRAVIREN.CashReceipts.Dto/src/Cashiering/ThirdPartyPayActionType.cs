/*
 * Names the action requested of a third-party payment service, with None as the default zero
 * value.
 */
namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public enum ThirdPartyPayActionType
    {
        None = 0,

        Sale = 1,


        Void = 2,

        GetStatus = 3
    }
}
