// Stand-in of Android.Views as Mono.Android binds it: View (state, Click, ids), ViewGroup, ViewStates,
// LayoutDirection, LayoutInflater (reads the app's layouts, see AppResources.cs), Window (a dialog's
// window) and the options menu (IMenu, IMenuItem, ISubMenu).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public enum LayoutDirection { Ltr = 0, Rtl = 1, Inherit = 2, Locale = 3 }

    public partial class View : Java.Lang.Object
    {
        internal const int NoId = -1;

        public View(Context context) { Context = context; Id = NoId; }

        public Context Context { get; }
        public virtual int Id { get; set; }
        public virtual ViewStates Visibility { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public LayoutDirection LayoutDirection { get; set; }

        internal ViewGroup parent;
        /// <summary>The id's name from the layout, kept when the app's Resource.Id has no such id.</summary>
        internal string idName;
        /// <summary>What the screen shows as background: a drawable's name, a bitmap or a colour.</summary>
        internal string background;
        /// <summary>A tap handled by the system itself (tab indicator, dialog button, android:onClick).</summary>
        internal Action tapAction;

        public interface IOnClickListener : Android.Runtime.IJavaObject
        {
            void OnClick(View v);
        }

        IOnClickListener clickListener;
        EventHandler click;

        /// <summary>As in Mono.Android, the event is an OnClickListener: SetOnClickListener replaces it.</summary>
        public event EventHandler Click
        {
            add
            {
                click += value;
                if (!(clickListener is ClickForwarder)) clickListener = new ClickForwarder(this);
            }
            remove { click -= value; }
        }

        sealed class ClickForwarder : Java.Lang.Object, IOnClickListener
        {
            readonly View view;
            public ClickForwarder(View view) { this.view = view; }
            public void OnClick(View v) { view.click?.Invoke(view, EventArgs.Empty); }
        }

        public void SetOnClickListener(IOnClickListener l) { clickListener = l; }

        /// <summary>Whether a tap on this view is handled here (else it goes to the parent).</summary>
        internal virtual bool HandlesTap => clickListener != null || tapAction != null;

        internal virtual void PerformTap()
        {
            if (tapAction != null) tapAction();
            clickListener?.OnClick(this);
        }

        /// <summary>A resource id of 0 removes the background; a missing drawable throws Resources.NotFoundException.</summary>
        public void SetBackgroundResource(int resid)
        {
            background = resid == 0 ? null : AppResources.Of(Context).LoadDrawable(resid).Describe();
        }

        public void SetBackgroundColor(Color color) { background = color.ToString(); }

        public void SetBackgroundDrawable(Drawable d) { background = d?.Describe(); }

        public void SetPadding(int left, int top, int right, int bottom) { }
        public void RefreshDrawableState() { }
        public void ClearFocus() { }

        /// <summary>This view or the first descendant (depth-first) with that id; null for none.</summary>
        public View FindViewById(int id)
        {
            return id == NoId ? null : Traverse().FirstOrDefault(v => v.Id == id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        /// <summary>The views inside this one, as laid out now.</summary>
        internal virtual IEnumerable<View> ChildViews => Enumerable.Empty<View>();

        internal IEnumerable<View> Traverse()
        {
            yield return this;
            foreach (var c in ChildViews.ToArray())
                foreach (var v in c.Traverse())
                    yield return v;
        }
    }

    public abstract partial class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        protected ViewGroup(Context context) : base(context) { }

        public virtual void AddView(View child)
        {
            if (child.parent != null)
                throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            children.Add(child);
            child.parent = this;
        }

        public virtual void RemoveAllViews()
        {
            foreach (var c in children) c.parent = null;
            children.Clear();
        }

        internal void RemoveView(View child)
        {
            if (children.Remove(child)) child.parent = null;
        }

        public View GetChildAt(int index)
        {
            return index >= 0 && index < children.Count ? children[index] : null;
        }

        internal override IEnumerable<View> ChildViews => children;

        public class LayoutParams : Java.Lang.Object
        {
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }
    }

    /// <summary>Builds views from the app's layout resources (Resources/layout/*.axml).</summary>
    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;
        internal LayoutInflater(Context context) { this.context = context; }

        /// <summary>The layout's view tree; with a root it is added to the root, and the root is returned.</summary>
        public View Inflate(int resource, ViewGroup root)
        {
            var view = AppResources.Of(context).Inflate(resource, context);
            if (root == null) return view;
            root.AddView(view);
            return root;
        }
    }

    /// <summary>A dialog's window: its content replaces the dialog's own title, message and buttons.</summary>
    public class Window : Java.Lang.Object
    {
        readonly Android.App.Dialog dialog;
        internal Window(Android.App.Dialog dialog) { this.dialog = dialog; }

        internal View Content { get; private set; }

        public void SetContentView(int layoutResID)
        {
            Content = new LayoutInflater(dialog.Context).Inflate(layoutResID, null);
        }

        public View FindViewById(int id) { return Content?.FindViewById(id); }

        public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }
    }

    public interface IMenu : Android.Runtime.IJavaObject
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
        ISubMenu AddSubMenu(int groupId, int itemId, int order, string title);
        void SetGroupCheckable(int group, bool checkable, bool exclusive);
    }

    public interface IMenuItem : Android.Runtime.IJavaObject
    {
        int ItemId { get; }
        int GroupId { get; }
        string Title { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
        IMenuItem SetIcon(int iconRes);
    }

    public interface ISubMenu : IMenu
    {
        IMenuItem Item { get; }
        ISubMenu SetIcon(int iconRes);
    }

    /// <summary>The options menu the device builds for OnCreateOptionsMenu.</summary>
    internal class Menu : Java.Lang.Object, IMenu
    {
        internal readonly List<MenuItem> Items = new List<MenuItem>();

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem(groupId, itemId, order, title);
            Insert(item);
            return item;
        }

        public ISubMenu AddSubMenu(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem(groupId, itemId, order, title);
            item.SubMenu = new SubMenu(item);
            Insert(item);
            return item.SubMenu;
        }

        void Insert(MenuItem item)
        {
            int i = Items.FindLastIndex(x => x.Order <= item.Order);
            Items.Insert(i + 1, item);
        }

        public void SetGroupCheckable(int group, bool checkable, bool exclusive)
        {
            foreach (var item in Items.Where(x => x.GroupId == group)) item.Checkable = checkable;
        }

        internal MenuItem Find(int itemId)
        {
            foreach (var item in Items)
            {
                if (item.ItemId == itemId) return item;
                var inner = item.SubMenu?.Find(itemId);
                if (inner != null) return inner;
            }
            return null;
        }
    }

    internal sealed class SubMenu : Menu, ISubMenu
    {
        public SubMenu(MenuItem item) { Item = item; }
        public IMenuItem Item { get; }
        public ISubMenu SetIcon(int iconRes) { Item.SetIcon(iconRes); return this; }
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        public MenuItem(int groupId, int itemId, int order, string title)
        {
            GroupId = groupId; ItemId = itemId; Order = order; Title = title;
        }

        public int GroupId { get; }
        public int ItemId { get; }
        public int Order { get; }
        public string Title { get; }
        public Java.Lang.ICharSequence TitleFormatted => new Java.Lang.String(Title);
        public int Icon { get; private set; }
        public bool Checkable { get; set; }
        public SubMenu SubMenu { get; set; }

        public IMenuItem SetIcon(int iconRes) { Icon = iconRes; return this; }

        public override string ToString() { return Title; }
    }
}
