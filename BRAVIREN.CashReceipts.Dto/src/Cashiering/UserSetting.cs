/*
 * A labeled setting value, plus an Encrypt flag.
 */
namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UserSetting
    {
        public string Label { get; set; }

        public string Value { get; set; }

        public bool Encrypt { get; set; }
    }
}
