using System.Reflection;
using Android.App;
using Android.Content;
using Android.Host;
using Android.OS;
using SytaNia.Utils;

// The stand-in phone is one per process, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SytaNia.Tests
{
    /// <summary>
    /// Boots the stand-in phone with the app for one test, on an empty storage folder, and clears
    /// the app's process-wide state, which on a phone goes with the process. The stand-in has no UI
    /// looper: without xunit's context, the app's awaited dialogs go on when clicked, as on the UI
    /// thread, and a dialog left open does not hold the test.
    /// </summary>
    public static class AppHost
    {
        public static void Boot()
        {
            var folder = Path.Combine(Path.GetTempPath(), "sytania-tests", Guid.NewGuid().ToString("N"));
            SynchronizationContext.SetSynchronizationContext(null);
            AppData.PaymentService = null;
            AppData.Printer = null;
            typeof(PaymentService).GetField("paymentService", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Phone.Boot(typeof(Resource).Assembly, folder);
        }

        /// <summary>Stores settings as the settings screen would.</summary>
        public static void Store(string key, string value) => PreferenceUtils.SetString(Application.Context, key, value);

        public static void Store(string key, int value) => PreferenceUtils.SetInt(Application.Context, key, value);

        public static void Store(string key, bool value) => PreferenceUtils.SetBool(Application.Context, key, value);

        /// <summary>An extra the app put on an intent it sent out (kept by the stand-in bundle).</summary>
        public static object Extra(Intent intent, string name) => ((Dictionary<string, object>)typeof(Bundle)
            .GetField("Values", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(intent.Extras))[name];
    }
}
