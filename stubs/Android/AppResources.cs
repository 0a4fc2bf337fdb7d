// Stand-in of Android's resource system for the app: ids by reflection on the app's Resource class
// (Resource.Id/Layout/Drawable/String), files under <app dir>/Resources (layout/*.axml, values/*.xml,
// drawable*/*.png), and the layout inflater. A missing layout, drawable or string throws
// Resources.NotFoundException, as Android does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
    internal sealed class AppResources
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        static readonly Dictionary<Assembly, AppResources> tables = new Dictionary<Assembly, AppResources>();
        static readonly AppResources none = new AppResources(null);

        readonly Assembly assembly;
        readonly Type resourceClass;
        readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>>();
        Dictionary<string, string> strings;
        Resources resources;

        AppResources(Assembly assembly)
        {
            this.assembly = assembly;
            resourceClass = assembly == null ? null : FindResourceClass(assembly);
        }

        /// <summary>Where the app's resource files are: Resources beside the app.</summary>
        internal static string Directory => Path.Combine(AppContext.BaseDirectory, "Resources");

        internal Resources Resources => resources ??= new Resources(this);

        internal static IEnumerable<Type> SafeTypes(Assembly a)
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        static Type FindResourceClass(Assembly a)
        {
            return SafeTypes(a).FirstOrDefault(t => t.Name == "Resource" && !t.IsNested
                && (t.GetNestedType("Layout") != null || t.GetNestedType("Id") != null));
        }

        /// <summary>The resources of the app an object belongs to: its own assembly's, else the started app's.</summary>
        internal static AppResources Of(object owner) { return OfAssembly(owner?.GetType().Assembly); }

        internal static AppResources OfAssembly(Assembly a)
        {
            if (a != null && a != typeof(AppResources).Assembly && For(a).resourceClass != null) return For(a);
            return Default;
        }

        /// <summary>The started app's resources; before Start, those of the loaded assembly that has a Resource class.</summary>
        internal static AppResources Default
        {
            get
            {
                if (Device.App != null) return For(Device.App);
                foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                    if (!a.IsDynamic && a != typeof(AppResources).Assembly && !IsFramework(a) && For(a).resourceClass != null)
                        return For(a);
                return none;
            }
        }

        static bool IsFramework(Assembly a)
        {
            var n = a.GetName().Name;
            return n.StartsWith("System", StringComparison.Ordinal) || n.StartsWith("Microsoft", StringComparison.Ordinal)
                || n == "mscorlib" || n == "netstandard" || n.StartsWith("xunit", StringComparison.Ordinal);
        }

        static AppResources For(Assembly a)
        {
            if (!tables.TryGetValue(a, out var t)) tables[a] = t = new AppResources(a);
            return t;
        }

        Dictionary<string, int> Table(string kind)
        {
            if (ids.TryGetValue(kind, out var table)) return table;
            table = new Dictionary<string, int>();
            var nested = resourceClass?.GetNestedType(kind);
            if (nested != null)
                foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    table[f.Name] = (int)(f.IsLiteral ? f.GetRawConstantValue() : f.GetValue(null));
            return ids[kind] = table;
        }

        /// <summary>The name of the app's Resource.&lt;kind&gt; constant with that value, or null.</summary>
        internal string Name(string kind, int id)
        {
            foreach (var e in Table(kind))
                if (e.Value == id) return e.Key;
            return null;
        }

        internal int? Id(string kind, string name)
        {
            var table = Table(kind);
            if (table.TryGetValue(name, out int id)) return id;
            var match = table.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
            return match == null ? (int?)null : table[match];
        }

        static string AndroidIdName(int id)
        {
            var f = typeof(Android.Resource.Id).GetFields().FirstOrDefault(x => (int)x.GetRawConstantValue() == id);
            return f?.Name.ToLowerInvariant();
        }

        internal static string AndroidName(int id) { return AndroidIdName(id); }

        static string FindFile(string folderPrefix, string name, params string[] extensions)
        {
            if (!System.IO.Directory.Exists(Directory)) return null;
            foreach (var dir in System.IO.Directory.GetDirectories(Directory).OrderBy(d => d.Length))
            {
                var folder = System.IO.Path.GetFileName(dir);
                if (!folder.Equals(folderPrefix, StringComparison.OrdinalIgnoreCase)
                    && !folder.StartsWith(folderPrefix + "-", StringComparison.OrdinalIgnoreCase)) continue;
                foreach (var ext in extensions)
                {
                    var exact = System.IO.Path.Combine(dir, name + ext);
                    if (File.Exists(exact)) return exact;
                    var other = System.IO.Directory.GetFiles(dir).FirstOrDefault(f =>
                        System.IO.Path.GetFileName(f).Equals(name + ext, StringComparison.OrdinalIgnoreCase));
                    if (other != null) return other;
                }
            }
            return null;
        }

        // ---- strings ----

        internal bool HasString(string name)
        {
            try { GetString(name); return true; }
            catch (Resources.NotFoundException) { return false; }
        }

        internal string GetString(string name)
        {
            if (strings == null)
            {
                strings = new Dictionary<string, string>();
                var values = System.IO.Path.Combine(Directory, "values");
                if (System.IO.Directory.Exists(values))
                    foreach (var file in System.IO.Directory.GetFiles(values, "*.xml"))
                        foreach (var s in XDocument.Load(file).Root.Elements("string"))
                            strings[(string)s.Attribute("name")] = Unescape(s.Value);
            }
            return strings.TryGetValue(name, out var v) ? v
                : throw new Resources.NotFoundException("String resource not found: @string/" + name + " (Resources/values/strings.xml)");
        }

        /// <summary>A label or text as Android reads it: "@string/x" from the string resources, else the literal.</summary>
        internal string Text(string value)
        {
            if (value != null && value.StartsWith("@string/", StringComparison.Ordinal)) return GetString(value.Substring(8));
            return value;
        }

        static string Unescape(string s)
        {
            if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"') s = s.Substring(1, s.Length - 2);
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        // ---- drawables ----

        internal BitmapDrawable LoadDrawable(int id)
        {
            var name = Name("Drawable", id) ?? throw new Resources.NotFoundException($"Resource ID #0x{id:x}");
            var file = FindFile("drawable", name, ".png", ".9.png", ".jpg", ".xml")
                ?? throw new Resources.NotFoundException($"Resource ID #0x{id:x}: no file Resources/drawable/{name}.png");
            var bitmap = file.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) ? null : BitmapFactory.Decode(File.ReadAllBytes(file));
            return new BitmapDrawable(bitmap, name);
        }

        int DrawableId(string reference)
        {
            var name = reference.Substring(reference.IndexOf('/') + 1);
            return Id("Drawable", name) ?? throw new Resources.NotFoundException("No drawable resource " + reference);
        }

        // ---- layouts ----

        internal View Inflate(int layoutId, Context context)
        {
            if (layoutId == Android.Resource.Layout.TwoLineListItem) return TwoLineListItem(context);
            var name = Name("Layout", layoutId) ?? throw new Resources.NotFoundException($"Resource ID #0x{layoutId:x}");
            var file = FindFile("layout", name, ".axml", ".xml")
                ?? throw new Resources.NotFoundException($"Resource ID #0x{layoutId:x}: no file Resources/layout/{name}.axml");
            try
            {
                return Build(XDocument.Load(file).Root, context);
            }
            catch (Exception e) when (!(e is Resources.NotFoundException) && !(e is InflateError))
            {
                throw new InflateError("Resources/layout/" + System.IO.Path.GetFileName(file) + ": " + e.Message, e);
            }
        }

        /// <summary>Android's InflateException: a layout that cannot be built.</summary>
        internal sealed class InflateError : Exception
        {
            public InflateError(string message, Exception inner = null) : base(message, inner) { }
        }

        static View TwoLineListItem(Context context)
        {
            var item = new RelativeLayout(context);
            item.AddView(new TextView(context) { Id = Android.Resource.Id.Text1 });
            item.AddView(new TextView(context) { Id = Android.Resource.Id.Text2 });
            return item;
        }

        static string Attr(XElement e, string name)
        {
            return (string)e.Attribute(AndroidNs + name) ?? (string)e.Attributes().FirstOrDefault(a => a.Name.LocalName == name);
        }

        View Build(XElement e, Context context)
        {
            string tag = e.Name.LocalName;
            if (tag == "fragment") return BuildFragment(e, context);
            var type = ViewType(tag) ?? throw new InflateError("Error inflating class " + tag + ": no such view");
            var view = (View)Activator.CreateInstance(type, context);

            var id = Attr(e, "id");
            if (id != null) SetId(view, id);
            var text = Attr(e, "text");
            if (text != null && view is TextView tv) tv.Text = Text(Unescape(text));
            switch (Attr(e, "visibility"))
            {
                case "invisible": view.Visibility = ViewStates.Invisible; break;
                case "gone": view.Visibility = ViewStates.Gone; break;
            }
            var background = Attr(e, "background");
            if (background != null)
            {
                if (background.StartsWith("@drawable/", StringComparison.Ordinal)) view.SetBackgroundResource(DrawableId(background));
                else if (background.StartsWith("#", StringComparison.Ordinal)) view.SetBackgroundColor(ParseColor(background));
            }
            var src = Attr(e, "src");
            if (src != null && view is ImageView iv && src.StartsWith("@drawable/", StringComparison.Ordinal))
                iv.SetImageResource(DrawableId(src));
            var textColor = Attr(e, "textColor");
            if (textColor != null && view is TextView ctv && textColor.StartsWith("#", StringComparison.Ordinal))
                ctv.SetTextColor(ParseColor(textColor));
            if (Attr(e, "checked") == "true" && view is RadioButton rb) rb.isChecked = true;
            var onClick = Attr(e, "onClick");
            if (onClick != null) view.tapAction = () => InvokeOnClick(context, onClick, view);

            if (view is ViewGroup group)
                foreach (var child in e.Elements())
                    group.AddView(Build(child, context));
            return view;
        }

        static void InvokeOnClick(Context context, string method, View view)
        {
            var m = context.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(View) }, null)
                ?? throw new InvalidOperationException("Could not find method " + method + "(View) in " + context.GetType().Name + " for android:onClick");
            try { m.Invoke(context, new object[] { view }); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        void SetId(View view, string id)
        {
            int slash = id.IndexOf('/');
            string name = id.Substring(slash + 1);
            if (id.StartsWith("@android:id/", StringComparison.Ordinal))
            {
                var f = typeof(Android.Resource.Id).GetFields().FirstOrDefault(x => x.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                    ?? throw new Resources.NotFoundException("No android id " + id);
                view.Id = (int)f.GetRawConstantValue();
            }
            else
            {
                view.Id = Id("Id", name) ?? View.NoId;
                view.idName = name;
            }
        }

        static Color ParseColor(string s)
        {
            var hex = s.Substring(1);
            if (hex.Length == 3 || hex.Length == 4) hex = string.Concat(hex.Select(c => new string(c, 2)));
            uint v = Convert.ToUInt32(hex, 16);
            if (hex.Length == 6) v |= 0xFF000000;
            return new Color((int)(v >> 16 & 0xFF), (int)(v >> 8 & 0xFF), (int)(v & 0xFF), (int)(v >> 24));
        }

        Type ViewType(string tag)
        {
            var own = typeof(View).Assembly;
            if (!tag.Contains('.'))
                return new[] { "Android.Widget.", "Android.Views." }.Select(ns => own.GetType(ns + tag))
                    .FirstOrDefault(t => t != null && typeof(View).IsAssignableFrom(t) && !t.IsAbstract);
            var t2 = FindType(tag);
            return t2 != null && typeof(View).IsAssignableFrom(t2) ? t2 : null;
        }

        /// <summary>A Java class name as its .NET type (namespaces differ only in case), across the loaded assemblies.</summary>
        Type FindType(string javaName)
        {
            foreach (var pass in new[] { false, true })
            {
                if (pass && assembly != null)
                    foreach (var r in assembly.GetReferencedAssemblies())
                        try { Assembly.Load(r); } catch (Exception) { }
                foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (a.IsDynamic || IsFramework(a)) continue;
                    var t = SafeTypes(a).FirstOrDefault(x => string.Equals(x.FullName, javaName, StringComparison.OrdinalIgnoreCase));
                    if (t != null) return t;
                }
            }
            return null;
        }

        View BuildFragment(XElement e, Context context)
        {
            var name = (string)e.Attribute("class") ?? Attr(e, "name") ?? throw new InflateError("<fragment> without class");
            var type = FindType(name);
            if (type == null || !typeof(Fragment).IsAssignableFrom(type))
                throw new InflateError("Error inflating class fragment: class " + name + " not found");
            var activity = context as FragmentActivity
                ?? throw new InflateError("Error inflating class fragment: " + context?.GetType().Name + " is not a FragmentActivity");
            var fragment = (Fragment)Activator.CreateInstance(type);
            var host = new FragmentHost(context, fragment);
            var id = Attr(e, "id") ?? throw new InflateError("Must specify unique android:id for fragment " + name);
            SetId(host, id);
            fragment.Id = host.Id;
            activity.SupportFragmentManager.Add(fragment);
            return host;
        }
    }

    /// <summary>Where a layout's &lt;fragment&gt; sits in the view tree.</summary>
    internal sealed class FragmentHost : FrameLayout
    {
        internal FragmentHost(Context context, Fragment fragment) : base(context) { Fragment = fragment; }
        internal Fragment Fragment { get; }
    }
}
