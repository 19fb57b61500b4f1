// Replacement for the vendor's printer library: a receipt printer.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Infrastructure.Devices.Printer.Base
{
    public interface IPrinter
    {
        PrinterConnectionTypes ConnectionType { get; }

        Task<bool> IsConnected();

        Task<bool> Connect(string address);

        Task<bool> PrintReceipt(List<PrintLine> receipt, bool lastReceipt);
    }
}
