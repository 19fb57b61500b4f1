// Replacement for the vendor's printer library: a barcode line the printer cannot print.
using System;

namespace Infrastructure.Devices.Printer.Base
{
    public class BarcodeInvalidException : Exception
    {
        public BarcodeInvalidException(string message) : base(message)
        {
        }
    }
}
