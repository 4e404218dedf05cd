// Stand-in for Android's resource system: ids matched by name through the app's generated Resource
// class, values (strings, string arrays, colours) from Resources/values/*.xml, layouts inflated from
// Resources/layout/*.xml, menus and drawables.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace StandIn
{
    internal sealed class Res
    {
        readonly string _dir;
        readonly Dictionary<string, Dictionary<string, int>> _byName = new Dictionary<string, Dictionary<string, int>>();
        readonly Dictionary<string, Dictionary<int, string>> _byValue = new Dictionary<string, Dictionary<int, string>>();
        readonly Dictionary<string, XElement> _values = new Dictionary<string, XElement>();
        readonly Dictionary<string, Type> _viewTypes;
        int _next = 0x7e000000;

        public Res(Assembly app, string appDir)
        {
            _dir = Path.Combine(appDir, "Resources");
            var resource = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Id") != null);
            foreach (var kind in resource?.GetNestedTypes() ?? Type.EmptyTypes)
                foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    Register(kind.Name.ToLowerInvariant(), f.Name, (int)f.GetValue(null));
            foreach (var file in Directory.GetFiles(Path.Combine(_dir, "values"), "*.xml"))
                foreach (var e in XDocument.Load(file).Root.Elements())
                    _values[e.Name.LocalName.Replace("string-array", "array") + "/" + (string)e.Attribute("name")] = e;
            _viewTypes = new[] { typeof(View).Assembly, app }.SelectMany(a => a.GetTypes())
                .Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract && t.IsPublic)
                .GroupBy(t => t.FullName.ToLowerInvariant()).ToDictionary(g => g.Key, g => g.First());
        }

        void Register(string kind, string name, int value)
        {
            if (!_byName.TryGetValue(kind, out var names)) _byName[kind] = names = new Dictionary<string, int>();
            if (!_byValue.TryGetValue(kind, out var values)) _byValue[kind] = values = new Dictionary<int, string>();
            names[name] = value;
            values.TryAdd(value, name);
        }

        /// <summary>The value of a named resource; a name the Resource class lacks gets a new value.</summary>
        public int Id(string kind, string name)
        {
            if (_byName.TryGetValue(kind, out var names) && names.TryGetValue(name, out var v)) return v;
            Register(kind, name, ++_next);
            return _next;
        }

        public int? Lookup(string kind, string name) => _byName.TryGetValue(kind, out var names) && names.TryGetValue(name, out var v) ? v : null;

        public string Name(string kind, int value) => _byValue.TryGetValue(kind, out var v) && v.TryGetValue(value, out var n) ? n : null;

        string Need(string kind, int value) => Name(kind, value) ?? throw new Exception("Resources$NotFoundException: " + kind + " #0x" + value.ToString("x"));

        XElement Value(string kind, string name) =>
            _values.TryGetValue(kind + "/" + name, out var e) ? e : throw new Exception("Resources$NotFoundException: " + kind + "/" + name);

        public string String(int id) => Text(Value("string", Need("string", id)));
        public string[] Array(int id) => Value("array", Need("array", id)).Elements("item").Select(Text).ToArray();
        public int Color(int id) => ParseColor(Value("color", Need("color", id)).Value.Trim());

        int ParseColor(string s)
        {
            if (s.StartsWith("@")) return ParseColor(Value("color", s.Substring(s.IndexOf('/') + 1)).Value.Trim());
            var hex = s.TrimStart('#');
            if (hex.Length <= 4) hex = string.Concat(hex.Select(c => new string(c, 2)));
            if (hex.Length == 6) hex = "FF" + hex;
            return unchecked((int)uint.Parse(hex, NumberStyles.HexNumber));
        }

        string Text(XElement e) => Resolve(e.Value);

        /// <summary>A resource reference's text, or a literal as Android reads it (whitespace folded, escapes undone).</summary>
        public string Resolve(string raw)
        {
            if (raw.StartsWith("@string/")) return Text(Value("string", raw.Substring(8)));
            var s = raw.Trim();
            if (s.Length > 1 && s[0] == '"' && s[^1] == '"') s = s[1..^1];
            else s = Regex.Replace(s, @"\s+", " ");
            return Regex.Replace(s, @"\\(.)", m => m.Groups[1].Value switch { "n" => "\n", "t" => "\t", var c => c });
        }

        /// <summary>A drawable with the intrinsic size its file gives (a vector's width and height, or a
        /// shape's size element, in dp at the screen's density); -1 without one, as on Android.</summary>
        public Android.Graphics.Drawables.Drawable Drawable(int id)
        {
            var file = Path.Combine(_dir, "drawable", Need("drawable", id) + ".xml");
            // A drawable with no XML file, such as a PNG, gets -1 for both sizes, where Android
            // reports the bitmap's own size.
            var root = File.Exists(file) ? XDocument.Load(file).Root : null;
            var density = Android.Content.Res.Resources.Instance.DisplayMetrics.Density;
            int Size(string name) => new[] { root, root?.Elements().FirstOrDefault(e => e.Name.LocalName == "size") }
                .Select(e => e == null ? null : Attr(e, name)).Where(v => v != null)
                .Select(v => (int)(float.Parse(Regex.Match(v, @"[\d.]+").Value, CultureInfo.InvariantCulture) * density)).DefaultIfEmpty(-1).First();
            return new Android.Graphics.Drawables.Drawable(Size("width"), Size("height"));
        }

        public IEnumerable<(int Id, string Title)> MenuItems(int menuId) =>
            Load("menu", Need("menu", menuId)).Descendants().Where(e => e.Name.LocalName == "item")
                .Select(e => (Id(Ref(Attr(e, "id"))), Attr(e, "title") is string t ? Resolve(t) : null));

        XElement Load(string folder, string name)
        {
            var dir = Path.Combine(_dir, folder);
            var file = Directory.GetFiles(dir, "*.xml").FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name)
                ?? Directory.GetFiles(dir, "*.xml").FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase))
                ?? throw new Exception("Resources$NotFoundException: " + folder + "/" + name);
            return XDocument.Load(file).Root;
        }

        static string Attr(XElement e, string name) => (string)e.Attributes().FirstOrDefault(a => a.Name.LocalName == name);

        static string Ref(string reference) => reference.Substring(reference.IndexOf('/') + 1);

        int Id(string name) => Id("id", name);

        public View Inflate(int layoutId, ViewGroup root, bool attachToRoot, Context context)
        {
            // With attachToRoot false the root is not used at all, whereas Android still takes
            // layout parameters from it.
            var view = Build(Load("layout", Need("layout", layoutId)), attachToRoot ? root : null, context);
            return attachToRoot ? root : view;
        }

        View Build(XElement e, ViewGroup parent, Context context)
        {
            var view = (View)Activator.CreateInstance(ViewType(e.Name.LocalName, e.HasElements), context);
            Apply(view, e);
            parent?.AddView(view);
            if (view is ViewGroup group)
                foreach (var child in e.Elements()) Build(child, group, context);
            return view;
        }

        /// <summary>A short widget name, a full Java class name (its C# namespace matched without case),
        /// or an unknown one taken as the widget whose name it ends with, else a plain view group or view.</summary>
        Type ViewType(string tag, bool hasChildren)
        {
            var name = tag.ToLowerInvariant();
            if (name.StartsWith("com.google.android.")) name = name.Substring(4);
            foreach (var candidate in new[] { name, "android.widget." + name, "android.views." + name })
                if (_viewTypes.TryGetValue(candidate, out var t)) return t;
            var shortName = name.Substring(name.LastIndexOf('.') + 1);
            return _viewTypes.Where(kv => kv.Key.StartsWith("android.widget.") && shortName.EndsWith(kv.Value.Name.ToLowerInvariant()))
                .OrderByDescending(kv => kv.Value.Name.Length).Select(kv => kv.Value).FirstOrDefault()
                ?? (hasChildren || shortName.EndsWith("layout") ? typeof(FrameLayout) : typeof(View));
        }

        void Apply(View view, XElement e)
        {
            foreach (var a in e.Attributes())
            {
                var v = a.Value;
                // Only the attributes below are applied; sizes, margins, styles and every other
                // attribute are silently ignored.
                switch (a.Name.LocalName)
                {
                    case "id": view.Id = Id(Ref(v)); break;
                    case "visibility": view.Visibility = Enum.Parse<ViewStates>(v, true); break;
                    case "tag": view.Tag = Resolve(v); break;
                    case "enabled": view.Enabled = bool.Parse(v); break;
                    case "contentDescription": view.ContentDescription = Resolve(v); break;
                    case "text" when view is TextView tv: tv.Text = Resolve(v); break;
                    case "hint" when view is TextView tv: tv.Hint = Resolve(v); break;
                    case "checked" when view is CompoundButton cb: cb.Checked = bool.Parse(v); break;
                    case "menu" when view is Google.Android.Material.BottomNavigation.BottomNavigationView nav: nav.InflateMenu(Id("menu", Ref(v))); break;
                }
            }
        }
    }
}
