// Stand-in for the Android system itself: the device folder, the back stack and activity lifecycle,
// intent resolution, broadcasts, permissions, installed packages, and what is on screen (dialogs,
// toasts, popup menus). The host drives it through Android.Host.Phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Support.V4.App;
using Android.Views;

namespace Android.Host
{
    internal static class Device
    {
        internal const string ExternalRoot = "sdcard";

        internal static readonly object Sync = new object();
        internal static readonly List<Activity> Stack = new List<Activity>();
        internal static readonly List<Dialog> Dialogs = new List<Dialog>();
        internal static readonly List<string> Toasts = new List<string>();
        internal static readonly List<Android.Support.V7.Widget.PopupMenu> Popups = new List<Android.Support.V7.Widget.PopupMenu>();
        internal static readonly List<SentIntent> Sent = new List<SentIntent>();
        internal static readonly List<PermissionRequest> PermissionRequests = new List<PermissionRequest>();
        internal static readonly Dictionary<string, bool> Granted = new Dictionary<string, bool>();
        internal static readonly Dictionary<string, bool> Rationale = new Dictionary<string, bool>();
        internal static readonly HashSet<string> Packages = new HashSet<string>();
        internal static readonly List<Tuple<Context, BroadcastReceiver, IntentFilter>> Receivers = new List<Tuple<Context, BroadcastReceiver, IntentFilter>>();
        private static readonly Dictionary<string, SharedPreferences> prefs = new Dictionary<string, SharedPreferences>();

        internal static string Folder { get; private set; }
        internal static AppResources Resources { get; private set; }
        internal static Application Application { get; private set; }
        internal static ZXing.Common.BitMatrix Camera { get; set; }
        internal static int CookieClears { get; private set; }

        internal static void Boot(Assembly app, string folder)
        {
            lock (Sync)
            {
                Folder = Path.GetFullPath(folder);
                System.IO.Directory.CreateDirectory(Folder);
                Resources = new AppResources(app);
                Application = new Application();
                Stack.Clear();
                Dialogs.Clear();
                Toasts.Clear();
                Popups.Clear();
                Sent.Clear();
                PermissionRequests.Clear();
                Granted.Clear();
                Rationale.Clear();
                Packages.Clear();
                Receivers.Clear();
                prefs.Clear();
                Camera = null;
                CookieClears = 0;
            }
        }

        private static void EnsureBooted()
        {
            if (Resources == null)
            {
                throw new InvalidOperationException("The phone is not booted: call Android.Host.Phone.Boot first.");
            }
        }

        /// <summary>A folder under the device folder, created if missing.</summary>
        internal static string Directory(string relative)
        {
            EnsureBooted();
            var path = Path.Combine(Folder, relative);
            System.IO.Directory.CreateDirectory(path);
            return path;
        }

        internal static ISharedPreferences Preferences(string name)
        {
            EnsureBooted();
            lock (prefs)
            {
                if (!prefs.TryGetValue(name, out var p))
                {
                    p = new SharedPreferences(Path.Combine(Folder, "data", "shared_prefs", name + ".xml"));
                    prefs[name] = p;
                }
                return p;
            }
        }

        internal static Activity Top
        {
            get
            {
                lock (Sync)
                {
                    return Stack.LastOrDefault();
                }
            }
        }

        // ---- activities ----

        internal static Type Resolve(Intent intent)
        {
            if (intent.ComponentType != null)
            {
                return typeof(Activity).IsAssignableFrom(intent.ComponentType) ? intent.ComponentType : null;
            }
            if (intent.Package != null && intent.Package != Resources.PackageName)
            {
                return null;
            }
            if (intent.Action == null)
            {
                return null;
            }
            // Only this app's activities are searched, and their filters are matched on action and
            // data scheme alone; Android also requires the DEFAULT category for implicit intents
            // and matches the MIME type.
            foreach (var type in Resources.App.GetTypes().Where(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract))
            {
                foreach (var filter in type.GetCustomAttributes<IntentFilterAttribute>(false))
                {
                    if (filter.Actions == null || !filter.Actions.Contains(intent.Action))
                    {
                        continue;
                    }
                    var scheme = intent.Data?.Scheme;
                    if (filter.DataScheme == null ? intent.Data == null : string.Equals(filter.DataScheme, scheme, StringComparison.OrdinalIgnoreCase))
                    {
                        return type;
                    }
                }
            }
            return null;
        }

        /// <summary>Starts an app activity, or records the intent as sent out of the app.</summary>
        internal static Activity StartActivity(Intent intent, object requester, int? requestCode)
        {
            EnsureBooted();
            if (intent == null)
            {
                throw new ArgumentNullException(nameof(intent));
            }
            // Intents that no activity of the app accepts are recorded rather than delivered,
            // since no other apps' activities are resolved here.
            var type = Resolve(intent);
            if (type == null)
            {
                lock (Sync)
                {
                    Sent.Add(new SentIntent(intent, requestCode, requester));
                }
                return null;
            }
            return Launch(type, intent);
        }

        private static Activity Launch(Type type, Intent intent)
        {
            Activity existing;
            lock (Sync)
            {
                existing = Stack.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
            }
            bool clearTop = (intent.Flags & ActivityFlags.ClearTop) != 0;
            bool singleTop = (intent.Flags & ActivityFlags.SingleTop) != 0;
            if (existing != null && (clearTop || (singleTop && existing == Top)))
            {
                List<Activity> above;
                lock (Sync)
                {
                    above = Stack.Skip(Stack.IndexOf(existing) + 1).Reverse().ToList();
                }
                if (clearTop)
                {
                    foreach (var activity in above)
                    {
                        Finish(activity, false);
                    }
                }
                if (singleTop)
                {
                    if (existing.IsResumed)
                    {
                        Pause(existing);
                    }
                    existing.PerformNewIntent(intent);
                    Settle();
                    return existing;
                }
                Finish(existing, false);
            }

            var created = (Activity)Activator.CreateInstance(type, true);
            created.Intent = intent;
            var below = Top;
            if (below != null && below.IsResumed)
            {
                // The covered activity is only paused; it is never stopped, whereas Android also
                // calls OnStop once the new activity shows.
                Pause(below);
            }
            lock (Sync)
            {
                Stack.Add(created);
            }
            created.IsCreating = true;
            try
            {
                created.PerformCreate();
            }
            finally
            {
                created.IsCreating = false;
            }
            if (created.IsFinishing)
            {
                Destroy(created);
            }
            Settle();
            return created;
        }

        internal static void Finish(Activity activity)
        {
            Finish(activity, true);
        }

        private static void Finish(Activity activity, bool settle)
        {
            if (activity.IsFinishing || activity.IsDestroyed)
            {
                return;
            }
            activity.IsFinishing = true;
            if (activity.IsResumed)
            {
                Pause(activity);
            }
            lock (Sync)
            {
                Stack.Remove(activity);
            }
            if (!activity.IsCreating)
            {
                // Destruction comes before the activity below resumes in Settle, whereas Android
                // resumes the one below first and destroys the finished one afterwards.
                Destroy(activity);
            }
            if (settle)
            {
                Settle();
            }
        }

        private static void Pause(Activity activity)
        {
            foreach (var fragment in activity.AllFragments.Where(f => f.IsResumed))
            {
                fragment.IsResumed = false;
                fragment.OnPause();
            }
            activity.IsResumed = false;
            activity.PerformPause();
        }

        private static void Destroy(Activity activity)
        {
            if (activity.IsDestroyed)
            {
                return;
            }
            activity.IsDestroyed = true;
            activity.PerformDestroy();
            lock (Sync)
            {
                Dialogs.RemoveAll(d => d.Context == activity);
            }
        }

        /// <summary>Resumes the top activity when it is neither resumed nor still being created.</summary>
        internal static void Settle()
        {
            var top = Top;
            if (top != null && !top.IsResumed && !top.IsCreating && !top.IsFinishing)
            {
                top.IsResumed = true;
                top.PerformResume();
                ResumeFragments(top);
            }
        }

        internal static void ResumeFragments(Activity activity)
        {
            foreach (var fragment in activity.AllFragments.Where(f => !f.IsResumed).ToList())
            {
                // Fragments are only flagged as resumed and their OnResume is not called, although
                // Pause does call OnPause; Android calls Fragment.OnResume.
                fragment.IsResumed = true;
            }
        }

        // ---- options menu ----

        internal static IEnumerable<Fragment> MenuFragments(Activity activity)
        {
            var manager = (activity as FragmentActivity)?.SupportFragmentManager;
            return manager == null ? Enumerable.Empty<Fragment>() : MenuFragments(manager);
        }

        private static IEnumerable<Fragment> MenuFragments(FragmentManager manager)
        {
            foreach (var fragment in manager.Fragments.Where(f => f.MenuVisible))
            {
                if (fragment.HasOptionsMenu)
                {
                    yield return fragment;
                }
                foreach (var child in MenuFragments(fragment.ChildFragmentManager))
                {
                    yield return child;
                }
            }
        }

        internal static Menu OptionsMenu(Activity activity)
        {
            var menu = activity.OptionsMenu;
            if (menu == null)
            {
                menu = new Menu();
                // Only the fragments' OnCreateOptionsMenu is called here, and the built menu is
                // cached on the activity; Android also calls the activity's own menu callbacks and
                // OnPrepareOptionsMenu before each showing.
                foreach (var fragment in MenuFragments(activity).ToList())
                {
                    fragment.OnCreateOptionsMenu(menu, activity.MenuInflater);
                }
                activity.OptionsMenu = menu;
            }
            return menu;
        }

        // ---- screen ----

        internal static void ShowDialog(Dialog dialog)
        {
            lock (Sync)
            {
                if (!Dialogs.Contains(dialog))
                {
                    Dialogs.Add(dialog);
                }
            }
        }

        internal static void DismissDialog(Dialog dialog)
        {
            lock (Sync)
            {
                Dialogs.Remove(dialog);
            }
        }

        internal static void ShowToast(string text)
        {
            lock (Sync)
            {
                Toasts.Add(text);
            }
        }

        internal static void ShowPopup(Android.Support.V7.Widget.PopupMenu popup)
        {
            lock (Sync)
            {
                if (!Popups.Contains(popup))
                {
                    Popups.Add(popup);
                }
            }
        }

        internal static void DismissPopup(Android.Support.V7.Widget.PopupMenu popup)
        {
            lock (Sync)
            {
                Popups.Remove(popup);
            }
        }

        internal static void CookiesCleared()
        {
            lock (Sync)
            {
                CookieClears++;
            }
        }

        // ---- broadcasts, permissions, packages ----

        internal static void RegisterReceiver(Context context, BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (Sync)
            {
                Receivers.Add(Tuple.Create(context, receiver, filter));
            }
        }

        internal static void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (Sync)
            {
                Receivers.RemoveAll(r => r.Item2 == receiver);
            }
        }

        internal static void SendBroadcast(Intent intent)
        {
            List<Tuple<Context, BroadcastReceiver, IntentFilter>> targets;
            lock (Sync)
            {
                targets = Receivers.Where(r => r.Item3.HasAction(intent.Action)).ToList();
            }
            // Receivers run at once on the caller's thread, matched only on the action; Android
            // delivers broadcasts later on the main thread.
            foreach (var target in targets)
            {
                target.Item2.OnReceive(target.Item1, intent);
            }
        }

        internal static bool IsGranted(string permission)
        {
            lock (Sync)
            {
                // A permission counts as denied until it is set in Granted, including ones that
                // Android grants at install time.
                return Granted.TryGetValue(permission, out var granted) && granted;
            }
        }

        internal static bool ShouldShowRationale(string permission)
        {
            lock (Sync)
            {
                return Rationale.TryGetValue(permission, out var show) && show;
            }
        }

        internal static void RequestPermissions(object requester, string[] permissions, int requestCode)
        {
            lock (Sync)
            {
                // The request is only recorded and no result is delivered here, whereas Android
                // shows a prompt and later calls back with the outcome.
                PermissionRequests.Add(new PermissionRequest(requester, permissions, requestCode));
            }
        }

        internal static bool IsInstalled(string packageName)
        {
            lock (Sync)
            {
                return packageName != null && Packages.Contains(packageName);
            }
        }
    }
}
