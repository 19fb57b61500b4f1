// Stand-in for the camera barcode scanner (ZXing.Mobile): decodes, with ZXing.Net, the picture the
// host holds in front of the stand-in phone's camera, looking only for the formats asked for.
using System.Collections.Generic;
using System.Threading.Tasks;
using ZXing.Common;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public List<BarcodeFormat> PossibleFormats { get; set; } = new List<BarcodeFormat>();
    }

    public class MobileBarcodeScanner
    {
        private const int QuietZone = 10;

        public static void Initialize(Android.App.Application application)
        {
        }

        /// <summary>The barcode in view, or a null result when there is none (the user backs out).</summary>
        public Task<Result> Scan(MobileBarcodeScanningOptions options)
        {
            var picture = Android.Host.Device.Camera;
            return Task.Run(() => picture == null ? null : Decode(picture, options));
        }

        private static Result Decode(BitMatrix picture, MobileBarcodeScanningOptions options)
        {
            int width = picture.Width + 2 * QuietZone;
            int height = picture.Height + 2 * QuietZone;
            var pixels = new byte[width * height];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int px = x - QuietZone;
                    int py = y - QuietZone;
                    bool black = px >= 0 && py >= 0 && px < picture.Width && py < picture.Height && picture[px, py];
                    pixels[y * width + x] = black ? (byte)0 : (byte)255;
                }
            }
            var reader = new BarcodeReaderGeneric();
            reader.Options.TryHarder = true;
            if (options?.PossibleFormats != null && options.PossibleFormats.Count > 0)
            {
                reader.Options.PossibleFormats = options.PossibleFormats;
            }
            return reader.Decode(new RGBLuminanceSource(pixels, width, height, RGBLuminanceSource.BitmapFormat.Gray8));
        }
    }
}
