// Stand-in of the phone's screen and touch: what is shown (views, fragments, dialog, toasts) as text,
// finding views by id name or text, and the user's taps, typing, list items, options menu and keys.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
    public static partial class Device
    {
        static int toastsSeen;

        /// <summary>Every view on screen, depth-first: the open dialog's first, then the current activity's
        /// content (a TabActivity's includes its shown tab's activity), list rows included.</summary>
        public static IEnumerable<View> Views()
        {
            var roots = OpenDialog?.Roots() ?? Enumerable.Empty<View>();
            if (Current != null) roots = roots.Append(Current.contentRoot);
            return roots.SelectMany(Walk);
        }

        static IEnumerable<View> Walk(View v)
        {
            return (v is ListView list ? list.Rows() : v.ChildViews).SelectMany(Walk).Prepend(v);
        }

        /// <summary>The fragments on screen: the current activity's and its shown tab's activity's.</summary>
        public static IEnumerable<Fragment> Fragments()
        {
            return new[] { Current, Current?.shownChild }.OfType<FragmentActivity>().SelectMany(a => a.SupportFragmentManager.fragments);
        }

        /// <summary>The first view on screen whose id name is idOrText, else whose text is it, else whose text contains it; null if none.</summary>
        public static View Find(string idOrText)
        {
            var all = Views().ToList();
            return all.FirstOrDefault(v => IdName(v) == idOrText)
                ?? all.FirstOrDefault(v => v is TextView t && t.Text == idOrText)
                ?? all.FirstOrDefault(v => v is TextView t && t.Text.Contains(idOrText));
        }

        static string IdName(View v) { return ResourceName("Id", v.Id); }

        /// <summary>A tap: the view's click; a view that does not handle it passes it to its nearest parent that does
        /// (a row of a list: the list's item click). Runs the queue.</summary>
        public static void Tap(View v)
        {
            for (var x = v; x != null; x = x.parent)
            {
                if (x.HandlesTap) { x.PerformTap(); break; }
                if (x.parent is ListView list) { list.PerformItemClick(list.Rows().IndexOf(x)); break; }
            }
            RunQueue();
        }

        /// <summary>Types into an EditText (its text becomes the given text); runs the queue.</summary>
        public static void Type(View v, string text)
        {
            ((EditText)v).Text = text;
            RunQueue();
        }

        /// <summary>Taps the list's row at that position (its ItemClick); runs the queue.</summary>
        public static void ItemClick(ListView list, int position)
        {
            list.PerformItemClick(position);
            RunQueue();
        }

        /// <summary>The menu key: the current activity's OnCreateOptionsMenu on a fresh menu; its items.</summary>
        public static IList<IMenuItem> OpenMenu()
        {
            var menu = new Menu();
            // The return value is ignored; on Android, false means no menu is shown, while here
            // its items are returned anyway.
            Current.OnCreateOptionsMenu(menu);
            return menu.Items;
        }

        /// <summary>Chooses the menu item with that id (OnOptionsItemSelected); runs the queue.</summary>
        public static void SelectMenuItem(int itemId)
        {
            // A fresh menu is built for every choice, so OnCreateOptionsMenu runs again; Android
            // creates the menu once and keeps it.
            Current.OnOptionsItemSelected(OpenMenu().First(i => i.ItemId == itemId));
            RunQueue();
        }

        /// <summary>The name of the app's Resource.&lt;kind&gt; ("Id", "Layout", "Drawable") constant of that value;
        /// for an android id its name in layouts (e.g. "text1"); null if none.</summary>
        public static string ResourceName(string kind, int id)
        {
            return AppResources.Current.Name(kind, id) ?? (kind == "Id" ? AppResources.AndroidName(id) : null);
        }

        /// <summary>The screen as text: the activity and its title, the view tree, fragments, the open dialog and the toasts since the last call.</summary>
        public static string Screen()
        {
            var sb = new StringBuilder();
            sb.Append("== ").Append(Current == null ? "(no activity)" : Name(Current)).Append('\n');
            if (Current != null)
                foreach (var c in Current.contentRoot.ChildViews) Print(sb, c, 0, null);
            var dialog = OpenDialog;
            if (dialog != null)
            {
                sb.Append("-- dialog ").Append(dialog.GetType().Name);
                if (dialog.title != null) sb.Append(' ').Append(Quote(dialog.title));
                sb.Append('\n');
                var alert = dialog as AlertDialog;
                if (alert?.message != null) sb.Append("  message ").Append(Quote(alert.message)).Append('\n');
                foreach (var root in dialog.Roots())
                    if (!(root is Button b && alert.buttons.ContainsValue(b))) Print(sb, root, 1, null);
                if (alert?.buttons.Count > 0)
                    sb.Append("  buttons: ").Append(string.Join(" ", alert.buttons.Values.Select(b => "[" + b.Text + "]"))).Append('\n');
            }
            for (; toastsSeen < Toasts.Count; toastsSeen++)
                sb.Append("toast: ").Append(Escape(Toasts[toastsSeen])).Append('\n');
            return sb.ToString();
        }

        static string Name(Activity a) { return (a.GetType().Name + " " + a.Title).TrimEnd(); }

        static void Print(StringBuilder sb, View v, int depth, int? row)
        {
            string indent = new string(' ', 2 * depth);
            if (v is ContentFrame)
            {
                sb.Append(indent).Append("-- tab activity ").Append(Name((Activity)v.Context)).Append('\n');
                foreach (var c in v.ChildViews) Print(sb, c, depth + 1, null);
                return;
            }
            sb.Append(indent);
            if (row != null) sb.Append('[').Append(row).Append("] ");
            sb.Append(IdName(v) ?? "-").Append(' ');
            sb.Append(v is FragmentHost host ? host.Fragment.GetType().Name : v.GetType().Name);
            if (v is TextView t) sb.Append(' ').Append(Quote(t.Text));
            if (v.Visibility == ViewStates.Invisible) sb.Append(" [invisible]");
            if (v.Visibility == ViewStates.Gone) sb.Append(" [gone]");
            if (v.parent is TabWidget && TabHostOf(v).IsCurrentIndicator(v)) sb.Append(" [selected]");
            if (v.background != null) sb.Append(" bg=").Append(v.background);
            if (v is ImageView iv && iv.image != null) sb.Append(" src=").Append(iv.image);
            if (v is TextView ct && ct.textColor != null) sb.Append(" color=").Append(ct.textColor);
            sb.Append('\n');
            var text = (v as FragmentHost)?.Fragment.Describe();
            if (!string.IsNullOrEmpty(text))
                foreach (var line in text.TrimEnd('\n').Split('\n')) sb.Append(indent).Append("  ").Append(line).Append('\n');
            var children = v is ListView list ? list.Rows() : v.ChildViews;
            int i = 0;
            foreach (var c in children) Print(sb, c, depth + 1, v is ListView ? i++ : null);
        }

        static TabHost TabHostOf(View v)
        {
            var x = v.parent;
            while (!(x is TabHost)) x = x.parent;
            return (TabHost)x;
        }

        static string Escape(string s) { return (s ?? "").Replace("\r", "").Replace("\n", "\\n"); }
        static string Quote(string s) { return "\"" + Escape(s) + "\""; }
    }
}
