// Stand-in of the phone's screen and touch: what is shown (views, fragments, dialog, toasts) as text,
// finding views by id name or text, and the user's taps, typing, list items, options menu and keys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
    public static partial class Device
    {
        static readonly Dictionary<Activity, Menu> menus = new Dictionary<Activity, Menu>();
        static int toastsSeen;

        /// <summary>Every view on screen, depth-first: the open dialog's first, then the current activity's
        /// content (a TabActivity's includes its shown tab's activity), list rows included.</summary>
        public static IEnumerable<View> Views()
        {
            var dialog = OpenDialog;
            if (dialog != null)
                foreach (var root in dialog.Roots())
                    foreach (var v in Walk(root)) yield return v;
            var current = Current;
            if (current != null)
                foreach (var v in Walk(current.contentRoot)) yield return v;
        }

        static IEnumerable<View> Walk(View v)
        {
            if (!(v is ContentFrame)) yield return v;
            var children = v is ListView list ? list.Rows() : v.ChildViews;
            foreach (var c in children.ToArray())
                foreach (var x in Walk(c)) yield return x;
        }

        /// <summary>The fragments on screen: the current activity's and its shown tab's activity's.</summary>
        public static IEnumerable<Android.Support.V4.App.Fragment> Fragments()
        {
            var current = Current;
            foreach (var a in new[] { current, current?.shownChild })
                if (a is Android.Support.V4.App.FragmentActivity fa)
                    foreach (var f in fa.SupportFragmentManager.fragments) yield return f;
        }

        /// <summary>The first view on screen whose id name is idOrText, else whose text is it, else whose text contains it; null if none.</summary>
        public static View Find(string idOrText)
        {
            var all = Views().ToList();
            return all.FirstOrDefault(v => IdName(v) == idOrText)
                ?? all.FirstOrDefault(v => v is TextView t && t.Text == idOrText)
                ?? all.FirstOrDefault(v => v is TextView t && idOrText != null && t.Text.Contains(idOrText));
        }

        static string IdName(View v)
        {
            return v.Id == View.NoId ? v.idName : ResourceName("Id", v.Id) ?? v.idName;
        }

        /// <summary>
        /// A tap: the view's click; a view that does not handle it passes it to its nearest parent that does (a row
        /// of a list: the list's item click). Hidden views get no touch: it goes to what is under them. Runs the queue.
        /// </summary>
        public static void Tap(View v)
        {
            if (v == null) throw new ArgumentNullException(nameof(v));
            var target = v;
            for (var x = v; x != null; x = x.parent)
                if (x.Visibility != ViewStates.Visible) target = x.parent;
            for (var x = target; x != null; x = x.parent)
            {
                if (x.HandlesTap) { x.PerformTap(); break; }
                if (x.parent is ListView list)
                {
                    int position = list.Rows().ToList().IndexOf(x);
                    if (position >= 0) { list.PerformItemClick(x, position); break; }
                }
            }
            RunQueue();
        }

        /// <summary>Types into an EditText (its text becomes the given text); runs the queue.</summary>
        public static void Type(View v, string text)
        {
            if (!(v is EditText edit)) throw new InvalidOperationException((v == null ? "null" : v.GetType().Name) + " is not an EditText");
            edit.Text = text;
            RunQueue();
        }

        /// <summary>Taps the list's row at that position (its ItemClick); runs the queue.</summary>
        public static void ItemClick(ListView list, int position)
        {
            var rows = list.Rows();
            if (position < 0 || position >= rows.Count)
                throw new ArgumentOutOfRangeException(nameof(position), "The list has " + rows.Count + " rows");
            list.PerformItemClick(rows[position], position);
            RunQueue();
        }

        /// <summary>The menu key: the current activity's OnCreateOptionsMenu on a fresh menu; its items (none if it answers false).</summary>
        public static IList<IMenuItem> OpenMenu()
        {
            var activity = Current ?? throw new InvalidOperationException("No activity");
            var menu = new Menu();
            bool show = activity.OnCreateOptionsMenu(menu);
            menus[activity] = menu;
            RunQueue();
            return show ? menu.Items.Cast<IMenuItem>().ToList() : new List<IMenuItem>();
        }

        /// <summary>Chooses the menu item with that id (OnOptionsItemSelected); runs the queue.</summary>
        public static void SelectMenuItem(int itemId)
        {
            var activity = Current ?? throw new InvalidOperationException("No activity");
            if (!menus.TryGetValue(activity, out var menu))
            {
                menu = new Menu();
                activity.OnCreateOptionsMenu(menu);
                menus[activity] = menu;
            }
            var item = menu.Find(itemId) ?? throw new ArgumentException("The menu has no item " + itemId);
            activity.OnOptionsItemSelected(item);
            RunQueue();
        }

        /// <summary>The name of the app's Resource.&lt;kind&gt; ("Id", "Layout", "Drawable", "String") constant of that value;
        /// for an android id its name in layouts (e.g. "text1"); null if none.</summary>
        public static string ResourceName(string kind, int id)
        {
            return AppResources.Default.Name(kind, id) ?? (kind == "Id" ? AppResources.AndroidName(id) : null);
        }

        /// <summary>The screen as text: the activity and its title, the view tree, fragments, the open dialog and the toasts since the last call.</summary>
        public static string Screen()
        {
            var sb = new StringBuilder();
            var current = Current;
            sb.Append("== ").Append(current == null ? "(no activity)" : (current.GetType().Name + " " + current.Title).TrimEnd()).Append('\n');
            if (current != null)
                foreach (var c in current.contentRoot.ChildViews.ToArray()) Print(sb, c, 0, null);
            var dialog = OpenDialog;
            if (dialog != null)
            {
                sb.Append("-- dialog ").Append(dialog.GetType().Name);
                if (dialog.title != null) sb.Append(' ').Append(Quote(dialog.title));
                sb.Append('\n');
                var alert = dialog as AlertDialog;
                if (alert?.message != null && dialog.Window.Content == null) sb.Append("  message ").Append(Quote(alert.message)).Append('\n');
                foreach (var root in dialog.Roots())
                    if (alert == null || !alert.buttons.ContainsValue(root as Button)) Print(sb, root, 1, null);
                if (alert != null && dialog.Window.Content == null && alert.buttons.Count > 0)
                    sb.Append("  buttons: ").Append(string.Join(" ", alert.buttons.Values.Select(b => "[" + b.Text + "]"))).Append('\n');
            }
            for (; toastsSeen < Toasts.Count; toastsSeen++)
                sb.Append("toast: ").Append(Escape(Toasts[toastsSeen])).Append('\n');
            return sb.ToString();
        }

        static void Print(StringBuilder sb, View v, int depth, int? row)
        {
            string indent = new string(' ', 2 * depth);
            if (v is ContentFrame frame)
            {
                sb.Append(indent).Append("-- tab activity ").Append((frame.Activity.GetType().Name + " " + frame.Activity.Title).TrimEnd()).Append('\n');
                foreach (var c in frame.ChildViews.ToArray()) Print(sb, c, depth + 1, null);
                return;
            }
            sb.Append(indent);
            if (row != null) sb.Append('[').Append(row).Append("] ");
            sb.Append(IdName(v) ?? "-").Append(' ');
            sb.Append(v is FragmentHost host ? host.Fragment.GetType().Name : v.GetType().Name);
            if (v is TextView t) sb.Append(' ').Append(Quote(t.Text));
            if (v.Visibility == ViewStates.Invisible) sb.Append(" [invisible]");
            if (v.Visibility == ViewStates.Gone) sb.Append(" [gone]");
            if (v is CompoundButton cb && cb.isChecked) sb.Append(" [checked]");
            if (v.parent is TabWidget && TabHostOf(v)?.IsCurrentIndicator(v) == true) sb.Append(" [selected]");
            if (v.background != null) sb.Append(" bg=").Append(v.background);
            if (v is ImageView iv && iv.image != null) sb.Append(" src=").Append(iv.image);
            if (v is TextView ct && ct.textColor != null) sb.Append(" color=").Append(ct.textColor);
            sb.Append('\n');
            if (v is FragmentHost fh)
            {
                var text = fh.Fragment.Describe();
                if (!string.IsNullOrEmpty(text))
                    foreach (var line in text.TrimEnd('\n').Split('\n')) sb.Append(indent).Append("  ").Append(line).Append('\n');
            }
            if (v is ListView list)
            {
                var rows = list.Rows();
                for (int i = 0; i < rows.Count; i++) Print(sb, rows[i], depth + 1, i);
            }
            else
                foreach (var c in v.ChildViews.ToArray()) Print(sb, c, depth + 1, null);
        }

        static TabHost TabHostOf(View v)
        {
            for (var x = v.parent; x != null; x = x.parent)
                if (x is TabHost host) return host;
            return null;
        }

        static string Escape(string s) { return (s ?? "").Replace("\r", "").Replace("\n", "\\n"); }
        static string Quote(string s) { return "\"" + Escape(s) + "\""; }
    }
}
