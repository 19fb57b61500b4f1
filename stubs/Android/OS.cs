// Stand-in for Mono.Android (Android.OS, Android.Runtime, Android.Net, Android.Graphics, Android.Text,
// Android.Provider, Android.Manifest): bundles, handlers, build info, storage, URIs and small value types.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Host;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string Camera = "android.permission.CAMERA";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property | AttributeTargets.Field)]
    public class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        /// <summary>Resource ids are the constants compiled into the app; nothing to update.</summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Kitkat = 19,
        LollipopMr1 = 22,
        P = 28
    }

    public static class Build
    {
        public static readonly string Manufacturer = "Stand-in";
        public static readonly string Model = "Stand-in Phone";

        public static class VERSION
        {
            /// <summary>
            /// These are fixed values. On a phone they report the running Android version.
            /// </summary>
            public static readonly BuildVersionCodes SdkInt = BuildVersionCodes.P;
            public static readonly string Release = "9";
        }
    }

    public interface IParcelable
    {
    }

    /// <summary>A map of named values, as intents and fragments carry them.</summary>
    public class Bundle : Java.Lang.Object, IParcelable
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public Bundle()
        {
        }

        public bool ContainsKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public void PutInt(string key, int value)
        {
            Values[key] = value;
        }

        public int GetInt(string key)
        {
            return Values.TryGetValue(key, out var value) && value is int i ? i : 0;
        }

        public string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out var value) && value is string s ? s : defaultValue;
        }
    }

    /// <summary>Posts work to run later. There is no UI thread: a delayed action runs on a timer thread.</summary>
    public class Handler : Java.Lang.Object
    {
        public Handler()
        {
        }

        /// <summary>A handler for the looper's thread; the stand-in has no UI thread, so any thread serves.</summary>
        public Handler(Looper looper)
        {
        }

        public bool Post(Action action)
        {
            // Android runs posted actions one at a time, in posting order, on the looper's thread.
            // Here each action gets its own timer callback on a pool thread, so two posts can
            // overlap or run in either order.
            return PostDelayed(action, 0);
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                timer.Dispose();
                action();
            });
            timer.Change(Math.Max(0, delayMillis), Timeout.Infinite);
            return true;
        }
    }

    public class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();
    }

    public static class Environment
    {
        public const string MediaMounted = "mounted";

        /// <summary>The shared storage: the folder "sdcard" in the device folder.</summary>
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Device.Directory(Device.ExternalRoot));

        /// <summary>
        /// This is always "mounted". Android reports the storage's current state, which can also be
        /// unmounted or removed.
        /// </summary>
        public static string ExternalStorageState => MediaMounted;
    }

    public class ParcelFileDescriptor : Java.Lang.Object
    {
        internal ParcelFileDescriptor(string path)
        {
            FileDescriptor = new Java.IO.FileDescriptor(path);
        }

        public Java.IO.FileDescriptor FileDescriptor { get; }

        /// <summary>
        /// Nothing is closed here. Android's ParcelFileDescriptor.close releases the open file
        /// descriptor.
        /// </summary>
        public void Close()
        {
        }
    }
}

namespace Android.Net
{
    /// <summary>A URI kept as its text, with its parts read from it.</summary>
    public class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public static Uri FromParts(string scheme, string ssp, string fragment)
        {
            return new Uri(scheme + ":" + ssp + (fragment == null ? "" : "#" + fragment));
        }

        public string Scheme
        {
            get
            {
                int colon = text.IndexOf(':');
                if (colon <= 0)
                {
                    return null;
                }
                int stop = text.IndexOfAny(new[] { '/', '?', '#' });
                return stop != -1 && stop < colon ? null : text.Substring(0, colon);
            }
        }

        private string AfterScheme => Scheme == null ? text : text.Substring(Scheme.Length + 1);

        public string Authority
        {
            get
            {
                var rest = AfterScheme;
                if (!rest.StartsWith("//"))
                {
                    return null;
                }
                rest = rest.Substring(2);
                int stop = rest.IndexOfAny(new[] { '/', '?', '#' });
                return stop == -1 ? rest : rest.Substring(0, stop);
            }
        }

        public string Path
        {
            get
            {
                var rest = AfterScheme;
                if (rest.StartsWith("//"))
                {
                    rest = rest.Substring(2 + (Authority ?? "").Length);
                }
                else if (Scheme != null && !rest.StartsWith("/"))
                {
                    return null;
                }
                int stop = rest.IndexOfAny(new[] { '?', '#' });
                return System.Uri.UnescapeDataString(stop == -1 ? rest : rest.Substring(0, stop));
            }
        }

        public override string ToString()
        {
            return text;
        }
    }
}

namespace Android.Net.Http
{
    /// <summary>A server certificate as the WebView reports it.</summary>
    public class SslCertificate : Java.Lang.Object
    {
        public SslCertificate(string issuedTo, string issuedBy, string validNotBefore, string validNotAfter)
        {
            // The validity dates are dropped here. Android's SslCertificate keeps them and returns
            // them from its getters.
            IssuedTo = issuedTo;
            IssuedBy = issuedBy;
        }

        public string IssuedTo { get; }
        public string IssuedBy { get; }

        public override string ToString()
        {
            return "Issued to: " + IssuedTo + ";\nIssued by: " + IssuedBy + ";\n";
        }
    }

    public class SslError : Java.Lang.Object
    {
        public const int SslUntrusted = 3;

        public SslError(int error, SslCertificate certificate, string url)
        {
            PrimaryError = error;
            Certificate = certificate;
            Url = url;
        }

        public int PrimaryError { get; }
        public SslCertificate Certificate { get; }
        public string Url { get; }

        public override string ToString()
        {
            return "primary error: " + PrimaryError + " certificate: " + Certificate + " on URL: " + Url;
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        private readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public static implicit operator int(Color color)
        {
            return color.argb;
        }
    }

    public class Bitmap : Java.Lang.Object
    {
    }
}

namespace Android.Text
{
    public static class TextUtils
    {
        public static bool IsEmpty(string str)
        {
            return string.IsNullOrEmpty(str);
        }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
    }
}
