/*
 * Adds nothing to the editable currency total and serves as its read-side name.
 */
namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class BalanceSubmissionCurrencyTotalDto : UpdateBalanceSubmissionCurrencyTotalDto
    {
    }
}
