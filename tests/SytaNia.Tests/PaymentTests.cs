/*
 * Tests payments made by the web page through the app's "SytaNia" JavaScript bridge, for both
 * providers. AltaPayTerminal answers bridge calls directly. With PaymentApp, each call sends an
 * intent and waits until the test delivers the payment app's answer through Phone.Start. Bridge
 * results come back as JSON strings parsed into JObject. Progress and scanner data reach the page
 * as scripts, checked with Ran. Other tests cover the connection lifecycle, returning from
 * settings, PaymentService's public calls and the fallback for an unknown stored provider; each
 * starts from AppHost.Boot, which clears the PaymentService singleton.
 */
using Android.App;
using Android.Host;
using Android.Views;
using Android.Webkit;
using MelveDex.Engine.Devices;
using MelveDex.Engine.Domain.ExternalAccessoryManagement;
using Newtonsoft.Json.Linq;
using SytaNia.Activities;
using SytaNia.Utils;
using Xunit;

namespace SytaNia.Tests
{
    public class PaymentTests
    {
        /// <summary>
        /// Echoed back in the responses' AmountBreakdown: 12.50 total, 2.50 tax, EUR.
        /// </summary>
        private const string Amounts = "{\"TotalAmount\":12.50,\"TaxAmount\":2.50,\"CurrencyCode\":\"EUR\"}";

        /// <summary>Boots with the provider chosen as the settings screen stores it, launches, waits for the web view.</summary>
        private static WebView Launch(ExternalAccessoryType provider)
        {
            AppHost.Boot();
            // Called after Boot, which clears the singleton; the stored provider is read when the
            // app launches.
            PaymentService.GetPaymentService().SetPaymentServiceProvider(provider);
            var web = Phone.Launch().FindViewById<WebView>(Resource.Id.web_view);
            // Bridge payment calls need the connection, so this waits for both the shown page and
            // CONNECTED.
            Assert.True(Phone.WaitUntil(() => web.Visibility == ViewStates.Visible && AppData.PaymentService?.PedConnectionStatus == ConnectionStatus.CONNECTED));
            return web;
        }

        private static JObject Call(WebView web, string method, params object[] args)
        {
            var task = Phone.CallBridge(web, "SytaNia", method, args);
            // Bounds each call to five seconds so a hung bridge call fails the test instead of
            // stalling it.
            Assert.True(task.Wait(5000), method + " did not return");
            return JObject.Parse((string)task.Result);
        }

        /// <summary>A bridge call answered by the payment app: waits for the request intent, delivers the answer.</summary>
        private static JObject CallPaymentApp(WebView web, string method, string action, params object[] args)
        {
            // The count before the call picks out the intent this call sends.
            int sent = Phone.SentIntents.Count;
            var task = Phone.CallBridge(web, "SytaNia", method, args);
            Assert.True(Phone.WaitUntil(() => Phone.SentIntents.Count > sent));
            var request = Phone.SentIntents[sent].Intent;
            Assert.Equal(action, request.Action);
            // The return address names the activity that receives the payment app's answer.
            Assert.Equal("DordaVia.AppShell.LSPayPisResponseActivity", request.GetStringExtra(PaymentApp.ExtraReturnAddress));
            // The call must still be pending: it returns only once the answer intent arrives.
            Assert.False(task.Wait(200), method + " returned before the payment app answered");
            Phone.Start(PaymentApp.Answer(request));
            Assert.True(task.Wait(5000), method + " did not return after the answer");
            // Once the answer is handled, the web screen is back on top.
            Assert.IsType<WebViewActivity>(Phone.Top);
            return JObject.Parse((string)task.Result);
        }

        /// <summary>
        /// True if any script run in the page contains the text.
        /// </summary>
        private static bool Ran(WebView web, string script) => Phone.Web(web).Scripts.Any(s => s.Contains(script));

        [Fact]
        public async Task TerminalPaymentFromThePage()
        {
            var web = Launch(ExternalAccessoryType.AltaPay);

            var sale = Call(web, "Purchase", "dev", Amounts, "client-1", "");
            Assert.Equal("Approved", (string)sale["AuthorizationStatus"]);
            Assert.Equal(12.50m, (decimal)sale["AmountBreakdown"]["TotalAmount"]);
            Assert.Equal(2.50m, (decimal)sale["AmountBreakdown"]["TaxAmount"]);
            Assert.Equal("EUR", (string)sale["AmountBreakdown"]["CurrencyCode"]);
            // The terminal returns a masked card number and its issuer, mapped to CardNumber and
            // CardTypeName.
            Assert.Equal("************4242", (string)sale["CardNumber"]);
            Assert.Equal("VISA", (string)sale["CardTypeName"]);
            // ClientId echoes the caller's id passed to the bridge.
            Assert.Equal("client-1", (string)sale["ClientId"]);
            // Receipt lines are keyed by their position, starting at "1".
            Assert.Equal("CUSTOMER COPY", (string)sale["CustomerReceipt"]["1"]);
            Assert.Equal("MERCHANT COPY", (string)sale["MerchantReceipt"]["1"]);
            string id = (string)sale["TransactionId"];
            // The customer receipt carries a reference line with the transaction id.
            Assert.Contains("Ref: " + id, sale["CustomerReceipt"].Children<JProperty>().Select(p => (string)p.Value));
            // Terminal progress messages are passed to the page's onEFTData, one script per
            // message.
            Assert.True(Ran(web, "onEFTData('###SYTANIA', 'Present card')"));
            Assert.True(Ran(web, "onEFTData('###SYTANIA', 'Approved')"));

            var paid = Call(web, "Request", "dev", "{\"RequestType\":0,\"AmountBreakdown\":" + Amounts + "}", "client-2", "");
            Assert.Equal("Approved", (string)paid["AuthorizationStatus"]);
            // Each approved transaction gets its own id.
            Assert.NotEqual(id, (string)paid["TransactionId"]);

            // Voids the first sale by the id the terminal returned for it.
            var voided = Call(web, "Void", "dev", Amounts, 1, "client-3", id, "");
            Assert.Equal("Approved", (string)voided["AuthorizationStatus"]);
            Assert.Equal(12.50m, (decimal)voided["AmountBreakdown"]["TotalAmount"]);

            var refund = Call(web, "Refund", "dev", Amounts, 1, "client-4", "", "");
            Assert.Equal("Approved", (string)refund["AuthorizationStatus"]);
            Assert.Equal("client-4", (string)refund["ClientId"]);
            var credit = Call(web, "Request", "dev", "{\"RequestType\":2,\"TenderType\":1,\"AmountBreakdown\":" + Amounts + "}", "client-5", "");
            Assert.Equal("Approved", (string)credit["AuthorizationStatus"]);

            var last = Call(web, "GetLastTransaction", "dev");
            // The last transaction is the most recent one, the credit.
            Assert.Equal((string)credit["TransactionId"], (string)last["TransactionId"]);
            // No terminal session stays open once the calls have returned.
            Assert.False(AltaPayTerminal.Last.SessionOpen);

            // Cancel's result is not parsed; only its effects on the terminal and the page are
            // checked.
            await Phone.CallBridge(web, "SytaNia", "Cancel");
            Assert.True(AltaPayTerminal.Last.CancelRequested);
            Assert.True(Ran(web, "onEFTData('###SYTANIA', 'Cancelling')"));
        }

        [Theory]
        // The refund type goes to Void: the only call through that arm of Request.
        [InlineData("{\"RequestType\":1,\"TenderType\":1,\"AmountBreakdown\":{\"TotalAmount\":5}}", "NO-SUCH-ID", "Declined", "Declined: transaction not found")]
        // A type Request does not handle.
        [InlineData("{\"RequestType\":7,\"AmountBreakdown\":{\"TotalAmount\":5}}", "", "Failed", "Request type not supported")]
        public void TerminalRequestThatIsNotApproved(string request, string transactionId, string status, string message)
        {
            var web = Launch(ExternalAccessoryType.AltaPay);

            // The answer reports the failure in its status and message instead of throwing.
            var answer = Call(web, "Request", "dev", request, transactionId, "");

            Assert.Equal(status, (string)answer["AuthorizationStatus"]);
            Assert.Equal(message, (string)answer["Message"]);
        }

        [Fact]
        public void TerminalReaderScansToThePageAndAVolumeKeyStartsIt()
        {
            var web = Launch(ExternalAccessoryType.AltaPay);
            var terminal = AltaPayTerminal.Last;

            // ScanBarcode succeeds only while the reader is powered, so this retries until the app
            // has powered it after connecting.
            Assert.True(Phone.WaitUntil(() => terminal.ScanBarcode("5701234567899")));
            // Type 0 is the Standard barcode kind, passed to the page's onScannerData with the
            // label.
            Assert.True(Phone.WaitUntil(() => Ran(web, "onScannerData('###SYTANIA', {\"ScanDataType\":0,\"ScanDataLabel\":\"5701234567899\"})")));

            AppData.PaymentService.StopBarcodeScanner();
            // Waits until the powered-off reader no longer takes scans.
            Assert.True(Phone.WaitUntil(() => !terminal.ScanBarcode("off")));
            // The key is handled, and the handler powers the reader back on.
            Assert.True(Phone.PressKey(Keycode.VolumeDown));
            Assert.True(Phone.WaitUntil(() => terminal.ScanBarcode("4006381333931")));
            Assert.True(Phone.WaitUntil(() => Ran(web, "\"ScanDataLabel\":\"4006381333931\"")));
        }

        [Fact]
        public void PaymentAppPaymentFromThePage()
        {
            var web = Launch(ExternalAccessoryType.PaymentApp);

            var sale = CallPaymentApp(web, "Purchase", PaymentApp.ActionPurchase, "dev", Amounts, "client-1", "");
            Assert.Equal("Approved", (string)sale["AuthorizationStatus"]);
            Assert.Equal(12.50m, (decimal)sale["AmountBreakdown"]["TotalAmount"]);
            Assert.Equal("************1881", (string)sale["CardNumber"]);
            Assert.Equal("client-1", (string)sale["ClientId"]);
            Assert.Equal("CUSTOMER COPY", (string)sale["CustomerReceipt"]["1"]);
            // The total goes to the payment app as a string with two decimals.
            Assert.Equal("12.50", Phone.SentIntents.Last().Intent.GetStringExtra(PaymentApp.ExtraTotalAmount));

            var voided = CallPaymentApp(web, "Void", PaymentApp.ActionVoid, "dev", Amounts, 1, "client-2", (string)sale["TransactionId"], "");
            Assert.Equal("Approved", (string)voided["AuthorizationStatus"]);

            var refund = CallPaymentApp(web, "Refund", PaymentApp.ActionRefund, "dev", Amounts, 1, "client-3", "", "");
            Assert.Equal("Approved", (string)refund["AuthorizationStatus"]);

            // The last transaction, too, is fetched through the payment app.
            var last = CallPaymentApp(web, "GetLastTransaction", PaymentApp.ActionLastTransaction, "dev");
            Assert.Equal((string)refund["TransactionId"], (string)last["TransactionId"]);
            Assert.NotNull(AppData.PaymentService);

            // Leaving every screen ends the app's payment service.
            Phone.PressBack();
            Phone.PressBack();
            Assert.Empty(Phone.Activities);
            Assert.Null(AppData.PaymentService);
        }

        [Fact]
        public void BackFromSettings_NewScreenPaysOnTheTerminal_ProgressOncePerRequest_LeavingEndsTheConnection()
        {
            Launch(ExternalAccessoryType.AltaPay);
            // Opening settings and going back gives a new web screen, which must connect again
            // before it can pay.
            Phone.Start("SettingsActivity");
            Phone.PressBack();
            var web = Phone.Top.FindViewById<WebView>(Resource.Id.web_view);
            Assert.True(Phone.WaitUntil(() => web.Visibility == ViewStates.Visible && AppData.PaymentService?.PedConnectionStatus == ConnectionStatus.CONNECTED));

            Assert.Equal("Approved", (string)Call(web, "Purchase", "dev", Amounts, "client-1", "")["AuthorizationStatus"]);
            Assert.Equal("Approved", (string)Call(web, "Purchase", "dev", Amounts, "client-2", "")["AuthorizationStatus"]);
            // Two purchases give exactly two "Present card" messages: one per request, not one per
            // screen created.
            Assert.Equal(2, Phone.Web(web).Scripts.Count(s => s.Contains("onEFTData('###SYTANIA', 'Present card')")));

            Phone.PressBack();
            Phone.PressBack();
            Assert.Empty(Phone.Activities);
            Assert.Null(AppData.PaymentService);
        }

        [Fact]
        public async Task ConnectionLifecycle()
        {
            AppHost.Boot();
            PaymentService.GetPaymentService().SetPaymentServiceProvider(ExternalAccessoryType.AltaPay);
            var activity = Phone.Launch();
            var web = activity.FindViewById<WebView>(Resource.Id.web_view);
            var progress = activity.FindViewById(Resource.Id.progress_bar);
            // A progress bar shows, and the page stays hidden, while the connection is made.
            Assert.Equal(ViewStates.Visible, progress.Visibility);
            Assert.Equal(ViewStates.Gone, web.Visibility);

            Assert.True(Phone.WaitUntil(() => web.Visibility == ViewStates.Visible));
            Assert.Equal(ViewStates.Gone, progress.Visibility);
            var terminal = AltaPayTerminal.Last;
            Assert.Equal(ConnectionStatus.CONNECTED, await terminal.GetConnectionStatusAsync());

            // A font file from the app's assets is copied into an "app_Font" folder, and its path
            // is stored.
            string font = PreferenceUtils.GetString(activity, "AltaPayFontPath", "");
            Assert.Equal("app_Font", Path.GetFileName(Path.GetDirectoryName(font)));
            Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Assets", "Font", "RobotoMono-Medium.ttf")), File.ReadAllBytes(font));

            Phone.PressBack();
            Phone.PressBack();
            Assert.Empty(Phone.Activities);
            // Teardown finishes asynchronously after the last screen closes, so this waits for it.
            Assert.True(Phone.WaitUntil(() => AppData.PaymentService == null));
            // Leaving disconnects the terminal.
            Assert.Equal(ConnectionStatus.DISCONNECTED, await terminal.GetConnectionStatusAsync());
        }

        [Fact]
        public async Task PaymentServicePublicCalls()
        {
            AppHost.Boot();
            var service = PaymentService.GetPaymentService();
            service.SetPaymentServiceProvider(ExternalAccessoryType.AltaPay);
            Assert.Equal(ExternalAccessoryType.AltaPay, service.GetPaymentServiceProvider());

            var codes = new List<string>();
            service.PairEvent += (sender, code) => codes.Add(code);
            Assert.True(await service.PairDeviceAsync());
            // Pairing raises PairEvent once, with the code to confirm.
            Assert.Single(codes);

            Assert.Equal(ConnectionStatus.CONNECTED, await service.GetConnectionStatus());
            // With no screen launched, PedConnectionStatus is still DISCONNECTED, although the
            // terminal reports CONNECTED when asked.
            Assert.Equal(ConnectionStatus.DISCONNECTED, service.PedConnectionStatus);
        }

        [Fact]
        public void UnknownStoredProviderFallsBackToTheDefault()
        {
            AppHost.Boot();
            AppHost.Store("SelectedPaymentServiceProviderKey", "NoSuchProvider");

            // An unknown stored name falls back to the default passed in.
            Assert.Equal(ExternalAccessoryType.PaymentApp, PaymentService.GetPaymentService().GetPaymentServiceProvider(ExternalAccessoryType.PaymentApp));
            // The fallback is stored in place of the unknown name.
            Assert.Equal("PaymentApp", PreferenceUtils.GetString(Application.Context, "SelectedPaymentServiceProviderKey", ""));
        }
    }
}
