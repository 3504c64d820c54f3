/*
 * Adds nothing, so it has exactly UpdateRouteConfigurationDto's fields and validation.
 */
namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class RouteConfigurationDto : UpdateRouteConfigurationDto
    {

    }
}
