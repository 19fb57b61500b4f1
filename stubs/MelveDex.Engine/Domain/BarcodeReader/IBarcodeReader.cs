// Replacement for the vendor's payment engine: a device with a barcode reader, and the reader.
using System;

namespace MelveDex.Engine.Domain.BarcodeReader
{
    public interface IBarcodeReader
    {
        IBarcodeReaderService GetBarcodeReaderService();
    }

    public interface IBarcodeReaderService
    {
        /// <summary>
        /// Raised with the code and its kind for each code read while the reader is on.
        /// </summary>
        event Action<string, BarcodeType> BarcodeRead;

        void PowerOn();

        void PowerOff();

        /// <summary>
        /// True when the device starts its reader itself, so the app should not power it on when
        /// the device connects.
        /// </summary>
        bool OverrideScanEvent();
    }
}
