/*
 * Adds nothing to BaseTemplateDto, so the create request uses its fields unchanged.
 */
using BRAVIREN.CashReceipts.Resources;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateDepositTemplateDto : BaseTemplateDto
    {
    }
}
