using Android.Content;
using Infrastructure.Devices.Printer.Base;

namespace SytaNia.Utils
{
    public static class PrintUtils
    {
        /// <summary>
        /// Readies AppData.Printer for the selected printer type and says whether it could. The
        /// screen printer needs none; a printer of the same connection type is kept, with its
        /// connection.
        /// </summary>
        public static bool InitPrinter(Context context, PrinterTypes type)
        {
            switch (type)
            {
                case PrinterTypes.ScreenPrinter:
                    return true;
                case PrinterTypes.Epos:
                    return UsePrinter(PrinterConnectionTypes.Usb);
                case PrinterTypes.Bluetooth:
                    return UsePrinter(PrinterConnectionTypes.Bluetooth);
                case PrinterTypes.Network:
                    return UsePrinter(PrinterConnectionTypes.NetworkTcp);
                case PrinterTypes.AltaPay:
                    return UsePrinter(PrinterConnectionTypes.AltaPay);
                default:
                    return false;
            }
        }

        private static bool UsePrinter(PrinterConnectionTypes connectionType)
        {
            if (AppData.Printer == null || AppData.Printer.ConnectionType != connectionType)
            {
                AppData.Printer = new ReceiptPrinter(connectionType);
            }
            return true;
        }
    }
}
