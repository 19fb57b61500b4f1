// Replacement for the vendor's printer library: the kinds of a receipt line.
namespace Infrastructure.Devices.Printer.Base
{
    public enum PrintLineType
    {
        Text,
        Feed,
        Barcode
    }
}
