// Stand-in for a receipt printer device: it connects to the address it is given (none given:
// no connection; a USB printer needs none) and writes each printed receipt to the file
// printer/<ConnectionType>.txt in the app's files folder on the phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Infrastructure.Devices.Printer.Base
{
    public class ReceiptPrinter : IPrinter
    {
        private bool connected;

        public ReceiptPrinter(PrinterConnectionTypes type)
        {
            ConnectionType = type;
        }

        public PrinterConnectionTypes ConnectionType { get; }

        public Task<bool> IsConnected()
        {
            return Task.FromResult(connected);
        }

        public Task<bool> Connect(string address)
        {
            connected = ConnectionType == PrinterConnectionTypes.Usb || !string.IsNullOrEmpty(address);
            return Task.FromResult(connected);
        }

        /// <summary>
        /// Appends the receipt: a text line as its text, a feed as an empty line, a barcode as
        /// "[BARCODE code]", then "[CUT]". A barcode without a code throws
        /// BarcodeInvalidException and nothing of the receipt is written.
        /// </summary>
        public Task<bool> PrintReceipt(List<PrintLine> receipt, bool lastReceipt)
        {
            if (!connected)
            {
                throw new InvalidOperationException("The printer is not connected.");
            }
            var text = "";
            foreach (var line in receipt)
            {
                switch (line.LineType)
                {
                    case PrintLineType.Text:
                        text += line.Text + "\n";
                        break;
                    case PrintLineType.Feed:
                        text += "\n";
                        break;
                    case PrintLineType.Barcode:
                        if (string.IsNullOrEmpty(line.Text))
                        {
                            throw new BarcodeInvalidException("Empty barcode");
                        }
                        text += "[BARCODE " + line.Text + "]\n";
                        break;
                }
            }
            text += "[CUT]\n";
            var outputPath = Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, "printer", ConnectionType + ".txt");
            Directory.CreateDirectory(Path.GetDirectoryName(outputPath));
            File.AppendAllText(outputPath, text);
            return Task.FromResult(true);
        }
    }
}
