// Replacement for the vendor's printer library: a failure of a Bluetooth printer connection.
using System;

namespace Infrastructure.Devices.Printer.Base
{
    public class BluetoothException : Exception
    {
    }
}
