// Replacement for the vendor's payment engine: the kind of a scanned code.
namespace MelveDex.Engine.Domain.BarcodeReader
{
    public enum BarcodeType
    {
        Standard = 0,
        QrCode = 1
    }
}
