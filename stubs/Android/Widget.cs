// Stand-in of Android.Widget as Mono.Android binds it: the views the app and its layouts use (TextView,
// EditText, Button, RadioButton/RadioGroup, ImageView, the layouts, ListView with its adapters, TabHost
// and TabWidget) and Toast. Views keep their state; the device (Android.Host.Device) taps them.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        string text = "";

        public TextView(Context context) : base(context) { }

        public string Text { get => text; set => text = value ?? ""; }
        public float TextSize { get; set; }
        internal Color? textColor;

        public void SetText(Java.Lang.ICharSequence text, BufferType type) { Text = text.ToString(); }
        public void SetText(string text, BufferType type) { Text = text; }
        public void SetTextColor(Color color) { textColor = color; }
        /// <summary>
        /// The unit is ignored in this stub and TextSize keeps the number given; Android converts
        /// the size by its unit into pixels, which TextSize then returns.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) { TextSize = size; }

        /// <summary>TextView.BufferType, a Java enum.</summary>
        public sealed class BufferType : Java.Lang.Object
        {
            BufferType() { }
            public static BufferType Normal { get; } = new BufferType();
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class RadioButton : Button
    {
        public RadioButton(Context context) : base(context) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }

        /// <summary>The image's drawable name.</summary>
        internal string image;

        public void SetImageResource(int resId) { image = AppResources.Current.LoadDrawable(resId).Name; }

        /// <summary>
        /// These three ignore their argument in this stub, whereas Android's ImageView uses the
        /// scale type and maximum size when measuring and drawing the image.
        /// </summary>
        public void SetScaleType(ScaleType scaleType) { }
        public void SetMaxWidth(int maxWidth) { }
        public void SetMaxHeight(int maxHeight) { }

        /// <summary>ImageView.ScaleType, a Java enum.</summary>
        public sealed class ScaleType : Java.Lang.Object
        {
            ScaleType() { }
            public static ScaleType FitCenter { get; } = new ScaleType();
            public static ScaleType CenterCrop { get; } = new ScaleType();
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }
    }

    // ---- lists and adapters ----

    public interface IListAdapter : Android.Runtime.IJavaObject
    {
        int Count { get; }
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) { return this[position] as Java.Lang.Object; }
    }

    /// <summary>Shows each object's ToString() in the given layout, whose root is a TextView.</summary>
    public class ArrayAdapter : BaseAdapter
    {
        readonly Context context;
        readonly int resource;
        readonly IList objects;

        public ArrayAdapter(Context context, int textViewResourceId, IList objects)
        {
            this.context = context;
            resource = textViewResourceId;
            this.objects = objects;
        }

        public override int Count => objects.Count;
        public override Java.Lang.Object GetItem(int position) { return objects[position] as Java.Lang.Object; }
        public override long GetItemId(int position) { return position; }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A layout whose root is not a TextView fails here with an InvalidCastException;
            // Android's ArrayAdapter throws IllegalStateException in that case.
            var view = (TextView)(convertView ?? AppResources.Current.Inflate(resource, context));
            view.Text = objects[position]?.ToString();
            return view;
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context) { }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        internal void PerformItemClick(int position)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(position));
        }

        public class ItemClickEventArgs : EventArgs
        {
            internal ItemClickEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }

    public abstract class AbsListView : AdapterView
    {
        protected AbsListView(Context context) : base(context) { }

        public bool FastScrollEnabled { get; set; }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    /// <summary>
    /// Asks its adapter for every row (GetView(i, null, list)) when laid out; the rows are kept, so state
    /// set in them survives, and are made again when another adapter is set or the adapter's Count changes.
    /// </summary>
    public class ListView : AbsListView
    {
        readonly List<View> rows = new List<View>();
        IListAdapter rowsFrom;

        public ListView(Context context) : base(context) { }

        public IListAdapter Adapter { get; set; }

        /// <summary>The layout pass: the rows as the adapter gives them now.</summary>
        internal List<View> Rows()
        {
            int count = Adapter?.Count ?? 0;
            // Android's ListView asks the adapter again on each layout and passes old rows back as
            // convertView. This stub instead makes every row once with a null convertView and
            // keeps it until the adapter or its Count changes, so items that change while the
            // count stays the same are not shown again.
            if (rowsFrom != Adapter || rows.Count != count)
            {
                rows.Clear();
                rowsFrom = Adapter;
                for (int i = 0; i < count; i++)
                {
                    var row = Adapter.GetView(i, null, this);
                    row.parent = this;
                    rows.Add(row);
                }
            }
            return rows;
        }

        internal override IEnumerable<View> ChildViews => rows;
    }

    // ---- tabs ----

    public class TabWidget : LinearLayout
    {
        public TabWidget(Context context) : base(context) { }
    }

    /// <summary>
    /// Tabs whose indicators live in the TabWidget (@android:id/tabs) and whose content, an activity started
    /// from the tab's intent when the tab is first shown, lives in the FrameLayout @android:id/tabcontent.
    /// </summary>
    public class TabHost : FrameLayout
    {
        readonly List<TabSpec> tabs = new List<TabSpec>();
        int current = -1;

        public TabHost(Context context) : base(context) { }

        public event EventHandler<TabChangeEventArgs> TabChanged;

        public TabWidget TabWidget => (TabWidget)FindViewById(Android.Resource.Id.Tabs);

        public TabSpec NewTabSpec(string tag) { return new TabSpec(tag); }

        /// <summary>The indicator goes into the TabWidget; the first tab added is shown.</summary>
        public void AddTab(TabSpec tabSpec)
        {
            TabWidget.AddView(tabSpec.indicator);
            int index = tabs.Count;
            tabs.Add(tabSpec);
            tabSpec.indicator.tapAction = () => SetCurrentTab(index);
            if (current == -1) SetCurrentTab(0);
        }

        void SetCurrentTab(int index)
        {
            if (index == current) return;
            var content = (FrameLayout)FindViewById(Android.Resource.Id.TabContent);
            var old = current >= 0 ? tabs[current] : null;
            current = index;
            var spec = tabs[index];
            if (old != null) content.RemoveView(old.activity.contentRoot);
            spec.activity = Device.ShowTab((Android.App.Activity)Context, old?.activity, spec.activity, spec.content);
            content.AddView(spec.activity.contentRoot);
            TabChanged?.Invoke(this, new TabChangeEventArgs(spec.Tag));
        }

        internal bool IsCurrentIndicator(View v) { return tabs[current].indicator == v; }

        public class TabSpec : Java.Lang.Object
        {
            internal View indicator;
            internal Intent content;
            internal Android.App.Activity activity;

            internal TabSpec(string tag) { Tag = tag; }

            public string Tag { get; }

            public TabSpec SetIndicator(View view) { indicator = view; return this; }
            public TabSpec SetContent(Intent intent) { content = intent; return this; }
        }

        public class TabChangeEventArgs : EventArgs
        {
            public TabChangeEventArgs(string tabId) { TabId = tabId; }
            public string TabId { get; }
        }
    }

    // ---- toasts ----

    public enum ToastLength { Short = 0, Long = 1 }

    /// <summary>A shown toast goes to the device's toast log (Device.Toasts), which the screen prints.</summary>
    public class Toast : Java.Lang.Object
    {
        readonly string text;
        Toast(string text) { this.text = text; }

        /// <summary>
        /// The context and duration are ignored in this stub; Android shows the text on screen for
        /// a short or long time.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) { return new Toast(text); }

        public void Show() { Device.Toasts.Add(text); }
    }
}
