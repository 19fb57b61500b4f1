using Android.App;
using Android.Content;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using Android.Views;

using SytaNia.Activities.Base;
using MelriVik.Omni.Domain.DataModel.Base.Printer;
using Infrastructure.Devices.Printer.Base;
using MelveDex.Engine.Factory;
using MelveDex.Engine.Domain.EFT;
using System.Collections.Generic;
using System;
using MelveDex.Engine.Domain.ExternalAccessoryManagement;
using System.Threading;
using SytaNia.Utils;
using MelveDex.Engine.Domain.BarcodeReader;
using Infrastructure.Devices.Printer.Base.Utils;
using Newtonsoft.Json;
using MelriVik.Omni.Infrastructure.Data.SQLite.DB;
using MelriVik.Omni.Domain.DataModel.Base.Log;
using Xamarin.Essentials;
using ZXing;

namespace SytaNia.Activities
{
	[Activity
		(MainLauncher = true,
		Icon = "@drawable/ic_FendaTixLogo",
		Theme = "@style/ApplicationThemeNoActionBar",
		TaskAffinity = "AppShell.Activities.WebViewActivity",
		WindowSoftInputMode = SoftInput.AdjustPan)]
	public partial class WebViewActivity : BaseActivity, View.IOnClickListener
	{
		private WebView webView;
		private ProgressBar progressBar;
		private View urlFailedLayout;
		private TextView urlFailedUrl;
		private TextView urlFailedErrorCode;
		private TextView urlFailedDescription;
		private Button reloadButton;
		private bool showUrlFailedView = false;
		private bool backPressedOnce = false;
		private MyJSInterface jsr;
		private BroadcastReceiver receiver;
		private bool paymentConnectionInitialized = false;

		public delegate void WebPageLoadFailed(string url, string errorCode, string description);

		protected override void OnCreate (Bundle savedInstanceState)
		{
            StatusBarVisibility statusBarVisibility = (StatusBarVisibility)(SystemUiFlags.ImmersiveSticky | SystemUiFlags.Fullscreen | SystemUiFlags.HideNavigation);
            Window.DecorView.SystemUiVisibility = statusBarVisibility;

			// Remove All Cookies from Prev Session if Diff Server
			if (PreferenceUtils.GetBool(this, "SettingsOpened", false))
			{
				if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.LollipopMr1)
				{
					Android.Webkit.CookieManager.Instance.RemoveAllCookies(null);
					Android.Webkit.CookieManager.Instance.Flush();
				}
				else
				{
					CookieSyncManager cookieSyncMngr = CookieSyncManager.CreateInstance(this);
					cookieSyncMngr.StartSync();
					CookieManager cookieManager = CookieManager.Instance;
					cookieManager.RemoveAllCookie();
					cookieManager.RemoveSessionCookie();
					cookieSyncMngr.StopSync();
					cookieSyncMngr.Sync();
				}
			}
			PreferenceUtils.SetBool(this, "SettingsOpened", false);

            receiver = new Receiver(BroadcastReceived);

            base.OnCreate(savedInstanceState);

            DB.CreateTables("",
            @"CREATE TABLE IF NOT EXISTS LOGTABLE(
                                                ID	integer PRIMARY KEY AUTOINCREMENT NOT NULL,
	                                            LOGLEVEL	smallint NOT NULL,
	                                            LOGTYPE	smallint NOT NULL,
	                                            MESSAGE	nvarchar(2000) NULL COLLATE NOCASE,
	                                            STACKTRACE	nvarchar(2000) NULL COLLATE NOCASE,
	                                            CREATEDATE	datetime NOT NULL DEFAULT (datetime('now', 'localtime')));");

            SetContentView(Resource.Layout.webview_activity);
            webView = FindViewById<WebView>(Resource.Id.web_view);
            progressBar = FindViewById<ProgressBar>( Resource.Id.progress_bar);
            urlFailedLayout = FindViewById(Resource.Id.url_failed_layout);
            urlFailedUrl = FindViewById<TextView>(Resource.Id.url_failed_url);
            urlFailedErrorCode = FindViewById<TextView>(Resource.Id.url_failed_errorcode);
            urlFailedDescription = FindViewById<TextView>(Resource.Id.url_failed_description);
            reloadButton = FindViewById<Button>( Resource.Id.reload_button);

            webView.Settings.AllowFileAccess = true;
            webView.Settings.JavaScriptCanOpenWindowsAutomatically = true;
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.SetSupportMultipleWindows(true);
            webView.Settings.DomStorageEnabled = true;
            webView.SetWebViewClient( new MyWebViewClient( OnWebPageLoadFailed));
			webView.SetWebChromeClient( new MyWebChromeClient());
#if DEBUG
			WebView.SetWebContentsDebuggingEnabled(true);
#endif

			webView.ClearCache (true);
			webView.Settings.JavaScriptEnabled = true;
			webView.Settings.DomStorageEnabled = true;
			webView.Settings.SetAppCacheEnabled (false);
			webView.Settings.CacheMode = CacheModes.NoCache;

			var additionalHttpHeaders = new Dictionary<string, string>();
			additionalHttpHeaders.Add("Authorization", "LSR");
			webView.LoadUrl(PreferenceUtils.GetUrl(this), additionalHttpHeaders);
			LogService.Log(LogLevel.Information, "NAV Url: "  + PreferenceUtils.GetUrl(this));
			LogService.Log(LogLevel.Information, "Info About User: Device - " + DeviceInfo.Model + ", Manufacturer - " + DeviceInfo.Manufacturer + ",  Version Number - " + DeviceInfo.VersionString);
			jsr = new MyJSInterface(this, webView);
			webView.AddJavascriptInterface( jsr, "SytaNia");
			reloadButton.SetOnClickListener( this);
			JsonConvert.DefaultSettings = () => new JsonSerializerSettings
			{
				Converters = new JsonConverter[] { new Newtonsoft.Json.Converters.StringEnumConverter { CamelCaseText = false } },
			};
		}

        protected override void OnResume()
        {
            base.OnResume();
            InitPaymentConnection();

            IntentFilter filter = new IntentFilter();
            filter.AddAction("LSRetail.Moto.TC55");
            RegisterReceiver(receiver, filter);

            if (PreferenceUtils.GetBool(this, "SettingsOpened", false))
            {
                Reload();
            }
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            var paymentService = PaymentService.GetPaymentService(webView.Context);
            var transactionResponse = paymentService.GetPisTransactionResponse(intent);
            if (transactionResponse != null)
            {
                if (transactionResponse.TransactionType == TransactionType.Sale)
                {
                    jsr.pisResponse = transactionResponse;
                    jsr.pisResponseReceived.Set();
                }
                else if (transactionResponse.TransactionType == TransactionType.Void)
                {
                    jsr.pisResponse = transactionResponse;
                    jsr.pisResponseReceived.Set();
                }
                else if (transactionResponse.TransactionType == TransactionType.Refund)
                {
                    jsr.pisResponse = transactionResponse;
                    jsr.pisResponseReceived.Set();
                }
            }
        }

        protected override void OnPause()
        {
            UnregisterReceiver(receiver);
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            TerminatePaymentConnection();
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
			if (backPressedOnce)
			{
				base.OnBackPressed();
				return;
			}

			backPressedOnce = true;
			Toast.MakeText(this, Resource.String.tooltip_back_press, ToastLength.Short).Show();

			new Handler().PostDelayed(() =>
			{
				backPressedOnce = false;
			}
			, 2000);
		}

		private void OnWebPageLoadFailed(string url, string errorCode, string description)
		{
			LogService.Log(LogLevel.Information, "OnWebPageLoadFailed");
			if (webView.Visibility == ViewStates.Visible)
			{
				webView.Visibility = ViewStates.Gone;
				urlFailedLayout.Visibility = ViewStates.Visible;
			}
			else
			{
				showUrlFailedView = true;
			}
			urlFailedUrl.Text = url;
			urlFailedErrorCode.Text = errorCode;
			urlFailedDescription.Text = description;
		}

		public void OnClick(View v)
		{
			switch (v.Id)
			{
				case Resource.Id.reload_button:
					Reload();
					break;
			}
		}

		private void Reload()
		{
			TerminatePaymentConnection();
			Intent intent = new Intent();
			intent.SetClass(this, typeof(WebViewActivity));
			StartActivity(intent);
			Finish();
		}

		private partial class MyWebViewClient : WebViewClient
		{
			private bool authorized = false;
			private bool timeout = true;
			private WebPageLoadFailed onWebPageLoadFailed;
			private int count = 0;

			public MyWebViewClient(WebPageLoadFailed onWebPageLoadFailed)
			{
				this.onWebPageLoadFailed = onWebPageLoadFailed;
			}

			public override void OnPageStarted(Android.Webkit.WebView view, string url, Android.Graphics.Bitmap favicon)
			{
				LogService.Log(LogLevel.Information, "WebView: Inside - OnPageStarted");
				LogService.Log(LogLevel.Information, String.Format("OnPageStart: Certificate: {0}", view.Certificate));
				var t = new Java.Lang.Thread(new Java.Lang.Runnable(() => WaitForPageLoadTimeout(() => onWebPageLoadFailed(url, "", "You Timed Out after 8 seconds"))));
				t.Start();
				base.OnPageStarted(view, url, favicon);
			}

			public override void OnReceivedHttpAuthRequest(WebView view, HttpAuthHandler handler, string host, string realm)
			{
				LogService.Log(LogLevel.Information, "WebView: Inside - OnReceivedHttpAuthRequest");
				LogService.Log(LogLevel.Information, String.Format("OnReceivedHttpAuthRequest: Certificate: {0}", view.Certificate));
				if (!authorized)
				{
					view.LoadUrl(PreferenceUtils.GetUrl(view.Context));
					LogService.Log(LogLevel.Warning, "OnReceivedHttpAuthRequest: Url Passed in:'" + PreferenceUtils.GetUrl(view.Context) + "'");
				}
				count++;
				if (count >= 4)
				{
					LogService.Log(LogLevel.Warning, "OnReceivedHttpAuthRequest: More than 4 times tried to Log in)");
					handler.Cancel();
					return;
				}
				handler.Proceed(PreferenceUtils.GetString(view.Context, "User", "posuser"), PreferenceUtils.GetString(view.Context, "Password", "PASSWORD_PLACEHOLDER"));
				string pass = PreferenceUtils.GetString(view.Context, "Password", "PASSWORD_PLACEHOLDER").ToLower();
				string passAstrix = string.Empty;
				for (int i = 0; i < pass.Length; i++)
				{
					passAstrix += "*";
				}
				LogService.Log(LogLevel.Information, "OnReceivedHttpAuthRequest: User and PW - User:'" + PreferenceUtils.GetString(view.Context, "User", "posuser") + "', PW:'" + passAstrix + "'");
				authorized = true;
			}

			public override void OnPageFinished(WebView view, string url)
			{
				LogService.Log(LogLevel.Information, "WebView: Inside - OnPageFinished");
				LogService.Log(LogLevel.Information, String.Format("OnPageFinished: Certificate: {0}", view.Certificate));
				this.timeout = false;
				base.OnPageFinished(view, url);

				string userLoggedInJS = "javascript:window.inAppShell = true;";
				string userLoggedInJS2 = "javascript:window.userLoggedIn = 'User';";
						
				if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat)
				{
					LogService.Log(LogLevel.Information, "OnPageFinished: >= Kitkat");
					view.EvaluateJavascript(userLoggedInJS, new MyJSInterface(view.Context, view));
					view.EvaluateJavascript(userLoggedInJS2, new MyJSInterface(view.Context, view));
				}
				else
				{
					LogService.Log(LogLevel.Information, "OnPageFinished: <= Kitkat");
					view.LoadUrl(userLoggedInJS);
					view.LoadUrl(userLoggedInJS2);
				}
				view.EvaluateJavascript("javascript:window.SytaNia.ProcessHtml('<html>'+document.getElementsByTagName('html')[0].innerHTML+'</html>');", null);
			}

			public override void OnReceivedClientCertRequest(WebView view, ClientCertRequest request)
			{
				LogService.Log(LogLevel.Information, "WebView: Inside - OnReceivedClientCertRequest");
				LogService.Log(LogLevel.Warning, String.Format("OnReceivedClientCertRequest: request: {0}, Certificate: {1}", request, view.Certificate));
				base.OnReceivedClientCertRequest(view, request);
			}

			public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
			{
				LogService.Log(LogLevel.Information, "WebView: Inside - OnReceivedError");
				LogService.Log(LogLevel.Warning, "OnReceivedError: Error Message Request: " + request.Url.ToString() + ", Error Code: " + error.ErrorCode.ToString() + ", Error Description: " + error.Description);
				if (request.IsForMainFrame)
				{
					onWebPageLoadFailed(request.Url.ToString(), error.ErrorCode.ToString(), error.Description);
				}
				base.OnReceivedError(view, request, error);
			}

			public override void OnReceivedSslError(WebView view, SslErrorHandler handler, Android.Net.Http.SslError error)
			{
				LogService.Log(LogLevel.Information, "WebView: Inside - OnReceivedSslError");
				LogService.Log(LogLevel.Warning, "OnReceivedSslError: SSL Error: " + error.ToString() + ", Certificate:" + error.Certificate.ToString());
				onWebPageLoadFailed(error.Certificate.ToString(), error.ToString(), "SSL Error");
				base.OnReceivedSslError(view, handler, error);
			}
		}

		private class MyWebChromeClient : WebChromeClient
		{
			public override bool OnJsBeforeUnload(WebView view, string url, string message, JsResult result)
			{
				result.Confirm();
				return true;
			}

			public override bool OnJsAlert(WebView view, string url, string message, JsResult result)
			{
				LogService.Log(LogLevel.Information, "Alert: " + message);
				return base.OnJsAlert(view, url, message, result);
			}
		}

		private class MyJSInterface : Java.Lang.Object, IValueCallback
		{
			private readonly Context context;
            private readonly WebView webView;
            private static SemaphoreSlim printSemaphoreSlim = new SemaphoreSlim(1, 1);
            private PrinterUtils printerUtils;

            public ManualResetEvent pisResponseReceived = new ManualResetEvent(false);
            public TransactionResponse pisResponse;

            public MyJSInterface(Context context, WebView webView)
            {
                this.context = context;
                this.webView = webView;
                this.printerUtils = new PrinterUtils();
            }

            [Java.Interop.Export] // Export to Javascript.
            [JavascriptInterface] // Called from Web page
            public void ProcessHtml(string html)
            {
                if (html.Contains("ms-nav-auth-credentialtable-textboxholder"))
                {
                    string userName = PreferenceUtils.GetString(context, "User", "posuser");
                    string password = PreferenceUtils.GetString(context, "Password", "PASSWORD_PLACEHOLDER");
                    (context as WebViewActivity).RunOnUiThread(() => webView.EvaluateJavascript("document.getElementById(\"UserName\").value = " + JsonConvert.ToString(userName) + ";", null));
                    (context as WebViewActivity).RunOnUiThread(() => webView.EvaluateJavascript("document.getElementById(\"Password\").value = " + JsonConvert.ToString(password) + ";", null));
                    (context as WebViewActivity).RunOnUiThread(() => webView.EvaluateJavascript("document.getElementById(\"submitButton\").click();", null));
                }
            }

            [Java.Interop.Export] // Export to Javascript.
            [JavascriptInterface] // Called from Web page
            public void ShowAlertDialog()
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(context);
                var alert = builder.Create();
                alert.SetTitle("Title");
                alert.SetMessage("Simple Alert");
                alert.SetButton("Ok", (sender, e) => { });
                alert.Show();
            }

            [Java.Interop.Export] // Export to Javascript.
            [JavascriptInterface] // Called from Web page
            public void OpenMPOS()
            {
                Intent launchIntent = context.PackageManager.GetLaunchIntentForPackage("lsretail.omni.pos.android");
                context.StartActivity(launchIntent);
            }

            [Java.Interop.Export] // Export to Javascript.
            [JavascriptInterface] // Called from Web page
            public string Print(string deviceId, string printBuffer, bool verbosePrintBuffer, string printJobId)
            {
                LogService.Log(LogLevel.Information, "Print: " + printBuffer);

                PrintResult printResult = null;


                (context as WebViewActivity).RunOnUiThread(async () => printResult = await Print(printBuffer));
                while (printResult == null)
                {
                    Java.Lang.Thread.Sleep(100);
                }

                return JsonConvert.SerializeObject(new Domain.DataModel.AppShell.PrinterResponse(printResult.PrintSuccess, printResult.Message));
            }

            [Java.Interop.Export] // Export to Javascript.
            [JavascriptInterface] // Called from Web page
            public string CameraBarcodeScanner()
            {
                var options = new ZXing.Mobile.MobileBarcodeScanningOptions
                {
                    PossibleFormats = GetSupportedBarcodeFormats()
                };

                ZXing.Mobile.MobileBarcodeScanner.Initialize(context.ApplicationContext as Application);
                var mobileBarcodeScanner = new ZXing.Mobile.MobileBarcodeScanner();
                var result = mobileBarcodeScanner.Scan(options).Result;

                if (result != null && !string.IsNullOrEmpty(result.Text))
                {
                    var barcodeType = BarcodeFormatToBarcodeType(result.BarcodeFormat);
                    LogService.Log(LogLevel.Information, String.Format("WebView: HandleBarcodeScanned - code: {0}, type: {1}", result.Text, barcodeType));

                    var response = new Domain.DataModel.AppShell.BarcodeScanResponse()
                    {
                        ScanDataType = ((int)barcodeType),
                        ScanDataLabel = result.Text
                    };

                    return JsonConvert.SerializeObject(response);
                }

                return "";
            }

            [Java.Interop.Export] // Export to Javascript.
            [JavascriptInterface] // Called from Web page
            public string cameraBarcodeScanner()
            {
                return CameraBarcodeScanner();
            }
            [Java.Interop.Export] // Export to Javascript.
            [JavascriptInterface] // Called from Web page
            public string Request(string deviceID, string request, string transactionId, string customData)
            {
                var requestObject = JsonConvert.DeserializeObject<Domain.DataModel.AppShell.NavObjects.EFTRequest>(request);

                switch (requestObject.RequestType)
                {
                    case Domain.DataModel.AppShell.NavObjects.RequestType.Payment:
                        return Purchase(deviceID, JsonConvert.SerializeObject(requestObject.AmountBreakdown), transactionId, requestObject.CustomData);
                    case Domain.DataModel.AppShell.NavObjects.RequestType.Refund:
                        return Void(deviceID, JsonConvert.SerializeObject(requestObject.AmountBreakdown), (int)requestObject.TenderType, transactionId, transactionId, requestObject.CustomData);
                    case Domain.DataModel.AppShell.NavObjects.RequestType.CreditNote:
                        return Refund(deviceID, JsonConvert.SerializeObject(requestObject.AmountBreakdown), (int)requestObject.TenderType, transactionId, transactionId, requestObject.CustomData);
                    default:
                        return JsonConvert.SerializeObject(
                            new Domain.DataModel.AppShell.NavObjects.EFTResponse
                            {
                                AuthorizationStatus = Domain.DataModel.AppShell.NavObjects.AuthorizationStatus.Failed,
                                Message = "Request type not supported"
                            });
                }
            }

            [Java.Interop.Export] // Export to Javascript.
            [JavascriptInterface] // Called from Web page
            public string Purchase(string deviceID, string amountBreakdownJson, string clientId, string customData)
            {
                LogService.Log(LogLevel.Information, "Purchase: " + amountBreakdownJson);

                var paymentService = PaymentService.GetPaymentService(context);
                TransactionResponse response = paymentService.PurchaseSync(amountBreakdownJson, clientId);

                if (response == null)
                {
                    if (paymentService.IsPIS())
                    {
                        pisResponseReceived = new ManualResetEvent(false);
                        var isSignaled = pisResponseReceived.WaitOne();
                        if (isSignaled)
                        {
                            return JsonConvert.SerializeObject(paymentService.ConvertResponse(pisResponse));
                        }
                    }
                    else
                    {
                        return "";
                    }
                }

                return JsonConvert.SerializeObject(paymentService.ConvertResponse(response));
            }

            [Java.Interop.Export] // Export to Javascript.
            [JavascriptInterface] // Called from Web page
            public string Void(string deviceID, string amountBreakdownJson, int tenderType, string clientId, string transactionId, string customData)
            {
                LogService.Log(LogLevel.Information, "Void - amountBreakdown: " + amountBreakdownJson + ", transactionId: " + transactionId + ", tenderType: " + tenderType);
                var paymentService = PaymentService.GetPaymentService(context);
                TransactionResponse response = paymentService.VoidSync(deviceID, amountBreakdownJson, tenderType, clientId, transactionId);

                if (response == null)
                {
                    if (paymentService.IsPIS())
                    {
                        pisResponseReceived = new ManualResetEvent(false);
                        var isSignaled = pisResponseReceived.WaitOne();
                        if (isSignaled)
                        {
                            return JsonConvert.SerializeObject(paymentService.ConvertResponse(pisResponse));
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
                return JsonConvert.SerializeObject(paymentService.ConvertResponse(response));
            }

            [Java.Interop.Export] // Export to Javascript.
            [JavascriptInterface] // Called from Web page
            public string Refund(string deviceID, string amountBreakdownJson, int tenderType, string clientId, string transactionId, string customData)
            {
                LogService.Log(LogLevel.Information, "Refund - amountBreakdown: " + amountBreakdownJson + ", transactionId: " + transactionId);
                var paymentService = PaymentService.GetPaymentService(context);
                TransactionResponse response = paymentService.RefundSync(deviceID, amountBreakdownJson, tenderType, clientId, transactionId);

                if (response == null)
                {
                    if (paymentService.IsPIS())
                    {
                        pisResponseReceived = new ManualResetEvent(false);
                        var isSignaled = pisResponseReceived.WaitOne();
                        if (isSignaled)
                        {
                            return JsonConvert.SerializeObject(paymentService.ConvertResponse(pisResponse));
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
                return JsonConvert.SerializeObject(paymentService.ConvertResponse(response));
            }

            [Java.Interop.Export] // Export to Javascript.
            [JavascriptInterface] // Called from Web page
            public string GetLastTransaction(string deviceID)
            {
                LogService.Log(LogLevel.Information, "GetLastTransaction");
                var paymentService = PaymentService.GetPaymentService(context);
                TransactionResponse response = paymentService.GetLastTransactionSync();

                if (response == null)
                {
                    if (paymentService.IsPIS())
                    {
                        pisResponseReceived = new ManualResetEvent(false);
                        var isSignaled = pisResponseReceived.WaitOne();
                        if (isSignaled)
                        {
                            return JsonConvert.SerializeObject(paymentService.ConvertResponse(pisResponse));
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
                return JsonConvert.SerializeObject(paymentService.ConvertResponse(response));
            }

            [Java.Interop.Export] // Export to Javascript.
            [JavascriptInterface] // Called from Web page
            public void Cancel()
            {
                LogService.Log(LogLevel.Information, "Cancel");
                var paymentService = PaymentService.GetPaymentService(context);
                paymentService.CancelSync();
            }

            public void OnReceiveValue(Java.Lang.Object result)
            {
                // not implemented on purpose
            }

            #region DevicesSupport

            private List<BarcodeFormat> GetSupportedBarcodeFormats()
            {
                var supportedFormats = new List<BarcodeFormat>();
                supportedFormats.Add(BarcodeFormat.EAN_8);
                supportedFormats.Add(BarcodeFormat.EAN_13);
                supportedFormats.Add(BarcodeFormat.CODE_39);
                supportedFormats.Add(BarcodeFormat.CODE_93);
                supportedFormats.Add(BarcodeFormat.CODE_128);
                supportedFormats.Add(BarcodeFormat.QR_CODE);
                return supportedFormats;
            }

            private BarcodeType BarcodeFormatToBarcodeType(BarcodeFormat barcodeFormat)
            {
                if (barcodeFormat == BarcodeFormat.QR_CODE)
                    return BarcodeType.QrCode;
                return BarcodeType.Standard;
            }

            #region Printer

            private async System.Threading.Tasks.Task<PrintResult> Print(string printBufferJson)
            {
                try
                {
                    var printer = (PrinterTypes)PreferenceUtils.GetInt(context, "SelectedPrinter", (int) PrinterTypes.ScreenPrinter);
                    var printerConnected = true;
                    var printSuccess = false;
                    var printMessage = "";

                    var printerHasInitialized = PrintUtils.InitPrinter(context, printer);
                    if (!printerHasInitialized)
                    {
                        return new PrintResult() { PrintSuccess = false, Message = "Could not initialize printer" };
                    }

                    var navBuffer = JsonConvert.DeserializeObject<List<NavPrintBuffer>>(printBufferJson);
                    var receipts = PrintLine.ConvertNavToBaseReceipt(navBuffer, "");

                    if (printer == PrinterTypes.ScreenPrinter)
                    {
                        PrintOnScreen(receipts);
                        return new PrintResult() { PrintSuccess = true };
                    }

                    var printerIsConnected = await AppData.Printer.IsConnected();
                    if (!printerIsConnected)
                    {
                        if (AppData.Printer.ConnectionType == PrinterConnectionTypes.Usb)
                        {
                            printerConnected = await AppData.Printer.Connect("");
                        }
                        else if (AppData.Printer.ConnectionType == PrinterConnectionTypes.Bluetooth)
                        {
                            var id = PreferenceUtils.GetString(context, "PrinterBluetoothAddress", "");
                            printerConnected = await AppData.Printer.Connect(id);
                        }
                        else if (AppData.Printer.ConnectionType == PrinterConnectionTypes.NetworkTcp)
                        {
                            var id = PreferenceUtils.GetString(context, "PrinterIpAddress", "");
                            printerConnected = await AppData.Printer.Connect(id);
                        }
                        else if (AppData.Printer.ConnectionType == PrinterConnectionTypes.AltaPay)
                        {
                            var path = PreferenceUtils.GetString(context, "AltaPayFontPath", "");
                            printerConnected = await AppData.Printer.Connect(path);
                        }
                    }

                    if (printerConnected)
                    {
                        await printSemaphoreSlim.WaitAsync();
                        foreach (var receipt in receipts)
                        {
                            try
                            {
                                printSuccess = await AppData.Printer.PrintReceipt(receipt, receipts.IndexOf(receipt) == receipts.Count-1);
                            }
                            catch (BarcodeInvalidException)
                            {
                                printSuccess = false;
                                printMessage = "Invalid barcode";
                                LogService.Log(LogLevel.Warning, "Could not print: " + printMessage);
                            }
                            catch (BitmapInvalidException)
                            {
                                printSuccess = false;
                                printMessage = "Invalid bitmap";
                                LogService.Log(LogLevel.Warning, "Could not print: " + printMessage);
                            }
                            catch (BluetoothException be)
                            {
                                printSuccess = false;
                                printMessage = be.Message;
                                LogService.Log(LogLevel.Warning, "Could not print: " + printMessage);
                            }
                            catch (Exception ex)
                            {
                                printSuccess = false;
                                printMessage = ex.Message;
                                LogService.Log(LogLevel.Warning, "Could not print: " + printMessage);
                            }
                        }
                        printSemaphoreSlim.Release();
                    }

                    else
                    {
                        LogService.Log(LogLevel.Warning, "Could not connect to printer");
                        return new PrintResult() { PrintSuccess = false, Message = "Could not connect to printer." };
                    }

                    return new PrintResult() { PrintSuccess = printSuccess, Message = printMessage };
                }
                catch (Exception ex)
                {
                    LogService.Log(LogLevel.Warning, "Could not  print: " + ex?.Message);
                    return new PrintResult() { PrintSuccess = false, Message = "Print error: " + (ex?.Message ?? "Unspecified print error")};
                }
            }

            private void PrintOnScreen(List<List<PrintLine>> receipts)
            {
                var printout = "";
                foreach (var receipt in receipts)
                {
                    foreach (var line in receipt)
                    {
                        switch (line.LineType)
                        {
                            case PrintLineType.Text:
                                printout = printout + line.Text + "\n";
                                break;
                            case PrintLineType.Feed:
                                printout += "\n";
                                break;
                            default:
                                break;
                        }
                    }
                    printout += "\n\n";
                }
                AlertDialog.Builder builder = new AlertDialog.Builder(context);
                var alert = builder.Create();
                alert.SetTitle("Printing demo");
                alert.SetMessage(printout);
                alert.SetButton("Ok", (sender, e) => { });
                alert.Show();
            }
            #endregion
            #endregion
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (e.Action == KeyEventActions.Down && keyCode >= Keycode.VolumeUp && keyCode <= Keycode.VolumeDown)
            {
                StartBarcodeScanner(true);
                return true;
            }
            return base.OnKeyDown(keyCode, e);
        }

        public virtual void BroadcastReceived(Intent intent)
        {
            string action = intent.Action;

            if (action == "LSRetail.Moto.TC55" && intent.Extras != null)
            {
                BarcodeType barcodeType = BarcodeType.Standard;
                string data = intent.Extras.GetString("com.motorolasolutions.emdk.datawedge.data_string", string.Empty);
                String label_type = intent.Extras.GetString("com.motorolasolutions.emdk.datawedge.label_type", string.Empty);

                if (!String.IsNullOrEmpty(label_type))
                {
                    if (label_type == "LABEL-TYPE-QRCODE")
                    {
                        barcodeType = BarcodeType.QrCode;
                    }
                    else if (label_type == "LABEL-TYPE-EAN13")
                    {
                        barcodeType = BarcodeType.Standard;
                    }
                }

                // update UI to reflect the data
                if (!string.IsNullOrEmpty(data))
                {
                    HandleBarcodeScanned(data, barcodeType);
                }
            }
        }

        #region Payment&BarcodeSupport
        private async void InitPaymentConnection()
        {
            if (SytaNia.Utils.AppData.PaymentService != null)
            {
                return; //payment connection is already initialized
            }
            paymentConnectionInitialized = true;

            SytaNia.Utils.AppData.PaymentService = PaymentService.GetPaymentService();
            webView.Visibility = ViewStates.Gone;
            progressBar.Visibility = ViewStates.Visible;

            SytaNia.Utils.AppData.PaymentService.OnBarcodeScanned += HandleBarcodeScanned;
            SytaNia.Utils.AppData.PaymentService.OnConnectionChanged += ConnectionStatusChanged;
            SytaNia.Utils.AppData.PaymentService.OnProgressUpdate += ProgressUpdateReceived;

            await SytaNia.Utils.AppData.PaymentService.InitConnection();
            
            if (SytaNia.Utils.AppData.PaymentService.GetPaymentServiceProvider(ExternalAccessoryType.Undefined) == ExternalAccessoryType.AltaPay)
            {
                string filepath = ExtractFont("Font/RobotoMono-Medium.ttf");
                PreferenceUtils.SetString(this, "AltaPayFontPath", filepath);
            }
            progressBar.Visibility = ViewStates.Gone;
            if (showUrlFailedView)
            {
                urlFailedLayout.Visibility = ViewStates.Visible;
            }
            else
            {
                webView.Visibility = ViewStates.Visible;
            }
        }

        private void TerminatePaymentConnection()
        {
            if (!paymentConnectionInitialized)
            {
                return; //this screen did not initialize the payment connection, or has ended it
            }
            paymentConnectionInitialized = false;
            SytaNia.Utils.AppData.PaymentService.OnBarcodeScanned -= HandleBarcodeScanned;
            SytaNia.Utils.AppData.PaymentService.OnConnectionChanged -= ConnectionStatusChanged;
            SytaNia.Utils.AppData.PaymentService.OnProgressUpdate -= ProgressUpdateReceived;

            SytaNia.Utils.AppData.PaymentService.TerminateConnectionSync();
            SytaNia.Utils.AppData.PaymentService = null;
        }

		private void ProgressUpdateReceived(string code)
        {
            this.RunOnUiThread(() => webView.EvaluateJavascript("javascript:window.SytaNiaWebPOS.onEFTData('###SYTANIA', " + JsonConvert.ToString(code, '\'') + ")", null));
        }

        private void ConnectionStatusChanged(object sender, ConnectionStatus connectionStatus)
        {
            SytaNia.Utils.AppData.PaymentService = PaymentService.GetPaymentService();
            LogService.Log(LogLevel.Information, String.Format("ConnectionStatusChanged: {0}", SytaNia.Utils.AppData.PaymentService.PedConnectionStatus));
            if (connectionStatus == ConnectionStatus.Connected)
            {
                StartBarcodeScanner();
            }
        }

		private async void StartBarcodeScanner(bool calledFromVolumeButton = false)
        {
            LogService.Log(LogLevel.Information, "StartBarcodeScanner");
            var paymentService = PaymentService.GetPaymentService(webView.Context);
			if (paymentService.GetBarcodeScanner() != null)
			{
				if (calledFromVolumeButton || !paymentService.GetBarcodeScanner().OverrideScanEvent())
				{
					await paymentService.StartBarcodeScanner();
					LogService.Log(LogLevel.Information, "StartBarcodeScanner: Success");
				}
			}
        }

        private void StopBarcodeScanner()
        {
            LogService.Log(LogLevel.Information, "StopBarcodeScanner");
            var paymentService = PaymentService.GetPaymentService(webView.Context);
            paymentService.StopBarcodeScanner();
        }

        public void HandleBarcodeScanned(string code, BarcodeType type)
        {
            LogService.Log(LogLevel.Information, String.Format("WebView: HandleBarcodeScanned - code: {0}, type: {1}", code, type));

            var response = new Domain.DataModel.AppShell.BarcodeScanResponse()
            {
                ScanDataType = ((int)type),
                ScanDataLabel = code
            };

            var res = JsonConvert.SerializeObject(response);

            this.RunOnUiThread(() => webView.EvaluateJavascript("javascript:window.SytaNiaWebPOS.onScannerData('###SYTANIA', " + res + ")", null));
        }
        #endregion

        #region FileSupport

        private string ExtractFont(string name)
        {
            string savedFilepath = "";

            byte[] resource = ReadAsset(name);

            string filename = name;
            string folder = null;
            if (resource != null)
            {
                // filename = app.bin || raw/app.bin
                int idx = name.LastIndexOf("/");
                if (idx != -1)
                {
                    // filename = app.bin
                    filename = name.Substring(idx + 1, name.Length - (idx + 1));

                    // path = raw
                    folder = name.Substring(0, idx);
                }
                WriteInInternalMemory(filename, folder, resource, out savedFilepath);
            }

            return savedFilepath;
        }

        private int WriteInInternalMemory(string name, string folder, byte[] data, out string absolutePath)
        {
            absolutePath = string.Empty;
            Java.IO.FileOutputStream fileOS = null;
            int returnValue = -1;

            if (name == null)
            {
                return -1;
            }

            Java.IO.File outFile = null;
            if ((folder != null) && (!Android.Text.TextUtils.IsEmpty(folder)))
            {
                // this path is: data/data/[your package]/app_[folder]/fileName
                Java.IO.File folderFile = Android.App.Application.Context.GetDir(folder, Android.Content.FileCreationMode.Private);
                if (!folderFile.Exists())
                {
                    folderFile.Mkdirs();
                }
                outFile = new Java.IO.File(folderFile, name);
            }
            else
            {
                // this path is: data/data/[your package]/files/fileName
                outFile = new Java.IO.File(Android.App.Application.Context.FilesDir.AbsolutePath + Java.IO.File.Separator + name);
            }

            absolutePath = outFile.AbsolutePath;

            try
            {
                fileOS = new Java.IO.FileOutputStream(outFile);
                fileOS.Write(data);
                fileOS.Flush();
                returnValue = 0;
            }
            catch (Java.IO.FileNotFoundException)
            {
            }
            catch (Java.IO.IOException)
            {
            }
            finally
            {
                if (fileOS != null)
                {
                    try
                    {
                        fileOS.Close();
                    }
                    catch (Java.IO.IOException)
                    {
                    }
                }
            }

            return returnValue;
        }

        private byte[] ReadAsset(string name)
        {
            byte[] returnValue = null;

            if (name != null)
            {
                try
                {
                    System.IO.Stream raw = Android.App.Application.Context.Assets.Open(name);
                    if (raw != null)
                    {
                        using (System.IO.StreamReader sr = new System.IO.StreamReader(raw))
                        {
                            using (var ms = new System.IO.MemoryStream())
                            {
                                sr.BaseStream.CopyTo(ms);
                                returnValue = ms.ToArray();
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            return returnValue;
        }

        #endregion
    }
}
