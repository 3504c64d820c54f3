/*
 * Lists currencies as short values, with None as the default zero.
 */
namespace BRAVIREN.CashReceipts.Dto
{
    public enum CurrencyEnumType : short
    {
        None = 0,

        USD = 1,

        CAD = 2,
    }
}
