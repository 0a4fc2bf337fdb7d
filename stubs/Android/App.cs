// Stand-in of Android.App and Android.Support.V4.App as Mono.Android binds them: Application, Activity
// (lifecycle called by the device's activity manager), TabActivity, FragmentActivity with its
// FragmentManager and Fragment, the manifest attributes, PendingIntent, Dialog and AlertDialog.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public bool MainLauncher { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute { }

    public class Application : Context
    {
        protected Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }

        public virtual void OnCreate() { }
    }

    public class Activity : Context
    {
        // Kept by the device's activity manager (Device.Activities.cs).
        internal int state;                 // 0 new, 1 created, 2 started, 3 resumed, -1 destroyed
        internal bool finishing;
        internal Activity parent;           // the TabActivity an activity runs in, or null
        internal readonly List<Activity> children = new List<Activity>();
        internal Activity shownChild;
        ContentFrame root;

        /// <summary>The window's content frame (android:id/content): what SetContentView fills.</summary>
        internal ContentFrame contentRoot => root ??= new ContentFrame(this);

        public string Title { get; set; }
        public Intent Intent { get; set; }

        public LayoutInflater LayoutInflater => new LayoutInflater(this);

        public virtual void SetContentView(int layoutResID)
        {
            SetContentView(LayoutInflater.Inflate(layoutResID, null));
        }

        public virtual void SetContentView(View view)
        {
            contentRoot.RemoveAllViews();
            contentRoot.AddView(view);
        }

        public View FindViewById(int id) { return contentRoot.FindViewById(id); }

        public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }

        /// <summary>The activity closes after the current call has returned; inside a tab it closes its TabActivity.</summary>
        public virtual void Finish() { Device.Finish(this); }

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnStart() { }
        protected internal virtual void OnResume() { }
        protected internal virtual void OnPause() { }
        protected internal virtual void OnDestroy() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }

        public virtual bool OnCreateOptionsMenu(IMenu menu) { return true; }
        public virtual bool OnOptionsItemSelected(IMenuItem item) { return false; }
    }

    /// <summary>An activity's content frame.</summary>
    internal sealed class ContentFrame : FrameLayout
    {
        internal ContentFrame(Activity activity) : base(activity) { }
    }

    /// <summary>An activity group showing activities in tabs: its content has a TabHost @android:id/tabhost.</summary>
    public class TabActivity : Activity
    {
        public TabHost TabHost => (TabHost)FindViewById(Android.Resource.Id.TabHost);

        // As Android's ActivityGroup: the shown tab's activity follows the group's resume and pause,
        // all of them its destroy.
        protected internal override void OnResume() { base.OnResume(); if (shownChild != null) Device.Raise(shownChild, Device.Resumed); }
        protected internal override void OnPause() { base.OnPause(); if (shownChild != null) Device.Pause(shownChild); }
        protected internal override void OnDestroy() { base.OnDestroy(); foreach (var c in children) Device.Destroy(c); }
    }

    [Flags]
    public enum PendingIntentFlags { UpdateCurrent = 0x08000000 }

    /// <summary>As on Android, two pending intents for the same class and request code are the same one.</summary>
    public sealed class PendingIntent : Java.Lang.Object
    {
        readonly Type component;
        readonly int requestCode;

        PendingIntent(Type component, int requestCode) { this.component = component; this.requestCode = requestCode; }

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            // Identity is the intent's class and the request code only; Android also compares the
            // intent's action, data, type and categories. The flags are ignored, so UpdateCurrent
            // does not replace the extras.
            return new PendingIntent(intent.Component, requestCode);
        }

        public override bool Equals(object obj) => obj is PendingIntent p && p.component == component && p.requestCode == requestCode;
        public override int GetHashCode() => HashCode.Combine(component, requestCode);
    }

    /// <summary>A window over its activity; shown dialogs are kept by the device (Device.Dialogs).</summary>
    public class Dialog : Java.Lang.Object
    {
        public Dialog(Context context)
        {
            Context = context;
            Window = new Window(context);
        }

        public Context Context { get; }
        public Window Window { get; }
        internal string title;

        public void SetTitle(string title) { this.title = title; }

        public void SetContentView(int layoutResID) { Window.SetContentView(layoutResID); }

        public virtual void Show() { if (!Device.Dialogs.Contains(this)) Device.Dialogs.Add(this); }

        public virtual void Dismiss() { Device.Dialogs.Remove(this); }

        /// <summary>What the dialog shows: its window content, and an alert's view and buttons.</summary>
        internal virtual IEnumerable<View> Roots()
        {
            if (Window.Content != null) yield return Window.Content;
        }
    }

    public class AlertDialog : Dialog
    {
        public const int ThemeHoloLight = 3;

        internal string message;
        internal View view;
        internal readonly Dictionary<int, Button> buttons = new Dictionary<int, Button>();

        protected AlertDialog(Context context) : base(context) { }

        public void SetMessage(string message) { this.message = message; }

        public void SetView(View view) { this.view = view; }

        /// <summary>The positive button (-1).</summary>
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) { SetButton(-1, text, handler); }
        /// <summary>The negative button (-2).</summary>
        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) { SetButton(-2, text, handler); }
        /// <summary>The neutral button (-3).</summary>
        public void SetButton3(string text, EventHandler<DialogClickEventArgs> handler) { SetButton(-3, text, handler); }

        /// <summary>A tapped button runs its handler (sender: the dialog) and then dismisses the dialog.</summary>
        void SetButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            buttons[which] = new Button(Context)
            {
                Text = text,
                tapAction = () =>
                {
                    handler(this, new DialogClickEventArgs(which));
                    Dismiss();
                },
            };
        }

        /// <summary>
        /// A button that was never set throws KeyNotFoundException here; Android's GetButton
        /// returns null.
        /// </summary>
        public Button GetButton(int whichButton) { return buttons[whichButton]; }

        internal override IEnumerable<View> Roots()
        {
            var roots = base.Roots();
            if (view != null) roots = roots.Append(view);
            return roots.Concat(buttons.Values);
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            View view;

            public Builder(Context context) { this.context = context; }
            /// <summary>
            /// The theme is ignored; Android's builder styles the dialog with it.
            /// </summary>
            public Builder(Context context, int theme) { this.context = context; }

            public Builder SetView(View view) { this.view = view; return this; }

            public AlertDialog Create() { return new AlertDialog(context) { view = view }; }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }
}

namespace Android.Support.V4.App
{
    public class FragmentActivity : Android.App.Activity
    {
        public FragmentManager SupportFragmentManager { get; } = new FragmentManager();
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal readonly List<Fragment> fragments = new List<Fragment>();
        internal FragmentManager() { }

        /// <summary>The fragment with that id, the last added first (as Android looks it up); null if none.</summary>
        public Fragment FindFragmentById(int id) { return fragments.LastOrDefault(f => f.Id == id); }
    }

    /// <summary>A fragment; layouts create it by reflection through its public parameterless constructor.</summary>
    public class Fragment : Java.Lang.Object
    {
        public virtual int Id { get; internal set; }

        /// <summary>What the fragment shows, as text for the device's screen; null for nothing.</summary>
        public virtual string Describe() { return null; }
    }
}
