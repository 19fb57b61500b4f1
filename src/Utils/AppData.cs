using Infrastructure.Devices.Printer.Base;

namespace SytaNia.Utils
{
    /// <summary>
    /// State the screens share for the life of the app: the open payment connection and the
    /// printer readied for printing.
    /// </summary>
    public static class AppData
    {
        public static PaymentService PaymentService { get; set; }

        public static IPrinter Printer { get; set; }
    }
}
