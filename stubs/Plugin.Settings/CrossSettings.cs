// Replacement for the settings plugin (Plugin.Settings): string settings kept in the app's default
// shared preferences, on the stand-in phone.
using Android.Content;
using Android.Preferences;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);

        /// <summary>Stores the value; a null value removes the key.</summary>
        bool AddOrUpdateValue(string key, string value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        private static readonly ISettings current = new PreferenceSettings();

        public static ISettings Current => current;

        private class PreferenceSettings : ISettings
        {
            private static ISharedPreferences Preferences => PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context);

            public string GetValueOrDefault(string key, string defaultValue)
            {
                return Preferences.GetString(key, defaultValue);
            }

            public bool AddOrUpdateValue(string key, string value)
            {
                var editor = Preferences.Edit();
                if (value == null)
                {
                    editor.Remove(key);
                }
                else
                {
                    editor.PutString(key, value);
                }
                return editor.Commit();
            }
        }
    }
}
