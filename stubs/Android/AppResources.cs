// Stand-in of Android's resource system for the app: ids by reflection on the app's Resource class
// (Resource.Id/Layout/Drawable), files under <app dir>/Resources (layout/*.axml, values/strings.xml,
// drawable/*.png), and the layout inflater. A missing layout or drawable throws
// Resources.NotFoundException, as Android does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
    /// <summary>The started app's resources (Device.Start makes them).</summary>
    internal sealed class AppResources
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        /// <summary>Where the app's resource files are: Resources beside the app.</summary>
        static readonly string Directory = Path.Combine(AppContext.BaseDirectory, "Resources");

        internal static AppResources Current;

        readonly Type resourceClass;
        readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>>();
        Dictionary<string, string> strings;

        internal AppResources(Assembly app)
        {
            resourceClass = app.GetTypes().First(t => t.Name == "Resource" && !t.IsNested);
        }

        /// <summary>The app's Resource.&lt;kind&gt; constants by name.</summary>
        Dictionary<string, int> Table(string kind)
        {
            if (!ids.TryGetValue(kind, out var table))
                ids[kind] = table = resourceClass.GetNestedType(kind).GetFields()
                    .Where(f => f.FieldType == typeof(int)).ToDictionary(f => f.Name, f => (int)f.GetValue(null));
            return table;
        }

        /// <summary>The name of the app's Resource.&lt;kind&gt; constant with that value, or null.</summary>
        internal string Name(string kind, int id)
        {
            return Table(kind).FirstOrDefault(e => e.Value == id).Key;
        }

        /// <summary>The name layouts give an android id (e.g. "text1"), or null.</summary>
        internal static string AndroidName(int id)
        {
            return typeof(Android.Resource.Id).GetFields().FirstOrDefault(f => (int)f.GetValue(null) == id)?.Name.ToLowerInvariant();
        }

        /// <summary>A label as Android reads it: "@string/x" from Resources/values/strings.xml, else the literal.</summary>
        internal string Text(string value)
        {
            if (!value.StartsWith("@string/", StringComparison.Ordinal)) return value;
            strings ??= XDocument.Load(Path.Combine(Directory, "values", "strings.xml")).Root.Elements("string")
                .ToDictionary(s => (string)s.Attribute("name"), s => s.Value);
            return strings[value.Substring("@string/".Length)];
        }

        internal BitmapDrawable LoadDrawable(int id)
        {
            var name = Name("Drawable", id);
            if (name == null || !File.Exists(Path.Combine(Directory, "drawable", name + ".png")))
                throw new Resources.NotFoundException($"Resource ID #0x{id:x}");
            return new BitmapDrawable(name);
        }

        internal View Inflate(int layoutId, Context context)
        {
            if (layoutId == Android.Resource.Layout.TwoLineListItem)
            {
                var item = new RelativeLayout(context);
                item.AddView(new TextView(context) { Id = Android.Resource.Id.Text1 });
                item.AddView(new TextView(context) { Id = Android.Resource.Id.Text2 });
                return item;
            }
            var file = Path.Combine(Directory, "layout", Name("Layout", layoutId) + ".axml");
            if (!File.Exists(file)) throw new Resources.NotFoundException($"Resource ID #0x{layoutId:x}");
            return Build(XDocument.Load(file).Root, context);
        }

        static string Attr(XElement e, string name) { return (string)e.Attribute(AndroidNs + name); }

        /// <summary>A layout element (an Android.Widget view or a &lt;fragment&gt;) with its id, text, visibility, background and children.</summary>
        View Build(XElement e, Context context)
        {
            if (e.Name.LocalName == "fragment") return BuildFragment(e, context);
            var view = (View)Activator.CreateInstance(typeof(View).Assembly.GetType("Android.Widget." + e.Name.LocalName), context);
            var id = Attr(e, "id");
            if (id != null) view.Id = IdOf(id);
            if (view is TextView text) text.Text = Attr(e, "text");
            var visibility = Attr(e, "visibility");
            if (visibility != null) view.Visibility = Enum.Parse<ViewStates>(visibility, ignoreCase: true);
            var background = Attr(e, "background");
            if (background != null) view.SetBackgroundResource(Table("Drawable")[background.Substring("@drawable/".Length)]);
            if (view is ViewGroup group)
                foreach (var child in e.Elements())
                    group.AddView(Build(child, context));
            return view;
        }

        /// <summary>"@+id/x" is the app's Resource.Id.x, "@android:id/x" Android.Resource.Id's.</summary>
        int IdOf(string id)
        {
            var name = id.Substring(id.IndexOf('/') + 1);
            if (!id.StartsWith("@android:id/", StringComparison.Ordinal)) return Table("Id")[name];
            return (int)typeof(Android.Resource.Id).GetFields().First(f => f.Name.ToLowerInvariant() == name).GetValue(null);
        }

        /// <summary>&lt;fragment class="…"&gt;: the Java class name is the .NET type's, but for case.</summary>
        View BuildFragment(XElement e, Context context)
        {
            var javaName = (string)e.Attribute("class");
            var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(javaName, false, true)).First(t => t != null);
            var fragment = (Fragment)Activator.CreateInstance(type);
            fragment.Id = IdOf(Attr(e, "id"));
            ((FragmentActivity)context).SupportFragmentManager.fragments.Add(fragment);
            return new FragmentHost(context, fragment) { Id = fragment.Id };
        }
    }

    /// <summary>Where a layout's &lt;fragment&gt; sits in the view tree.</summary>
    internal sealed class FragmentHost : View
    {
        internal FragmentHost(Context context, Fragment fragment) : base(context) { Fragment = fragment; }
        internal Fragment Fragment { get; }
    }
}
