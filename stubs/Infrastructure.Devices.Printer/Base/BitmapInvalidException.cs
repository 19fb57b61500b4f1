// Replacement for the vendor's printer library: a picture the printer cannot print.
using System;

namespace Infrastructure.Devices.Printer.Base
{
    public class BitmapInvalidException : Exception
    {
    }
}
