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

    public enum LayoutDirection { Ltr = 0 }

    public class View : Java.Lang.Object
    {
        internal const int NoId = -1;

        public View(Context context) { Context = context; }

        public Context Context { get; }
        public virtual int Id { get; set; } = NoId;
        public virtual ViewStates Visibility { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public LayoutDirection LayoutDirection { get; set; }

        internal ViewGroup parent;
        /// <summary>What the screen shows as background: a drawable's name, a bitmap or a colour.</summary>
        internal string background;
        /// <summary>A tap handled by the system itself (tab indicator, dialog button).</summary>
        internal Action tapAction;

        public interface IOnClickListener : Android.Runtime.IJavaObject
        {
            void OnClick(View v);
        }

        IOnClickListener clickListener;

        public event EventHandler Click;

        public void SetOnClickListener(IOnClickListener l) { clickListener = l; }

        /// <summary>Whether a tap on this view is handled here (else it goes to the parent).</summary>
        internal bool HandlesTap => Click != null || clickListener != null || tapAction != null;

        internal void PerformTap()
        {
            tapAction?.Invoke();
            clickListener?.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>A missing drawable throws Resources.NotFoundException.</summary>
        public void SetBackgroundResource(int resid) { background = AppResources.Current.LoadDrawable(resid).Name; }

        public void SetBackgroundColor(Color color) { background = color.ToString(); }

        public void SetBackgroundDrawable(Drawable d) { background = d?.Name; }

        public void SetPadding(int left, int top, int right, int bottom) { }
        public void RefreshDrawableState() { }
        public void ClearFocus() { }

        /// <summary>This view or the first descendant (depth-first) with that id; null for none.</summary>
        public View FindViewById(int id)
        {
            return Traverse().FirstOrDefault(v => v.Id == id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        /// <summary>The views inside this one, as laid out now.</summary>
        internal virtual IEnumerable<View> ChildViews => Enumerable.Empty<View>();

        IEnumerable<View> Traverse()
        {
            return ChildViews.SelectMany(c => c.Traverse()).Prepend(this);
        }
    }

    public abstract class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        protected ViewGroup(Context context) : base(context) { }

        public virtual void AddView(View child)
        {
            children.Add(child);
            child.parent = this;
        }

        public virtual void RemoveAllViews() { children.Clear(); }

        internal void RemoveView(View child) { children.Remove(child); }

        public View GetChildAt(int index) { return children[index]; }

        internal override IEnumerable<View> ChildViews => children;

        public class LayoutParams : Java.Lang.Object
        {
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; }
            public int Height { get; }
        }
    }

    /// <summary>Builds views from the app's layout resources (Resources/layout/*.axml).</summary>
    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;
        internal LayoutInflater(Context context) { this.context = context; }

        /// <summary>The layout's view tree (the app always passes no root).</summary>
        public View Inflate(int resource, ViewGroup root)
        {
            return AppResources.Current.Inflate(resource, context);
        }
    }

    /// <summary>A dialog's window: its content replaces the dialog's own parts.</summary>
    public class Window : Java.Lang.Object
    {
        readonly Context context;
        internal Window(Context context) { this.context = context; }

        internal View Content { get; private set; }

        public void SetContentView(int layoutResID)
        {
            Content = AppResources.Current.Inflate(layoutResID, context);
        }

        public T FindViewById<T>(int id) where T : View { return (T)Content.FindViewById(id); }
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
        Java.Lang.ICharSequence TitleFormatted { get; }
        IMenuItem SetIcon(int iconRes);
    }

    public interface ISubMenu : IMenu
    {
        ISubMenu SetIcon(int iconRes);
    }

    /// <summary>The options menu the device builds for OnCreateOptionsMenu: its items in the order added (icons and checkability are not shown).</summary>
    internal class Menu : Java.Lang.Object, IMenu
    {
        internal readonly List<IMenuItem> Items = new List<IMenuItem>();

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem(itemId, title);
            Items.Add(item);
            return item;
        }

        /// <summary>A submenu's item is in the menu; the app adds nothing to the submenu itself.</summary>
        public ISubMenu AddSubMenu(int groupId, int itemId, int order, string title)
        {
            Add(groupId, itemId, order, title);
            return new SubMenu();
        }

        public void SetGroupCheckable(int group, bool checkable, bool exclusive) { }
    }

    internal sealed class SubMenu : Menu, ISubMenu
    {
        public ISubMenu SetIcon(int iconRes) { return this; }
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        public MenuItem(int itemId, string title) { ItemId = itemId; TitleFormatted = new Java.Lang.String(title); }

        public int ItemId { get; }
        public Java.Lang.ICharSequence TitleFormatted { get; }

        public IMenuItem SetIcon(int iconRes) { return this; }
    }
}
