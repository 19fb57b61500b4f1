// Stand-in for Mono.Android (Android.Content, Android.Content.PM, Android.Content.Res, Android.Preferences):
// contexts, intents, broadcasts, shared preferences, the content resolver, the package manager, assets.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Host;
using Android.OS;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0
    }

    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 1,
        SingleTop = 536870912,
        ClearTop = 67108864
    }

    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3
    }

    public class DialogClickEventArgs : EventArgs
    {
        /// <summary>
        /// The which argument is dropped and no Which value is kept, unlike Mono.Android, whose
        /// DialogClickEventArgs reports the button that was clicked.
        /// </summary>
        public DialogClickEventArgs(int which)
        {
        }
    }

    /// <summary>
    /// The app's view of the phone. Activities and the application are contexts; all share the
    /// one device folder, resources and broadcast registry.
    /// </summary>
    public abstract class Context : Java.Lang.Object
    {
        public virtual string PackageName => Device.Resources.PackageName;

        public virtual Context ApplicationContext => Android.App.Application.Context;

        public virtual Java.IO.File FilesDir => new Java.IO.File(Device.Directory(Path.Combine("data", "files")));

        public virtual Java.IO.File GetDir(string name, FileCreationMode mode)
        {
            return new Java.IO.File(Device.Directory(Path.Combine("data", "app_" + name)));
        }

        public virtual Java.IO.File GetExternalFilesDir(string type)
        {
            var path = Path.Combine(Device.ExternalRoot, "Android", "data", PackageName, "files");
            if (type != null)
            {
                path = Path.Combine(path, type);
            }
            return new Java.IO.File(Device.Directory(path));
        }

        public virtual Android.Content.Res.AssetManager Assets => new Android.Content.Res.AssetManager();

        public virtual Android.Content.PM.PackageManager PackageManager => new Android.Content.PM.PackageManager();

        public virtual ContentResolver ContentResolver => new ContentResolver();

        public string GetString(int resId)
        {
            return Device.Resources.GetString(resId);
        }

        public virtual void StartActivity(Intent intent)
        {
            Device.StartActivity(intent, null, null);
        }

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            Device.RegisterReceiver(this, receiver, filter);
            // This always gives null, whereas Android returns the sticky broadcast that matches
            // the filter when there is one.
            return null;
        }

        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            Device.UnregisterReceiver(receiver);
        }
    }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        private Bundle extras;
        private readonly List<string> categories = new List<string>();

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Intent o)
        {
            Action = o.Action;
            Data = o.Data;
            Package = o.Package;
            Type = o.Type;
            Flags = o.Flags;
            ComponentType = o.ComponentType;
            categories.AddRange(o.categories);
            if (o.extras != null)
            {
                extras = new Bundle();
                foreach (var pair in o.extras.Values)
                {
                    extras.Values[pair.Key] = pair.Value;
                }
            }
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; private set; }

        public string Package { get; private set; }

        public string Type { get; private set; }

        public ActivityFlags Flags { get; private set; }

        /// <summary>The app activity class named by SetClass, if any.</summary>
        internal System.Type ComponentType { get; private set; }

        public Bundle Extras => extras;

        public Intent SetClass(Context packageContext, System.Type type)
        {
            // Only the type is stored and packageContext is ignored, while Android builds a
            // component that also names the package taken from that context.
            ComponentType = type;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            // The type set earlier is kept here, unlike Android, where SetData clears any
            // previously set type.
            Data = data;
            return this;
        }

        public Intent SetPackage(string packageName)
        {
            Package = packageName;
            return this;
        }

        public Intent SetType(string type)
        {
            // The data set earlier is kept here, unlike Android, where SetType clears any
            // previously set data URI.
            Type = type;
            return this;
        }

        public Intent AddCategory(string category)
        {
            categories.Add(category);
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        private Bundle Put(string name, object value)
        {
            if (extras == null)
            {
                extras = new Bundle();
            }
            extras.Values[name] = value;
            return extras;
        }

        public Intent PutExtra(string name, string value)
        {
            Put(name, value);
            return this;
        }

        public Intent PutExtra(string name, IParcelable value)
        {
            Put(name, value);
            return this;
        }

        public string GetStringExtra(string name)
        {
            return extras != null && extras.Values.TryGetValue(name, out var value) ? value as string : null;
        }

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.PutExtra(ExtraIntent, target);
            chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }

        public override string ToString()
        {
            return "Intent { act=" + Action + (categories.Count > 0 ? " cat=[" + string.Join(",", categories) + "]" : "")
                + (Data != null ? " dat=" + Data : "") + (Type != null ? " typ=" + Type : "")
                + (Package != null ? " pkg=" + Package : "") + (ComponentType != null ? " cmp=" + ComponentType.Name : "")
                + (extras != null ? " (has extras)" : "") + " }";
        }
    }

    /// <summary>
    /// Only actions are held and matched; Android filters also match on categories, data schemes
    /// and MIME types.
    /// </summary>
    public class IntentFilter : Java.Lang.Object
    {
        private readonly List<string> actions = new List<string>();

        public IntentFilter()
        {
        }

        public void AddAction(string action)
        {
            actions.Add(action);
        }

        public bool HasAction(string action)
        {
            return actions.Contains(action);
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor Remove(string key);
        void Apply();
        bool Commit();
    }

    public interface ISharedPreferences
    {
        bool GetBoolean(string key, bool defValue);
        int GetInt(string key, int defValue);
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public class ContentResolver : Java.Lang.Object
    {
        /// <summary>Opens a file:// URI, or a content:// URI of the app's own file provider.</summary>
        public ParcelFileDescriptor OpenFileDescriptor(Android.Net.Uri uri, string mode)
        {
            string path = null;
            if (uri.Scheme == "file")
            {
                path = uri.Path;
            }
            else if (uri.Scheme == "content" && Device.Resources.ProviderAuthorities.Contains(uri.Authority))
            {
                // The URI path is mapped straight under the device folder, with no lookup of the
                // provider's own path rules as Android's file provider does.
                path = Path.Combine(Device.Folder, uri.Path.TrimStart('/'));
            }
            if (path == null || !File.Exists(path))
            {
                throw new Java.IO.FileNotFoundException("No content provider: " + uri);
            }
            return new ParcelFileDescriptor(path);
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }

    public class PackageManager : Java.Lang.Object
    {
        /// <summary>The launch intent of a package the host installed on the phone, else null.</summary>
        public Intent GetLaunchIntentForPackage(string packageName)
        {
            if (!Device.IsInstalled(packageName))
            {
                return null;
            }
            // The intent names no component, whereas Android's launch intent names the package's
            // launcher activity.
            var intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryLauncher);
            intent.SetPackage(packageName);
            return intent;
        }
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public class NotFoundException : Java.Lang.Throwable
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }

    public class AssetManager : Java.Lang.Object
    {
        /// <summary>Opens a file of the app's Assets folder; a missing one throws.</summary>
        public Stream Open(string fileName)
        {
            var path = Path.Combine(Device.Resources.AppFolder, "Assets", fileName);
            if (!File.Exists(path))
            {
                throw new Java.IO.FileNotFoundException(fileName);
            }
            return File.OpenRead(path);
        }
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static Android.Content.ISharedPreferences GetDefaultSharedPreferences(Android.Content.Context context)
        {
            return Device.Preferences(Device.Resources.PackageName + "_preferences");
        }
    }
}
