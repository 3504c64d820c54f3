/*
 * Holds seven feature flags as plain booleans. Each one reads false until it is set, so an unset
 * flag reads as not supported.
 */
namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class SystemFlagsDto : BRAVIREN.Shared.Dto.IDto
    {
        public bool ReceivableAccountsSupported { get; set; }

        public bool OverUnderAccountSupported { get; set; }

        public bool CCRMiscChargesSupported { get; set; }

        public bool CCRTaxChargesSupported { get; set; }

        public bool UsesAccountCodes { get; set; }

        public bool FileBasedFinancialExport { get; set; }

        public bool FileBasedApplicationExport { get; set; }
    }
}
