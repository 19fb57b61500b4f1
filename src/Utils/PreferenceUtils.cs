/*
 * Gives typed get and set pairs over the default shared preferences, fetched again by Preferences
 * on each call. The setters use Apply, which updates the in-memory values at once and writes to
 * disk in the background, so a Get right after a Set sees the new value but a failed disk write is
 * not reported.
 */
using Android.Content;
using Android.Preferences;

namespace SytaNia.Utils
{
    /// <summary>
    /// Reads and writes the app's settings in the default shared preferences.
    /// </summary>
    public static class PreferenceUtils
    {
        public static bool GetBool(Context context, string key, bool defaultValue)
        {
            // The default is used only when the key is absent. On Android, a key stored with
            // another type throws ClassCastException instead.
            return Preferences(context).GetBoolean(key, defaultValue);
        }

        public static void SetBool(Context context, string key, bool value)
        {
            Preferences(context).Edit().PutBoolean(key, value).Apply();
        }

        public static int GetInt(Context context, string key, int defaultValue)
        {
            return Preferences(context).GetInt(key, defaultValue);
        }

        public static void SetInt(Context context, string key, int value)
        {
            Preferences(context).Edit().PutInt(key, value).Apply();
        }

        public static string GetString(Context context, string key, string defaultValue)
        {
            return Preferences(context).GetString(key, defaultValue);
        }

        public static void SetString(Context context, string key, string value)
        {
            Preferences(context).Edit().PutString(key, value).Apply();
        }

        /// <summary>
        /// The address of the POS page, as stored under "NavPOSUrl".
        /// </summary>
        public static string GetUrl(Context context)
        {
            // When no address has been stored, callers get an empty string rather than null.
            return GetString(context, "NavPOSUrl", "");
        }

        private static ISharedPreferences Preferences(Context context)
        {
            return PreferenceManager.GetDefaultSharedPreferences(context);
        }
    }
}
