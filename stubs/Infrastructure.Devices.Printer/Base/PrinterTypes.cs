// Replacement for the vendor's printer library: the printer chosen in the settings
// (stored as "SelectedPrinter").
namespace Infrastructure.Devices.Printer.Base
{
    public enum PrinterTypes
    {
        ScreenPrinter = 0,
        Epos = 1,
        Bluetooth = 2,
        Network = 3,
        AltaPay = 4
    }
}
