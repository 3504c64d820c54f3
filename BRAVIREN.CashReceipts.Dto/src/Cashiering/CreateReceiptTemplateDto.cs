/*
 * Declares no members, so it carries exactly what BaseTemplateDto defines.
 */
namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateReceiptTemplateDto : BaseTemplateDto
    {
    }
}
