/*
 * Exercises the main web screen on a simulated device. Launch loads the stored URL, HTTP auth is
 * answered with the stored user, and scripts are injected after a page finishes; the bridge's
 * ProcessHtml then fills the login form. Load errors, SSL errors, an eight-second timeout and
 * errors during the payment progress view all swap the web view for a failure layout, whose reload
 * button restarts the activity. Back presses, camera and broadcast scanning and the bridge's small
 * calls are checked through the recorded loads, scripts, toasts, dialogs and sent intents.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.Net.Http;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MelriVik.Omni.Domain.DataModel.Base.Log;
using MelriVik.Omni.Infrastructure.Data.SQLite.Logs;
using MelveDex.Engine.Domain.ExternalAccessoryManagement;
using SytaNia.Activities;
using Xunit;
using ZXing;

namespace SytaNia.Tests
{
    /// <summary>The web view screen: launch, login, failure, back, scanning, the page's small calls.</summary>
    public class WebViewTests
    {
        private const string Url = "https://pos.example.test/pos";
        private const string User = "clerk";
        /// <summary>
        /// The embedded double quote checks two things: the password is escaped in the injected
        /// fill script, and the log masks it with one asterisk per character.
        /// </summary>
        private const string Password = "s3c\"ret";
        /// <summary>
        /// This is the broadcast action the screen's scanner receiver reacts to.
        /// </summary>
        private const string ScanAction = "LSRetail.Moto.TC55";

        /// <summary>
        /// Stores the URL, user and password before launch so the screen reads them at start-up.
        /// Tests that need other stored values boot and launch on their own.
        /// </summary>
        private static Activity Launch()
        {
            AppHost.Boot();
            AppHost.Store("NavPOSUrl", Url);
            AppHost.Store("User", User);
            AppHost.Store("Password", Password);
            return Phone.Launch();
        }

        private static WebView Web(Activity a) => a.FindViewById<WebView>(Resource.Id.web_view);

        private static View View(Activity a, int id) => a.FindViewById(id);

        private static string Text(Activity a, int id) => a.FindViewById<TextView>(id).Text;

        /// <summary>
        /// Reads Information-level basic log entries through the repository, blocks on the result
        /// and keeps only the messages.
        /// </summary>
        private static List<string> Logged() =>
            new LogService(new LogRepository()).GetAsync(LogLevel.Information, LogType.Basic).Result.Select(l => l.Message).ToList();

        /// <summary>
        /// The data-string extra carries the code. The label-type extra carries its kind, which
        /// decides ScanDataType in the page call.
        /// </summary>
        private static Intent Scan(string data, string labelType) =>
            new Intent(ScanAction)
                .PutExtra("com.motorolasolutions.emdk.datawedge.data_string", data)
                .PutExtra("com.motorolasolutions.emdk.datawedge.label_type", labelType);

        [Fact]
        public void Launch_LoadsStoredUrlWithHeader_LogsUrlAndDevice_InPortrait()
        {
            var screen = Launch();

            var load = Assert.Single(Phone.Web(Web(screen)).Loads);
            Assert.Equal(Url, load.Text);
            // The single load carries this fixed Authorization header.
            Assert.Equal("LSR", load.Headers["Authorization"]);
            Assert.Contains("SytaNia", Phone.Web(Web(screen)).BridgeNames);
            var logged = Logged(); // reading works only if the launch created the log table
            Assert.Contains("NAV Url: " + Url, logged);
            Assert.Contains(logged, m => m.StartsWith("Info About User: Device - " + Android.OS.Build.Model + ", Manufacturer - " + Android.OS.Build.Manufacturer));
            Assert.Equal(ScreenOrientation.Portrait, screen.RequestedOrientation);
            // With no stored flag, launch neither switches the orientation away from portrait nor
            // clears cookies.
            Assert.Equal(0, Phone.CookieClears);
        }

        [Theory]
        [InlineData("LandscapeModeOn", ScreenOrientation.Landscape, 0)]
        [InlineData("SettingsOpened", ScreenOrientation.Portrait, 1)]
        public void Launch_StoredFlag_SetsOrientationOrClearsCookiesAndResetsFlag(string flag, ScreenOrientation orientation, int cookieClears)
        {
            AppHost.Boot();
            AppHost.Store("NavPOSUrl", Url);
            AppHost.Store(flag, true);

            var screen = Phone.Launch();

            // Each flag acts alone: LandscapeModeOn changes only the orientation, and
            // SettingsOpened clears cookies once. Afterwards SettingsOpened reads false even with
            // true as the fallback, so the flag is actively reset.
            Assert.Equal(orientation, screen.RequestedOrientation);
            Assert.Equal(cookieClears, Phone.CookieClears);
            Assert.False(SytaNia.Utils.PreferenceUtils.GetBool(screen, "SettingsOpened", true));
        }

        [Fact]
        public void BackFromSettings_StartsScreenAnewWithCookiesCleared()
        {
            var first = Launch();
            // Finishing settings brings back a new web screen instance. Its cookies are cleared
            // once and it makes one fresh load of the URL.
            Phone.Start("SettingsActivity");

            Phone.Top.Finish();

            // Only one activity remains, so the first web screen was replaced rather than kept
            // beneath.
            var again = Assert.Single(Phone.Activities);
            Assert.IsType<WebViewActivity>(again);
            Assert.NotSame(first, again);
            Assert.Equal(1, Phone.CookieClears);
            Assert.Equal(Url, Assert.Single(Phone.Web(Web(again)).Loads).Text);
        }

        [Fact]
        public async Task Login_AuthAnsweredWithStoredUser_PageFinishedScripts_ProcessHtmlFillsForm()
        {
            var screen = Launch();
            var web = Web(screen);
            var client = Phone.Web(web).Client;

            var challenge = new HttpAuthHandler();
            // The first challenge proceeds with the stored user and password and is not cancelled.
            client.OnReceivedHttpAuthRequest(web, challenge, "pos.example.test", "POS");
            Assert.Equal(User, challenge.ProceededUser);
            Assert.Equal(Password, challenge.ProceededPassword);
            Assert.False(challenge.Cancelled);
            var logged = Logged();
            // The log masks the password with one asterisk per character (seven here), and no
            // logged message contains the plain password.
            Assert.Contains("OnReceivedHttpAuthRequest: User and PW - User:'" + User + "', PW:'" + new string('*', Password.Length) + "'", logged);
            Assert.DoesNotContain(logged, m => m.Contains(Password));

            // When a page finishes, scripts flag the shell and the login state and pass the page's
            // markup back to the bridge's ProcessHtml.
            client.OnPageFinished(web, Url);
            var scripts = Phone.Web(web).Scripts;
            Assert.Contains("javascript:window.inAppShell = true;", scripts);
            Assert.Contains("javascript:window.userLoggedIn = 'User';", scripts);
            Assert.Contains(scripts, s => s.Contains("window.SytaNia.ProcessHtml("));

            // The script count is taken before the call so that only the scripts the call adds are
            // compared.
            int before = scripts.Count;
            // Markup with the credential-table holder class makes ProcessHtml set the user, then
            // the password with its quote escaped as backslash-quote, then click submit, in that
            // order.
            await Phone.CallBridge(web, "SytaNia", "ProcessHtml",
                "<html><body><div class=\"ms-nav-auth-credentialtable-textboxholder\"><input id=\"UserName\"/></div></body></html>");
            Assert.Equal(new[]
            {
                "document.getElementById(\"UserName\").value = \"clerk\";",
                "document.getElementById(\"Password\").value = \"s3c\\\"ret\";",
                "document.getElementById(\"submitButton\").click();"
            }, Phone.Web(web).Scripts.Skip(before));
        }

        [Fact]
        public void LeavingThePage_BeforeUnloadIsConfirmed()
        {
            var web = Web(Launch());
            var result = new JsResult();

            // The chrome client confirms the before-unload prompt itself and reports that it
            // handled it.
            Assert.True(Phone.Web(web).ChromeClient.OnJsBeforeUnload(web, Url, "Leave this page?", result));
            Assert.True(result.Confirmed);
        }

        [Fact]
        public void Login_FourthChallengeIsCancelled()
        {
            var screen = Launch();
            var web = Web(screen);
            var client = Phone.Web(web).Client;

            // Four challenges arrive in a row. The first three proceed with the stored user, and
            // the fourth is cancelled without a user.
            var challenges = Enumerable.Range(0, 4).Select(_ => new HttpAuthHandler()).ToList();
            foreach (var challenge in challenges)
            {
                client.OnReceivedHttpAuthRequest(web, challenge, "pos.example.test", "POS");
            }

            Assert.All(challenges.Take(3), c => Assert.Equal(User, c.ProceededUser));
            Assert.True(challenges[3].Cancelled);
            Assert.Null(challenges[3].ProceededUser);
        }

        [Fact]
        public async Task ProcessHtml_OtherMarkup_DoesNothing()
        {
            var web = Web(Launch());
            int before = Phone.Web(web).Scripts.Count;

            // Markup without the credential holder adds no scripts at all.
            await Phone.CallBridge(web, "SytaNia", "ProcessHtml", "<html><body><h1>Sales</h1></body></html>");

            Assert.Equal(before, Phone.Web(web).Scripts.Count);
        }

        [Fact]
        public void LoadError_ShowsFailureView_ReloadStartsScreenAnew()
        {
            var screen = Launch();
            var web = Web(screen);

            // A failed subresource that is not the main frame leaves the web view shown. Only a
            // main-frame error swaps in the failure layout, filled with the URL, the error code's
            // name and the description.
            Phone.Web(web).Client.OnReceivedError(web, new PageRequest(Url + "/favicon.ico", isForMainFrame: false), new WebResourceError(ClientError.Connect, "refused"));
            Assert.Equal(ViewStates.Visible, web.Visibility);
            Assert.Equal(ViewStates.Gone, View(screen, Resource.Id.url_failed_layout).Visibility);

            Phone.Web(web).Client.OnReceivedError(web, new PageRequest(Url), new WebResourceError(ClientError.HostLookup, "net::ERR_NAME_NOT_RESOLVED"));

            Assert.Equal(ViewStates.Gone, web.Visibility);
            Assert.Equal(ViewStates.Visible, View(screen, Resource.Id.url_failed_layout).Visibility);
            Assert.Equal(Url, Text(screen, Resource.Id.url_failed_url));
            Assert.Equal("HostLookup", Text(screen, Resource.Id.url_failed_errorcode));
            Assert.Equal("net::ERR_NAME_NOT_RESOLVED", Text(screen, Resource.Id.url_failed_description));

            // Reload finishes this instance and starts a new one with the web view visible and a
            // single fresh load.
            View(screen, Resource.Id.reload_button).PerformClick();

            var again = Assert.Single(Phone.Activities);
            Assert.IsType<WebViewActivity>(again);
            Assert.NotSame(screen, again);
            Assert.True(screen.IsFinishing);
            Assert.Equal(ViewStates.Visible, Web(again).Visibility);
            Assert.Equal(Url, Assert.Single(Phone.Web(Web(again)).Loads).Text);
        }

        [Fact]
        public void SslError_ShowsFailureView()
        {
            var screen = Launch();
            var web = Web(screen);
            // For an SSL error, the code field holds the error's whole string and the description
            // is fixed text.
            var error = new SslError(SslError.SslUntrusted, new SslCertificate("pos.example.test", "Test CA", "", ""), Url);

            Phone.Web(web).Client.OnReceivedSslError(web, new SslErrorHandler(), error);

            Assert.Equal(ViewStates.Gone, web.Visibility);
            Assert.Equal(ViewStates.Visible, View(screen, Resource.Id.url_failed_layout).Visibility);
            Assert.Equal(error.ToString(), Text(screen, Resource.Id.url_failed_errorcode));
            Assert.Equal("SSL Error", Text(screen, Resource.Id.url_failed_description));
        }

        [Fact]
        public void PageNotFinishedWithin8Seconds_ShowsFailureView()
        {
            var screen = Launch();
            var failed = View(screen, Resource.Id.url_failed_layout);

            // A page that starts but never finishes arms the timeout. The failure stays hidden for
            // 7 seconds, appears within the next 3, and leaves the error code empty.
            Phone.Web(Web(screen)).Client.OnPageStarted(Web(screen), Url, null);

            Assert.False(Phone.WaitUntil(() => failed.Visibility == ViewStates.Visible, 7000));
            Assert.True(Phone.WaitUntil(() => failed.Visibility == ViewStates.Visible, 3000));
            Assert.Equal(ViewStates.Gone, Web(screen).Visibility);
            Assert.Equal(Url, Text(screen, Resource.Id.url_failed_url));
            Assert.Equal("", Text(screen, Resource.Id.url_failed_errorcode));
            Assert.Equal("You Timed Out after 8 seconds", Text(screen, Resource.Id.url_failed_description));
        }

        [Fact]
        public void LoadErrorDuringPaymentProgressView_FailureViewWaitsUntilItEnds()
        {
            AppHost.Boot();
            // Setting a payment provider before launch makes the progress bar visible at start.
            PaymentService.GetPaymentService().SetPaymentServiceProvider(ExternalAccessoryType.AltaPay);
            AppHost.Store("NavPOSUrl", Url);
            var screen = Phone.Launch();
            var web = Web(screen);
            var progress = View(screen, Resource.Id.progress_bar);
            var failed = View(screen, Resource.Id.url_failed_layout);
            Assert.Equal(ViewStates.Visible, progress.Visibility);

            // The error is recorded at once, so the description is already filled. The failure
            // layout stays hidden until the progress bar is gone and then appears.
            Phone.Web(web).Client.OnReceivedError(web, new PageRequest(Url), new WebResourceError(ClientError.Connect, "refused"));

            Assert.Equal(ViewStates.Gone, failed.Visibility);
            Assert.Equal("refused", Text(screen, Resource.Id.url_failed_description));
            Assert.True(Phone.WaitUntil(() => progress.Visibility == ViewStates.Gone));
            Assert.True(Phone.WaitUntil(() => failed.Visibility == ViewStates.Visible));
            Assert.Equal(ViewStates.Gone, web.Visibility);
        }

        [Fact]
        public void Back_FirstPressToasts_SecondWithin2sLeaves_After2sToastsAgain()
        {
            var screen = Launch();
            string tooltip = screen.GetString(Resource.String.tooltip_back_press);

            // The first press shows a toast and stays on the screen. After 2.2 seconds the window
            // has lapsed, so the next press toasts again. A press within 2 seconds of that one
            // closes the screen without a third toast.
            Phone.PressBack();
            Assert.Equal(new[] { tooltip }, Phone.Toasts);
            Assert.Same(screen, Phone.Top);

            Thread.Sleep(2200);
            Phone.PressBack();
            Assert.Equal(new[] { tooltip, tooltip }, Phone.Toasts);
            Assert.Same(screen, Phone.Top);

            Phone.PressBack();
            Assert.Empty(Phone.Activities);
            Assert.Equal(2, Phone.Toasts.Count);
        }

        [Theory]
        [InlineData(BarcodeFormat.QR_CODE, "https://shop.example.test/item/7", "{\"ScanDataType\":1,\"ScanDataLabel\":\"https://shop.example.test/item/7\"}")]
        [InlineData(BarcodeFormat.EAN_13, "5901234123457", "{\"ScanDataType\":0,\"ScanDataLabel\":\"5901234123457\"}")]
        [InlineData(null, null, "")]
        public async Task CameraScan_ReturnsCodeInViewAsJson(BarcodeFormat? format, string contents, string expected)
        {
            var web = Web(Launch());
            // A null image means nothing is scanned, and the call answers an empty string. A QR
            // code gives ScanDataType 1 and EAN-13 gives 0, with the encoded text as the label.
            Phone.PutInFrontOfCamera(format == null ? null : new MultiFormatWriter().encode(contents, format.Value, 300, 300));

            var answer = await Phone.CallBridge(web, "SytaNia", "CameraBarcodeScanner");

            Assert.Equal(expected, answer);
        }

        [Theory]
        [InlineData("LABEL-TYPE-QRCODE", 1)]
        [InlineData("LABEL-TYPE-EAN13", 0)]
        public void ScannerBroadcast_ReachesPageAsOnScannerData(string labelType, int type)
        {
            var web = Web(Launch());

            // The label type maps as in camera scans and reaches the page as an onScannerData
            // script with a fixed first argument.
            Phone.SendBroadcast(Scan("4006381333931", labelType));

            Assert.Equal("javascript:window.SytaNiaWebPOS.onScannerData('###SYTANIA', {\"ScanDataType\":" + type + ",\"ScanDataLabel\":\"4006381333931\"})",
                Phone.Web(web).Scripts.Last());
        }

        [Fact]
        public void ScannerBroadcast_EmptyDataOrPausedScreen_SendsNothing_ResumedScreenGetsIt()
        {
            var web = Web(Launch());
            int before = Phone.Web(web).Scripts.Count;

            // Empty data is dropped. While another activity covers the screen, broadcasts are
            // dropped rather than queued, so after resume exactly one script arrives, and it is
            // for the later scan.
            Phone.SendBroadcast(Scan("", "LABEL-TYPE-QRCODE"));
            Phone.Start("ErrorLogActivity");
            Phone.SendBroadcast(Scan("4006381333931", "LABEL-TYPE-EAN13"));
            Assert.Equal(before, Phone.Web(web).Scripts.Count);

            Phone.Top.Finish();
            Phone.SendBroadcast(Scan("4006381333931", "LABEL-TYPE-EAN13"));
            Assert.Contains("onScannerData", Assert.Single(Phone.Web(web).Scripts.Skip(before)));
        }

        [Fact]
        public async Task SmallCalls_OpenMPOSStartsInstalledApp_ShowAlertDialogShowsDialog()
        {
            var web = Web(Launch());
            Phone.InstallPackage("lsretail.omni.pos.android");

            // OpenMPOS starts the installed package's main activity. ShowAlertDialog shows a fixed
            // dialog with a single Ok button.
            await Phone.CallBridge(web, "SytaNia", "OpenMPOS");
            await Phone.CallBridge(web, "SytaNia", "ShowAlertDialog");

            var sent = Assert.Single(Phone.SentIntents).Intent;
            Assert.Equal("lsretail.omni.pos.android", sent.Package);
            Assert.Equal(Intent.ActionMain, sent.Action);
            var dialog = Assert.Single(Phone.Dialogs);
            Assert.Equal("Title", dialog.Title);
            Assert.Equal("Simple Alert", dialog.Message);
            Assert.Equal(new[] { "Ok" }, dialog.Buttons);
        }
    }
}
