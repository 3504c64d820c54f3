/*
 * Read-side name for the editable currency denomination, adding no members.
 */
namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CurrencyDenominationDto : UpdateCurrencyDenominationDto { }
}
