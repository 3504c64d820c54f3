/*
 * Pairs a scanned barcode string with an application id. The parameterless constructor creates an
 * empty instance, and the other sets both values.
 */
namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    using BRAVIREN.Shared.Dto;

    public class BarcodeScanDto : IDto
    {
        public int ApplicationId { get; set; }

        public string ScannedValue { get; set; }
        public BarcodeScanDto()
        {

        }
        public BarcodeScanDto(int app, string scannedValue)
        {
            this.ApplicationId = app;
            this.ScannedValue = scannedValue;
        }
    }
}
