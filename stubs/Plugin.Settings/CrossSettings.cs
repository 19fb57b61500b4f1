// Replacement for the settings plugin (Plugin.Settings): string settings kept in the app's default
// shared preferences (or the named preferences file), on the stand-in phone.
using Android.Content;
using Android.Preferences;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue, string fileName = null);

        /// <summary>Stores the value; a null value removes the key.</summary>
        bool AddOrUpdateValue(string key, string value, string fileName = null);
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
            private static ISharedPreferences Preferences(string fileName)
            {
                var context = Android.App.Application.Context;
                return fileName == null
                    ? PreferenceManager.GetDefaultSharedPreferences(context)
                    : context.GetSharedPreferences(fileName, FileCreationMode.Private);
            }

            public string GetValueOrDefault(string key, string defaultValue, string fileName = null)
            {
                return Preferences(fileName).GetString(key, defaultValue);
            }

            public bool AddOrUpdateValue(string key, string value, string fileName = null)
            {
                var editor = Preferences(fileName).Edit();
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
