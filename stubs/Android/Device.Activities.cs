// Stand-in of the phone's activity manager and window manager: the app's start, the back stack and
// activity lifecycle, activities inside tabs, and shown dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace Android.Host
{
    public static partial class Device
    {
        internal const int Created = 1, Started = 2, Resumed = 3, Destroyed = -1;

        static readonly List<Activity> backStack = new List<Activity>();

        /// <summary>Dialogs shown and not dismissed, in the order shown.</summary>
        internal static readonly List<Dialog> Dialogs = new List<Dialog>();

        /// <summary>The started app's assembly (set by Start).</summary>
        static Assembly App;

        /// <summary>The app's [Application] object (set by Start).</summary>
        internal static Application Application { get; private set; }

        /// <summary>The activity on top of the back stack, or null.</summary>
        public static Activity Current => backStack.LastOrDefault();

        /// <summary>The topmost dialog of what is on screen (the current activity and its shown tab), or null.</summary>
        static Dialog OpenDialog => Dialogs.LastOrDefault(d => Current != null && (d.Context == Current || d.Context == Current.shownChild));

        /// <summary>A fresh phone: no activity, dialog, queued work, receiver or toast; GPS on at the default fix; network on.</summary>
        public static void Reset()
        {
            backStack.Clear();
            Dialogs.Clear();
            queue.Clear();
            Receivers.Clear();
            LocationUpdates.Clear();
            Toasts.Clear();
            toastsSeen = 0;
            Application = null;
            GpsOn = true;
            GpsLatitude = DefaultLatitude;
            GpsLongitude = DefaultLongitude;
            NetworkConnected = true;
        }

        /// <summary>
        /// Starts the app as Android does: its [Application] class through its (IntPtr, JniHandleOwnership)
        /// constructor and OnCreate, then its [Activity(MainLauncher = true)] activity; then runs the queue.
        /// </summary>
        public static void Start(Assembly app)
        {
            App = app;
            AppResources.Current = new AppResources(app);
            var types = app.GetTypes();
            var appType = types.First(t => t.IsDefined(typeof(ApplicationAttribute), false));
            Application = (Application)Activator.CreateInstance(appType, IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            Application.OnCreate();
            Launch(new Intent(Application, types.First(t => typeof(Activity).IsAssignableFrom(t)
                && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)));
            RunQueue();
        }

        /// <summary>The "start" command: the app's activity of that simple name, with string extras; runs the queue.</summary>
        public static void StartActivity(string activityTypeName, IDictionary<string, string> extras)
        {
            var intent = new Intent(Application, App.GetTypes().First(t => t.Name == activityTypeName && typeof(Activity).IsAssignableFrom(t)));
            foreach (var e in extras) intent.PutExtra(e.Key, e.Value);
            Launch(intent);
            RunQueue();
        }

        /// <summary>Creates the intent's activity and brings it to the front: the one below is paused.</summary>
        internal static void Launch(Intent intent)
        {
            var activity = Create(intent);
            // The activity below is only paused and never stopped; on Android a covered activity
            // also gets OnStop.
            if (Current != null) Pause(Current);
            backStack.Add(activity);
            Raise(activity, Resumed);
        }

        /// <summary>The activity of an explicit intent, titled by its [Activity] Label (an @string/ label from the
        /// string resources); without one the application's label (@string/app_name), as Android does.</summary>
        static Activity Create(Intent intent)
        {
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            activity.Title = AppResources.Current.Text(intent.Component.GetCustomAttribute<ActivityAttribute>()?.Label ?? "@string/app_name");
            return activity;
        }

        /// <summary>
        /// TabHost: shows a tab's activity inside the TabActivity (created from its intent the first time),
        /// pausing the one shown before; it follows the TabActivity's state. Not on the back stack.
        /// </summary>
        internal static Activity ShowTab(Activity owner, Activity previous, Activity shown, Intent intent)
        {
            if (previous != null) Pause(previous);
            if (shown == null)
            {
                shown = Create(intent);
                shown.parent = owner;
                owner.children.Add(shown);
            }
            owner.shownChild = shown;
            Raise(shown, owner.state);
            return shown;
        }

        /// <summary>Runs the lifecycle calls that take the activity up to a state: 1 created, 2 started, 3 resumed.</summary>
        internal static void Raise(Activity a, int target)
        {
            while (a.state < target)
            {
                a.state++;
                if (a.state == Created) a.OnCreate(null);
                else if (a.state == Started) a.OnStart();
                else a.OnResume();
            }
        }

        internal static void Pause(Activity a)
        {
            if (a.state != Resumed) return;
            a.state = Started;
            a.OnPause();
        }

        internal static void Destroy(Activity a)
        {
            a.state = Destroyed;
            a.OnDestroy();
        }

        /// <summary>Activity.Finish: it closes once the current call has returned and the one below resumes;
        /// inside a tab, its TabActivity closes.</summary>
        internal static void Finish(Activity a)
        {
            if (a.parent != null) { Finish(a.parent); return; }
            if (a.finishing) return;
            a.finishing = true;
            Post(() =>
            {
                Pause(a);
                backStack.Remove(a);
                if (Current != null) Raise(Current, Resumed);
                Destroy(a);
            });
        }

        /// <summary>The back key: an open dialog is dismissed, else the current activity finishes; runs the queue.</summary>
        public static void Back()
        {
            var dialog = OpenDialog;
            if (dialog != null) dialog.Dismiss();
            else if (Current != null) Finish(Current);
            RunQueue();
        }
    }
}
