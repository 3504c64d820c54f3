/*
 * Holds the strings that ThirdPartyPayResponseConfig searches for a reply's result value.
 */
namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class ThirdPartyPayResponseStatusMappings
    {
        public string Success { get; set; }

        public string Error { get; set; }

        public string Decline { get; set; }
    }
}
