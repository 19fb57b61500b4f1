// Stand-in for the Android resource system: reads the app's Resources/ folder (layouts, menus,
// strings, colours) and its manifest, naming resources through the app's Resource class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Views;

namespace Android.Host
{
    internal class AppResources
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        private readonly Dictionary<string, Dictionary<string, int>> byName = new Dictionary<string, Dictionary<string, int>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Dictionary<int, string>> byId = new Dictionary<string, Dictionary<int, string>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        private readonly Dictionary<string, string> colors = new Dictionary<string, string>();
        private readonly Dictionary<string, Type> viewTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        internal AppResources(Assembly app)
        {
            App = app;
            AppFolder = Path.GetDirectoryName(app.Location);
            var resource = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            if (resource != null)
            {
                foreach (var nested in resource.GetNestedTypes())
                {
                    var names = new Dictionary<string, int>();
                    var ids = new Dictionary<int, string>();
                    foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    {
                        int value = (int)field.GetValue(null);
                        names[field.Name] = value;
                        if (!ids.ContainsKey(value))
                        {
                            ids[value] = field.Name;
                        }
                    }
                    byName[nested.Name] = names;
                    byId[nested.Name] = ids;
                }
            }
            ReadValues("strings.xml", "string", strings);
            ReadValues("colors.xml", "color", colors);
            ReadManifest();
            foreach (var type in typeof(View).Assembly.GetTypes().Concat(app.GetTypes()).Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract))
            {
                viewTypes[type.FullName] = type;
                if (!viewTypes.ContainsKey(type.Name) || type.Assembly == app)
                {
                    viewTypes[type.Name] = type;
                }
            }
        }

        internal Assembly App { get; }

        internal string AppFolder { get; }

        internal string PackageName { get; private set; }

        internal List<string> ProviderAuthorities { get; } = new List<string>();

        private string ResFolder => Path.Combine(AppFolder, "Resources");

        private void ReadValues(string file, string element, Dictionary<string, string> into)
        {
            var path = Path.Combine(ResFolder, "values", file);
            if (!File.Exists(path))
            {
                return;
            }
            foreach (var e in XDocument.Load(path).Root.Elements(element))
            {
                into[(string)e.Attribute("name")] = Unescape(e.Value);
            }
        }

        private static string Unescape(string text)
        {
            text = text.Trim();
            if (text.Length >= 2 && text.StartsWith("\"") && text.EndsWith("\""))
            {
                text = text.Substring(1, text.Length - 2);
            }
            return text.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"");
        }

        private void ReadManifest()
        {
            var path = Path.Combine(AppFolder, "Properties", "AndroidManifest.xml");
            if (File.Exists(path))
            {
                var doc = XDocument.Load(path);
                PackageName = (string)doc.Root.Attribute("package");
                foreach (var provider in doc.Descendants("provider"))
                {
                    var authorities = (string)provider.Attribute(AndroidNs + "authorities") ?? "";
                    ProviderAuthorities.AddRange(authorities.Split(';', StringSplitOptions.RemoveEmptyEntries));
                }
            }
        }

        internal string NameOf(string kind, int id)
        {
            return byId.TryGetValue(kind, out var ids) && ids.TryGetValue(id, out var name) ? name : null;
        }

        internal int IdOf(string kind, string name)
        {
            return byName.TryGetValue(kind, out var names) && names.TryGetValue(name, out var id) ? id : 0;
        }

        private string Required(string kind, int id)
        {
            return NameOf(kind, id) ?? throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x") + " is not a " + kind);
        }

        internal string GetString(int id)
        {
            var name = Required("String", id);
            if (!strings.TryGetValue(name, out var value))
            {
                throw new Android.Content.Res.Resources.NotFoundException("String resource ID #0x" + id.ToString("x") + " (" + name + ")");
            }
            return value;
        }

        /// <summary>A literal, or the value of a "@string/name" reference.</summary>
        internal string Text(string value)
        {
            if (value != null && value.StartsWith("@string/"))
            {
                var name = value.Substring("@string/".Length);
                // An unknown name gives back the literal reference text, whereas Android rejects a
                // reference to a string that does not exist.
                return strings.TryGetValue(name, out var s) ? s : value;
            }
            return value;
        }

        internal int GetColor(int id)
        {
            var name = Required("Color", id);
            if (!colors.TryGetValue(name, out var value))
            {
                throw new Android.Content.Res.Resources.NotFoundException("Color resource " + name);
            }
            var hex = value.TrimStart('#');
            // Only #RRGGBB and #AARRGGBB are read; Android also accepts the short #RGB and #ARGB
            // forms.
            if (hex.Length == 6)
            {
                hex = "ff" + hex;
            }
            return unchecked((int)Convert.ToUInt32(hex, 16));
        }

        private string ResourceFile(string folder, string name)
        {
            // Only the plain folder is searched, with no configuration qualifiers such as
            // layout-land that Android picks between.
            var dir = Path.Combine(ResFolder, folder);
            if (!Directory.Exists(dir))
            {
                return null;
            }
            return Directory.GetFiles(dir).FirstOrDefault(f =>
                string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)
                && f.EndsWith(".xml", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Builds the view tree of Resources/layout/&lt;name&gt;.xml; a missing layout throws.</summary>
        internal View Inflate(int layoutId, Context context)
        {
            var name = Required("Layout", layoutId);
            var file = ResourceFile("layout", name) ?? throw new InflateException("Layout resource file not found: " + name);
            return Build(XDocument.Load(file).Root, context);
        }

        private View Build(XElement element, Context context)
        {
            var tag = element.Name.LocalName;
            if (!viewTypes.TryGetValue(tag, out var type) && !viewTypes.TryGetValue(tag.Substring(tag.LastIndexOf('.') + 1), out type))
            {
                // An unknown tag falls back to a plain ViewGroup or View, where Android throws an
                // InflateException for a class it cannot find.
                type = element.HasElements ? typeof(ViewGroup) : typeof(View);
            }
            var view = (View)Activator.CreateInstance(type, context);
            Apply(element, view);
            if (view is Android.Widget.TextView textView && element.Attribute(AndroidNs + "text") != null)
            {
                textView.Text = Text((string)element.Attribute(AndroidNs + "text"));
            }
            if (view is ViewGroup group)
            {
                foreach (var child in element.Elements())
                {
                    group.AddView(Build(child, context));
                }
            }
            return view;
        }

        private void Apply(XElement element, View view)
        {
            var id = (string)element.Attribute(AndroidNs + "id");
            if (id != null)
            {
                view.Id = IdOf("Id", id.Substring(id.IndexOf('/') + 1));
                if (view.Id == 0)
                {
                    view.Id = View.NoId;
                }
            }
            // Only id and visibility are read; "invisible" and every other attribute are left at
            // the view's defaults, unlike Android.
            switch ((string)element.Attribute(AndroidNs + "visibility"))
            {
                case "gone":
                    view.Visibility = ViewStates.Gone;
                    break;
                case "visible":
                    view.Visibility = ViewStates.Visible;
                    break;
            }
        }

        /// <summary>Adds the items of Resources/menu/&lt;name&gt;.xml to the menu.</summary>
        internal void InflateMenu(int menuId, IMenu menu)
        {
            var name = Required("Menu", menuId);
            var file = ResourceFile("menu", name) ?? throw new InflateException("Menu resource file not found: " + name);
            // Items at every depth go into the one menu, so submenus are flattened, where Android
            // builds a nested SubMenu.
            foreach (var item in XDocument.Load(file).Root.Descendants("item"))
            {
                var id = (string)item.Attribute(AndroidNs + "id") ?? "";
                var itemId = IdOf("Id", id.Substring(id.IndexOf('/') + 1));
                ((Menu)menu).AddItem(itemId, Text((string)item.Attribute(AndroidNs + "title")) ?? "");
            }
        }
    }
}
