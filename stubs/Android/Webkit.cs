// Stand-in for Mono.Android (Android.Webkit): the WebView keeps its settings, its clients, its bridge
// objects and, in order, the pages it was told to load and the scripts it was told to run. The page
// and the network are outside the phone: their events come by calling the kept clients.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Host;
using Android.Net.Http;
using Android.Views;

namespace Android.Webkit
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute
    {
    }

    public interface IValueCallback
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    public enum CacheModes
    {
        NoCache = 2
    }

    public enum ClientError
    {
        Connect = -6,
        HostLookup = -2
    }

    public class WebSettings : Java.Lang.Object
    {
        internal WebSettings()
        {
        }

        public bool AllowFileAccess { get; set; }
        public bool JavaScriptCanOpenWindowsAutomatically { get; set; }
        public bool JavaScriptEnabled { get; set; }
        public bool DomStorageEnabled { get; set; }
        public CacheModes CacheMode { get; set; }

        public void SetSupportMultipleWindows(bool support)
        {
        }

        public void SetAppCacheEnabled(bool flag)
        {
        }
    }

    public class WebView : ViewGroup
    {
        internal readonly object Sync = new object();
        internal readonly List<WebEntry> Entries = new List<WebEntry>();
        internal readonly Dictionary<string, Java.Lang.Object> Bridges = new Dictionary<string, Java.Lang.Object>();

        public WebView(Context context) : base(context)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        public SslCertificate Certificate { get; internal set; }

        internal WebViewClient Client { get; private set; }

        internal WebChromeClient ChromeClient { get; private set; }

        /// <summary>
        /// Does nothing in this stub; in Android it turns on remote debugging of the web content of
        /// the app's WebViews.
        /// </summary>
        public static void SetWebContentsDebuggingEnabled(bool enabled)
        {
        }

        public void SetWebViewClient(WebViewClient client)
        {
            Client = client;
        }

        public void SetWebChromeClient(WebChromeClient client)
        {
            ChromeClient = client;
        }

        /// <summary>
        /// An empty body here; Android's WebView clears its resource cache, and its files on disk
        /// as well when includeDiskFiles is true.
        /// </summary>
        public void ClearCache(bool includeDiskFiles)
        {
        }

        public void LoadUrl(string url)
        {
            LoadUrl(url, null);
        }

        public void LoadUrl(string url, IDictionary<string, string> additionalHttpHeaders)
        {
            lock (Sync)
            {
                Entries.Add(new WebEntry(false, url, additionalHttpHeaders == null ? null : new Dictionary<string, string>(additionalHttpHeaders)));
            }
        }

        /// <summary>
        /// This stub ignores resultCallback and only records the script; Android runs the script in
        /// the page and passes its result to the callback on the UI thread.
        /// </summary>
        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            lock (Sync)
            {
                Entries.Add(new WebEntry(true, script, null));
            }
        }

        public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName)
        {
            lock (Sync)
            {
                Bridges[interfaceName] = obj;
            }
        }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }

        public virtual void OnReceivedHttpAuthRequest(WebView view, HttpAuthHandler handler, string host, string realm)
        {
            handler.Cancel();
        }

        public virtual void OnReceivedClientCertRequest(WebView view, ClientCertRequest request)
        {
            request.Cancel();
        }

        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
        }

        public virtual void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
        {
            handler.Cancel();
        }
    }

    public class WebChromeClient : Java.Lang.Object
    {
        public virtual bool OnJsAlert(WebView view, string url, string message, JsResult result)
        {
            return false;
        }

        public virtual bool OnJsBeforeUnload(WebView view, string url, string message, JsResult result)
        {
            return false;
        }
    }

    /// <summary>The answer to a page's script dialog; the host makes one and reads Confirmed.</summary>
    public class JsResult : Java.Lang.Object
    {
        public bool Confirmed { get; private set; }

        public void Confirm()
        {
            Confirmed = true;
        }
    }

    /// <summary>
    /// The server's login challenge. The host makes one, hands it to the client, and reads what the
    /// app answered: ProceededUser/ProceededPassword after Proceed, Cancelled after Cancel.
    /// </summary>
    public class HttpAuthHandler : Java.Lang.Object
    {
        public string ProceededUser { get; private set; }

        public string ProceededPassword { get; private set; }

        public bool Cancelled { get; private set; }

        public void Proceed(string username, string password)
        {
            ProceededUser = username;
            ProceededPassword = password;
        }

        public void Cancel()
        {
            Cancelled = true;
        }
    }

    /// <summary>The answer to a certificate error.</summary>
    public class SslErrorHandler : Java.Lang.Object
    {
        /// <summary>
        /// Does nothing in this stub; in Android, Cancel stops loading the page that has the
        /// certificate error.
        /// </summary>
        public void Cancel()
        {
        }
    }

    public class ClientCertRequest : Java.Lang.Object
    {
        public string Host { get; set; }

        public void Cancel()
        {
        }

        public override string ToString()
        {
            return "ClientCertRequest " + Host;
        }
    }

    public interface IWebResourceRequest
    {
        Android.Net.Uri Url { get; }

        bool IsForMainFrame { get; }
    }

    public class WebResourceError : Java.Lang.Object
    {
        public WebResourceError(ClientError errorCode, string description)
        {
            ErrorCode = errorCode;
            Description = description;
        }

        public ClientError ErrorCode { get; }

        public string Description { get; }
    }

    public sealed class CookieManager : Java.Lang.Object
    {
        private static readonly CookieManager instance = new CookieManager();

        private CookieManager()
        {
        }

        public static CookieManager Instance => instance;

        public void RemoveAllCookies(IValueCallback callback)
        {
            Device.CookiesCleared();
            // The callback gets null here, at once; Android calls it later, on the UI thread, with
            // a Boolean telling whether any cookies were removed.
            callback?.OnReceiveValue(null);
        }

        public void RemoveAllCookie()
        {
            Device.CookiesCleared();
        }

        public void RemoveSessionCookie()
        {
        }

        public void Flush()
        {
        }
    }

    public sealed class CookieSyncManager : Java.Lang.Object
    {
        private CookieSyncManager()
        {
        }

        public static CookieSyncManager CreateInstance(Context context)
        {
            return new CookieSyncManager();
        }

        public void StartSync()
        {
        }

        public void StopSync()
        {
        }

        public void Sync()
        {
        }
    }
}
