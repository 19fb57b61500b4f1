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

        /// <summary>
        /// The address of the last successful Connect.
        /// </summary>
        public string Address { get; private set; }

        /// <summary>
        /// The file the printed lines go to.
        /// </summary>
        public string OutputPath
        {
            get
            {
                return Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, "printer", ConnectionType + ".txt");
            }
        }

        public Task<bool> IsConnected()
        {
            return Task.FromResult(connected);
        }

        public Task<bool> Connect(string address)
        {
            connected = ConnectionType == PrinterConnectionTypes.Usb || !string.IsNullOrEmpty(address);
            if (connected)
            {
                Address = address;
            }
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
            Directory.CreateDirectory(Path.GetDirectoryName(OutputPath));
            File.AppendAllText(OutputPath, text);
            return Task.FromResult(true);
        }
    }
}
