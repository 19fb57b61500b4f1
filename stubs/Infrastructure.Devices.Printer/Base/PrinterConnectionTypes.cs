// Replacement for the vendor's printer library: how a printer is reached.
namespace Infrastructure.Devices.Printer.Base
{
    public enum PrinterConnectionTypes
    {
        Usb,
        Bluetooth,
        NetworkTcp,
        AltaPay
    }
}
