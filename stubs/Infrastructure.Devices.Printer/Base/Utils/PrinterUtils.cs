// Replacement for the vendor's printer library: its printer helpers (the app only creates one).
namespace Infrastructure.Devices.Printer.Base.Utils
{
    public class PrinterUtils
    {
        public PrinterUtils()
        {
        }
    }
}
