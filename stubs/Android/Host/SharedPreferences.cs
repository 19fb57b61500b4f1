// Stand-in for Android's shared preferences: a named map of values kept in an XML file in the
// device folder (data/shared_prefs/<name>.xml), so it lasts across launches.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;

namespace Android.Host
{
    /// <summary>
    /// Loads the XML file once into a map; an editor's Apply or Commit replays its queued changes
    /// on the map and rewrites the whole file.
    /// </summary>
    internal class SharedPreferences : ISharedPreferences
    {
        private readonly string file;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal SharedPreferences(string file)
        {
            this.file = file;
            if (File.Exists(file))
            {
                // Only string, boolean and int entries are read; Android also loads long, float
                // and string-set entries.
                foreach (var e in XDocument.Load(file).Root.Elements())
                {
                    var name = (string)e.Attribute("name");
                    switch (e.Name.LocalName)
                    {
                        case "string":
                            values[name] = e.Value;
                            break;
                        case "boolean":
                            values[name] = (bool)e.Attribute("value");
                            break;
                        case "int":
                            values[name] = (int)e.Attribute("value");
                            break;
                    }
                }
            }
        }

        private T Get<T>(string key, T defValue)
        {
            lock (values)
            {
                if (!values.TryGetValue(key, out var value))
                {
                    return defValue;
                }
                if (value is T typed)
                {
                    return typed;
                }
                throw new InvalidCastException(value.GetType().Name + " cannot be cast to " + typeof(T).Name + " (key " + key + ")");
            }
        }

        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);

        public int GetInt(string key, int defValue) => Get(key, defValue);

        public string GetString(string key, string defValue) => Get(key, defValue);

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        private void Write(List<KeyValuePair<string, object>> changes)
        {
            lock (values)
            {
                foreach (var change in changes)
                {
                    if (change.Value == null)
                    {
                        values.Remove(change.Key);
                    }
                    else
                    {
                        values[change.Key] = change.Value;
                    }
                }
                var root = new XElement("map", values.OrderBy(v => v.Key, StringComparer.Ordinal).Select(v =>
                {
                    switch (v.Value)
                    {
                        case bool b:
                            return new XElement("boolean", new XAttribute("name", v.Key), new XAttribute("value", b ? "true" : "false"));
                        case int i:
                            return new XElement("int", new XAttribute("name", v.Key), new XAttribute("value", i.ToString(CultureInfo.InvariantCulture)));
                        default:
                            return new XElement("string", new XAttribute("name", v.Key), (string)v.Value);
                    }
                }));
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root).Save(file);
            }
        }

        private class Editor : ISharedPreferencesEditor
        {
            private readonly SharedPreferences owner;
            private readonly List<KeyValuePair<string, object>> changes = new List<KeyValuePair<string, object>>();

            internal Editor(SharedPreferences owner)
            {
                this.owner = owner;
            }

            private ISharedPreferencesEditor Put(string key, object value)
            {
                changes.Add(new KeyValuePair<string, object>(key, value));
                return this;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);

            /// <summary>A null value removes the key, as on Android.</summary>
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

            public ISharedPreferencesEditor Remove(string key) => Put(key, null);

            /// <summary>
            /// Writes the file synchronously here, where Android's Apply writes to disk in the
            /// background.
            /// </summary>
            public void Apply()
            {
                owner.Write(changes);
                changes.Clear();
            }

            /// <summary>
            /// Always returns true here, while Android's Commit returns false when the write fails.
            /// </summary>
            public bool Commit()
            {
                Apply();
                return true;
            }
        }
    }
}
