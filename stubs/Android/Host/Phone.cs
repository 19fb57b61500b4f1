// The stand-in phone's own host side (no Android counterpart): what the phone's owner and the
// outside world do — boot with the app, start screens, read the screen, click, press keys, answer
// pickers and permission requests, install packages, send broadcasts, hold a picture in front of
// the camera, and call the page bridge from the page's side.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Android.Host
{
    /// <summary>The stand-in phone, driven by its owner and the outside world.</summary>
    public static class Phone
    {
        /// <summary>The environment variable naming the device folder.</summary>
        public const string DeviceFolderVariable = "SYTANIA_PHONE_DIR";

        /// <summary>
        /// Starts the phone afresh with the app: empties the back stack, screen, sent intents,
        /// receivers, permissions, packages, camera and preference cache, and sets Application.Context.
        /// The device folder (its files and preferences) is kept. Folder: the argument, else
        /// SYTANIA_PHONE_DIR, else "sytania-phone" in the system temp folder.
        /// </summary>
        public static void Boot(Assembly app, string deviceFolder = null)
        {
            var folder = deviceFolder ?? System.Environment.GetEnvironmentVariable(DeviceFolderVariable);
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(Path.GetTempPath(), "sytania-phone");
            }
            Device.Boot(app, folder);
        }

        /// <summary>The phone's storage folder (full path).</summary>
        public static string DeviceFolder => Device.Folder;

        /// <summary>Starts the app's launcher activity (MainLauncher = true), as the phone's launcher does.</summary>
        public static Activity Launch()
        {
            var type = Device.Resources.App.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException("The app has no MainLauncher activity.");
            var intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryLauncher);
            intent.SetClass(Device.Application, type);
            return Device.StartActivity(intent, null, null);
        }

        /// <summary>Starts the app activity of that class name (short or full).</summary>
        public static Activity Start(string activityName)
        {
            var type = Device.Resources.App.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && (t.Name == activityName || t.FullName == activityName))
                ?? throw new ArgumentException("No activity " + activityName + " in the app.");
            var intent = new Intent();
            intent.SetClass(Device.Application, type);
            return Device.StartActivity(intent, null, null);
        }

        /// <summary>An intent arriving from outside the app (e.g. another app's answer); returns the activity it started, if any.</summary>
        public static Activity Start(Intent intent)
        {
            return Device.StartActivity(intent, null, null);
        }

        /// <summary>The activity on top of the back stack, or null.</summary>
        public static Activity Top => Device.Top;

        /// <summary>The back stack, bottom first.</summary>
        public static IReadOnlyList<Activity> Activities
        {
            get
            {
                lock (Device.Sync)
                {
                    return Device.Stack.ToList();
                }
            }
        }

        /// <summary>Presses the back button on the top activity.</summary>
        public static void PressBack()
        {
            Top?.OnBackPressed();
        }

        /// <summary>Presses a key on the top activity (OnKeyDown); true if handled.</summary>
        public static bool PressKey(Keycode key)
        {
            var top = Top;
            return top != null && top.OnKeyDown(key, new KeyEvent(KeyEventActions.Down, key));
        }

        /// <summary>The top activity's options menu item titles with their ids (built as Android builds it).</summary>
        public static IReadOnlyList<KeyValuePair<int, string>> MenuItems
        {
            get
            {
                var top = Top;
                return top == null ? new List<KeyValuePair<int, string>>()
                    : Device.OptionsMenu(top).Items.Select(i => new KeyValuePair<int, string>(i.ItemId, i.ToString())).ToList();
            }
        }

        /// <summary>Selects an options menu item by id: it goes to the fragments that offer a menu. True if handled.</summary>
        public static bool SelectMenuItem(int id)
        {
            var top = Top ?? throw new InvalidOperationException("No activity on screen.");
            var item = Device.OptionsMenu(top).FindItem(id) ?? throw new ArgumentException("No menu item with id " + id + " on screen.");
            foreach (var fragment in Device.MenuFragments(top).ToList())
            {
                if (fragment.OnOptionsItemSelected(item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>The dialogs on screen, oldest first.</summary>
        public static IReadOnlyList<ShownDialog> Dialogs
        {
            get
            {
                lock (Device.Sync)
                {
                    return Device.Dialogs.Select(d => new ShownDialog(d)).ToList();
                }
            }
        }

        /// <summary>Every toast shown since boot, oldest first.</summary>
        public static IReadOnlyList<string> Toasts
        {
            get
            {
                lock (Device.Sync)
                {
                    return Device.Toasts.ToList();
                }
            }
        }

        /// <summary>Intents no app activity took (sent out of the app), oldest first.</summary>
        public static IReadOnlyList<SentIntent> SentIntents
        {
            get
            {
                lock (Device.Sync)
                {
                    return Device.Sent.ToList();
                }
            }
        }

        /// <summary>The popup menus on screen.</summary>
        public static IReadOnlyList<ShownPopup> PopupMenus
        {
            get
            {
                lock (Device.Sync)
                {
                    return Device.Popups.Select(p => new ShownPopup(p)).ToList();
                }
            }
        }

        /// <summary>Answers the latest unanswered StartActivityForResult (picker, settings page) by calling its requester's OnActivityResult.</summary>
        public static void AnswerActivityResult(Result result, Intent data)
        {
            SentIntent request;
            lock (Device.Sync)
            {
                request = Device.Sent.LastOrDefault(s => s.RequestCode != null && !s.Answered)
                    ?? throw new InvalidOperationException("No activity result is awaited.");
                request.Answered = true;
            }
            if (request.Requester is Android.Support.V4.App.Fragment fragment)
            {
                fragment.OnActivityResult(request.RequestCode.Value, (int)result, data);
            }
        }

        /// <summary>Grants or denies a permission on the phone (unset: denied).</summary>
        public static void SetPermission(string permission, bool granted)
        {
            lock (Device.Sync)
            {
                Device.Granted[permission] = granted;
            }
        }

        /// <summary>Sets what ShouldShowRequestPermissionRationale answers for a permission (unset: false).</summary>
        public static void SetRationale(string permission, bool show)
        {
            lock (Device.Sync)
            {
                Device.Rationale[permission] = show;
            }
        }

        /// <summary>Permission requests the app made, oldest first.</summary>
        public static IReadOnlyList<PermissionRequest> PermissionRequests
        {
            get
            {
                lock (Device.Sync)
                {
                    return Device.PermissionRequests.ToList();
                }
            }
        }

        /// <summary>
        /// Answers the latest unanswered permission request, one result per permission asked (none:
        /// the user cancelled, empty arrays); grants are kept on the phone; calls OnRequestPermissionsResult.
        /// </summary>
        public static void AnswerPermissions(params Permission[] results)
        {
            PermissionRequest request;
            string[] permissions;
            lock (Device.Sync)
            {
                request = Device.PermissionRequests.LastOrDefault(r => !r.Answered)
                    ?? throw new InvalidOperationException("No permission request is awaited.");
                request.Answered = true;
                permissions = results.Length == 0 ? new string[0] : request.Permissions.ToArray();
                for (int i = 0; i < results.Length && i < permissions.Length; i++)
                {
                    Device.Granted[permissions[i]] = results[i] == Permission.Granted;
                }
            }
            if (request.Requester is Android.Support.V4.App.Fragment fragment)
            {
                fragment.OnRequestPermissionsResult(request.RequestCode, permissions, results);
            }
        }

        /// <summary>Installs another app's package on the phone (GetLaunchIntentForPackage then answers it).</summary>
        public static void InstallPackage(string packageName)
        {
            lock (Device.Sync)
            {
                Device.Packages.Add(packageName);
            }
        }

        /// <summary>Sends a broadcast from outside the app to the receivers registered for its action.</summary>
        public static void SendBroadcast(Intent intent)
        {
            Device.SendBroadcast(intent);
        }

        /// <summary>Holds a picture in front of the camera (black modules set), or null for nothing in view.</summary>
        public static void PutInFrontOfCamera(ZXing.Common.BitMatrix picture)
        {
            Device.Camera = picture;
        }

        /// <summary>How often the app cleared the WebView cookies since boot.</summary>
        public static int CookieClears => Device.CookieClears;

        /// <summary>What a WebView was told: loads and scripts in order, its client, its bridge names.</summary>
        public static WebRecord Web(WebView view)
        {
            return new WebRecord(view);
        }

        /// <summary>
        /// Calls a bridge object's method from the page, on a new thread as the WebView's bridge thread
        /// does. Only methods marked [JavascriptInterface] are reachable; arguments are converted to the
        /// parameter types as the bridge converts JavaScript values.
        /// </summary>
        public static Task<object> CallBridge(WebView view, string objectName, string method, params object[] args)
        {
            args = args ?? new object[0];
            Java.Lang.Object target;
            lock (view.Sync)
            {
                view.Bridges.TryGetValue(objectName, out target);
            }
            var tcs = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            var info = target?.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length && m.GetCustomAttribute<JavascriptInterfaceAttribute>() != null);
            if (info == null)
            {
                tcs.SetException(new MissingMethodException("window." + objectName + "." + method + " is not a function"));
                return tcs.Task;
            }
            var parameters = info.GetParameters();
            var converted = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                var type = parameters[i].ParameterType;
                converted[i] = args[i] == null || type.IsInstanceOfType(args[i]) ? args[i] : Convert.ChangeType(args[i], type, CultureInfo.InvariantCulture);
            }
            var thread = new Thread(() =>
            {
                try
                {
                    tcs.SetResult(info.Invoke(target, converted));
                }
                catch (TargetInvocationException e)
                {
                    tcs.SetException(e.InnerException);
                }
                catch (Exception e)
                {
                    tcs.SetException(e);
                }
            });
            thread.IsBackground = true;
            thread.Name = "JavaBridge";
            thread.Start();
            return tcs.Task;
        }

        /// <summary>Polls the condition until it holds or the time is up; true if it held.</summary>
        public static bool WaitUntil(Func<bool> condition, int timeoutMs = 5000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (true)
            {
                if (condition())
                {
                    return true;
                }
                if (DateTime.UtcNow > end)
                {
                    return false;
                }
                Thread.Sleep(10);
            }
        }

        /// <summary>A text dump of the screen: the top activity's view tree, menu, pages loaded, dialogs, popups, toasts, intents sent.</summary>
        public static string Screen()
        {
            var text = new StringBuilder();
            var top = Top;
            text.AppendLine("Back stack: " + string.Join(" > ", Activities.Select(a => a.GetType().Name)));
            if (top != null)
            {
                text.AppendLine("Activity: " + top.GetType().Name + " (orientation " + top.RequestedOrientation + ")");
                var menu = MenuItems;
                if (menu.Count > 0)
                {
                    text.AppendLine("Menu: " + string.Join(", ", menu.Select(m => "[" + m.Value + "]")));
                }
                foreach (var view in top.Decor.Children)
                {
                    Dump(view, 1, text);
                }
            }
            foreach (var dialog in Dialogs)
            {
                text.AppendLine("Dialog: " + dialog);
            }
            foreach (var popup in PopupMenus)
            {
                text.AppendLine("Popup menu: " + string.Join(", ", popup.Titles.Select(t => "[" + t + "]")));
            }
            foreach (var toast in Toasts)
            {
                text.AppendLine("Toast: " + toast);
            }
            foreach (var sent in SentIntents)
            {
                text.AppendLine("Sent: " + sent);
            }
            return text.ToString();
        }

        private static void Dump(View view, int depth, StringBuilder text)
        {
            text.Append(new string(' ', depth * 2)).Append(view.GetType().Name);
            if (view.Id != View.NoId)
            {
                text.Append(" #").Append(Device.Resources.NameOf("Id", view.Id) ?? view.Id.ToString(CultureInfo.InvariantCulture));
            }
            if (view is TextView textView && !string.IsNullOrEmpty(textView.Text))
            {
                text.Append(" \"").Append(textView.Text.Replace("\n", "\\n")).Append('"');
            }
            if (view.Visibility != ViewStates.Visible)
            {
                text.Append(" (").Append(view.Visibility.ToString().ToLowerInvariant()).Append(')');
            }
            if (view is TabLayout tabs)
            {
                for (int i = 0; i < tabs.TabCount; i++)
                {
                    text.Append(" [").Append(tabs.GetTabAt(i).Text).Append(']');
                }
            }
            text.AppendLine();
            if (view is WebView web)
            {
                foreach (var entry in new WebRecord(web).Entries)
                {
                    text.Append(new string(' ', depth * 2 + 2)).AppendLine(entry.ToString());
                }
            }
            if (view is ViewGroup group)
            {
                foreach (var child in group.Children)
                {
                    Dump(child, depth + 1, text);
                }
            }
        }
    }

    /// <summary>An intent that left the app; RequestCode and Requester are set when it was started for a result.</summary>
    public sealed class SentIntent
    {
        internal SentIntent(Intent intent, int? requestCode, object requester)
        {
            Intent = intent;
            RequestCode = requestCode;
            Requester = requester;
        }

        public Intent Intent { get; }

        public int? RequestCode { get; }

        /// <summary>The activity or fragment that asked for the result.</summary>
        public object Requester { get; }

        public bool Answered { get; internal set; }

        public override string ToString()
        {
            return Intent + (RequestCode != null ? " for result " + RequestCode + " from " + Requester?.GetType().Name : "");
        }
    }

    /// <summary>A permission request the app made, with the activity or fragment that asked.</summary>
    public sealed class PermissionRequest
    {
        internal PermissionRequest(object requester, string[] permissions, int requestCode)
        {
            Requester = requester;
            Permissions = permissions;
            RequestCode = requestCode;
        }

        public object Requester { get; }

        public IReadOnlyList<string> Permissions { get; }

        public int RequestCode { get; }

        public bool Answered { get; internal set; }
    }

    /// <summary>A dialog on screen: its title, message and buttons; clicking a button runs its handler and closes it.</summary>
    public sealed class ShownDialog
    {
        internal ShownDialog(Dialog dialog)
        {
            Dialog = dialog;
        }

        public Dialog Dialog { get; }

        public string Title => Dialog.TitleText;

        public string Message => Dialog.MessageText;

        /// <summary>Button texts, positive, negative, neutral order as present.</summary>
        public IReadOnlyList<string> Buttons => Dialog.ButtonViews.OrderByDescending(b => b.Key).Select(b => b.Value.Text).ToList();

        public void Click(string buttonText)
        {
            var view = Dialog.ButtonViews.Values.FirstOrDefault(b => b.Text == buttonText) ?? throw new ArgumentException("The dialog has no button " + buttonText + ".");
            view.PerformClick();
        }

        public override string ToString()
        {
            return "\"" + Title + "\" \"" + Message?.Replace("\n", "\\n") + "\" " + string.Join(" ", Buttons.Select(b => "[" + b + "]"));
        }
    }

    /// <summary>A popup menu on screen; clicking an item closes it and reaches its listener.</summary>
    public sealed class ShownPopup
    {
        private readonly Android.Support.V7.Widget.PopupMenu popup;

        internal ShownPopup(Android.Support.V7.Widget.PopupMenu popup)
        {
            this.popup = popup;
        }

        public IReadOnlyList<string> Titles => ((Menu)popup.Menu).Items.Select(i => i.ToString()).ToList();

        public bool Click(string title)
        {
            var item = ((Menu)popup.Menu).Items.FirstOrDefault(i => i.ToString() == title) ?? throw new ArgumentException("No popup item " + title + ".");
            return popup.Click(item);
        }
    }

    /// <summary>One thing a WebView was told: a page load (with its extra headers) or a script.</summary>
    public sealed class WebEntry
    {
        internal WebEntry(bool isScript, string text, IReadOnlyDictionary<string, string> headers)
        {
            IsScript = isScript;
            Text = text;
            Headers = headers;
        }

        public bool IsScript { get; }

        /// <summary>The URL loaded or the script run.</summary>
        public string Text { get; }

        public IReadOnlyDictionary<string, string> Headers { get; }

        public override string ToString()
        {
            return (IsScript ? "script: " : "load: ") + Text + (Headers == null ? "" : " " + string.Join(", ", Headers.Select(h => h.Key + ": " + h.Value)));
        }
    }

    /// <summary>What a WebView was told, at the time asked.</summary>
    public sealed class WebRecord
    {
        internal WebRecord(WebView view)
        {
            lock (view.Sync)
            {
                Entries = view.Entries.ToList();
                BridgeNames = view.Bridges.Keys.ToList();
            }
            Client = view.Client;
            ChromeClient = view.ChromeClient;
        }

        public IReadOnlyList<WebEntry> Entries { get; }

        public IReadOnlyList<WebEntry> Loads => Entries.Where(e => !e.IsScript).ToList();

        public IReadOnlyList<string> Scripts => Entries.Where(e => e.IsScript).Select(e => e.Text).ToList();

        public IReadOnlyList<string> BridgeNames { get; }

        public WebViewClient Client { get; }

        public WebChromeClient ChromeClient { get; }
    }

    /// <summary>A request of the page, or of one of its resources, as the WebView reports it with a load error.</summary>
    public sealed class PageRequest : IWebResourceRequest
    {
        public PageRequest(string url, bool isForMainFrame = true)
        {
            Url = Android.Net.Uri.Parse(url);
            IsForMainFrame = isForMainFrame;
        }

        public Android.Net.Uri Url { get; }

        public bool IsForMainFrame { get; }
    }
}
