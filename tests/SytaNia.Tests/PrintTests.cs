using Android.App;
using Android.Host;
using Android.Webkit;
using Infrastructure.Devices.Printer.Base;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SytaNia.Tests
{
    /// <summary>The page's Print call, on screen and on a device printer, and its failures.</summary>
    public class PrintTests
    {
        // Two receipts: text, a feed and a barcode, cut; then one text line, cut.
        private const string TwoReceipts =
            "[{\"LineType\":\"Text\",\"Text\":\"Shop A\"},{\"LineType\":\"Feed\"},{\"LineType\":\"Barcode\",\"Text\":\"1234\"},"
            + "{\"LineType\":\"Text\",\"Text\":\"Total 10.00\"},{\"LineType\":\"Cut\"},"
            + "{\"LineType\":\"Text\",\"Text\":\"Shop B\"},{\"LineType\":\"Cut\"}]";

        private static JObject PrintFromPage(string buffer)
        {
            var activity = Phone.Launch();
            var webView = activity.FindViewById<WebView>(Resource.Id.web_view);
            var call = Phone.CallBridge(webView, "SytaNia", "Print", "device-1", buffer, false, "job-1");
            Assert.True(call.Wait(5000), "Print did not answer");
            return JObject.Parse((string)call.Result);
        }

        /// <summary>Where the stand-in printer of that connection puts its output: printer/&lt;type&gt;.txt in the app's files folder.</summary>
        private static string PrinterOutput(PrinterConnectionTypes type)
        {
            var path = Path.Combine(Application.Context.FilesDir.AbsolutePath, "printer", type + ".txt");
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        [Fact]
        public void PrintWithNoPrinterChosenShowsBothReceiptsInOneDialog()
        {
            AppHost.Boot();

            var answer = PrintFromPage(TwoReceipts);

            Assert.True((bool)answer["Success"]);
            var dialog = Assert.Single(Phone.Dialogs);
            Assert.Equal("Printing demo", dialog.Title);
            Assert.Equal("Shop A\n\nTotal 10.00\n\n\nShop B\n\n\n", dialog.Message);
        }

        [Fact]
        public void PrintOnNetworkPrinterWritesTheReceiptsToIt()
        {
            AppHost.Boot();
            AppHost.Store("SelectedPrinter", (int)PrinterTypes.Network);
            AppHost.Store("PrinterIpAddress", "192.168.1.50");

            var answer = PrintFromPage(TwoReceipts);

            Assert.True((bool)answer["Success"], (string)answer["Message"]);
            Assert.Equal("Shop A\n\n[BARCODE 1234]\nTotal 10.00\n[CUT]\nShop B\n[CUT]\n", PrinterOutput(PrinterConnectionTypes.NetworkTcp));
            Assert.Empty(Phone.Dialogs);
        }

        [Theory]
        // Network printer without a stored address: no connection.
        [InlineData(PrinterTypes.Network, "", TwoReceipts, "Could not connect to printer.")]
        // A buffer that is not JSON: the conversion never starts.
        [InlineData(PrinterTypes.ScreenPrinter, "", "[{\"LineType\":\"Text\",", "Print error:")]
        // A barcode line without a code: the printer refuses it.
        [InlineData(PrinterTypes.Network, "192.168.1.50", "[{\"LineType\":\"Barcode\",\"Text\":\"\"},{\"LineType\":\"Cut\"}]", "Invalid barcode")]
        public void PrintFailuresComeBackInTheAnswer(PrinterTypes printer, string address, string buffer, string message)
        {
            AppHost.Boot();
            AppHost.Store("SelectedPrinter", (int)printer);
            AppHost.Store("PrinterIpAddress", address);

            var answer = PrintFromPage(buffer);

            Assert.False((bool)answer["Success"]);
            Assert.StartsWith(message, (string)answer["Message"]);
            Assert.Empty(Phone.Dialogs);
            Assert.Null(PrinterOutput(PrinterConnectionTypes.NetworkTcp));
        }
    }
}
