namespace Domain.DataModel.AppShell
{
    /// <summary>
    /// A scanned code as the page receives it (onScannerData, CameraBarcodeScanner).
    /// </summary>
    public class BarcodeScanResponse
    {
        public int ScanDataType { get; set; }

        public string ScanDataLabel { get; set; }
    }
}
