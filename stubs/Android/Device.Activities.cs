// Stand-in of the phone's activity manager and window manager: the app's start, the back stack and
// activity lifecycle, activities inside tabs, shown dialogs, and the system services.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.Net;
using Android.Runtime;

namespace Android.Host
{
    public static partial class Device
    {
        const int Created = 1, Started = 2, Resumed = 3, Destroyed = -1;

        static readonly List<Activity> backStack = new List<Activity>();
        static readonly List<Dialog> shownDialogs = new List<Dialog>();
        static Application application;

        /// <summary>The started app's assembly (set by Start).</summary>
        internal static Assembly App { get; private set; }

        /// <summary>Location updates the app asked for: provider, minimum time (ms) and distance (m), the intent to send.</summary>
        internal static readonly List<(string provider, long minTime, float minDistance, PendingIntent intent)> LocationRequests
            = new List<(string, long, float, PendingIntent)>();

        /// <summary>The application object (a plain Application until Start creates the app's own).</summary>
        internal static Application Application => application ??= new Application();

        /// <summary>The activity on top of the back stack, or null.</summary>
        public static Activity Current => backStack.Count == 0 ? null : backStack[backStack.Count - 1];

        public static IReadOnlyList<Activity> BackStack => backStack.ToArray();

        /// <summary>The topmost shown dialog of what is on screen (the current activity and its shown tab), or null.</summary>
        public static Dialog OpenDialog => shownDialogs.LastOrDefault(OnScreen);

        static bool OnScreen(Dialog d)
        {
            if (!(d.Context is Activity owner)) return true;
            var current = Current;
            return current != null && (owner == current || owner == current.shownChild);
        }

        /// <summary>A fresh phone: no activity, dialog, queued work, receiver or toast; GPS on at the default fix; network on.</summary>
        public static void Reset()
        {
            backStack.Clear();
            shownDialogs.Clear();
            queue.Clear();
            receivers.Clear();
            Toasts.Clear();
            toastsSeen = 0;
            menus.Clear();
            LocationRequests.Clear();
            Android.Util.Log.Lines.Clear();
            application = null;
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
            App = app ?? throw new ArgumentNullException(nameof(app));
            var types = AppResources.SafeTypes(app).Where(t => t.IsClass && !t.IsAbstract).ToArray();
            var appType = types.FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.IsDefined(typeof(ApplicationAttribute), false));
            application = appType == null ? new Application()
                : (Application)Activator.CreateInstance(appType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                    new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null);
            application.OnCreate();
            var launcher = types.FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException("No Activity of " + app.GetName().Name + " is marked [Activity(MainLauncher = true)]");
            Launch(new Intent(application, launcher));
            RunQueue();
        }

        /// <summary>The "start" command: the app's activity of that simple name, with string extras; runs the queue.</summary>
        public static Activity StartActivity(string activityTypeName, IDictionary<string, string> extras)
        {
            var type = ActivityType(activityTypeName) ?? throw new ArgumentException("No activity named " + activityTypeName);
            var intent = new Intent((Context)Current ?? Application, type);
            if (extras != null)
                foreach (var e in extras) intent.PutExtra(e.Key, e.Value);
            var activity = Launch(intent);
            RunQueue();
            return activity;
        }

        static Type ActivityType(string name)
        {
            var assemblies = App != null ? new[] { App }
                : AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && a != typeof(Device).Assembly);
            return assemblies.SelectMany(AppResources.SafeTypes)
                .FirstOrDefault(t => t.Name == name && typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract);
        }

        internal static Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case Context.ConnectivityService: return new ConnectivityManager();
                case Context.LocationService: return new LocationManager();
                default: return null;
            }
        }

        /// <summary>Context.StartActivity: an explicit intent's activity starts once the current call has returned.</summary>
        internal static void RequestStart(Context from, Intent intent)
        {
            if (intent.Component == null || !typeof(Activity).IsAssignableFrom(intent.Component) || intent.Component.IsAbstract)
                throw new InvalidOperationException("android.content.ActivityNotFoundException: No Activity found to handle " + intent);
            Post(() => Launch(intent));
        }

        /// <summary>The activity's title: its [Activity] Label (an @string/ label from the string resources);
        /// without one the application's label (@string/app_name), as Android does.</summary>
        static string LabelOf(Type type)
        {
            var label = type.GetCustomAttribute<ActivityAttribute>()?.Label;
            var resources = AppResources.OfAssembly(type.Assembly);
            return label != null ? resources.Text(label) : resources.HasString("app_name") ? resources.GetString("app_name") : type.Name;
        }

        /// <summary>Creates the intent's activity and brings it to the front: the one below is paused, then stopped.</summary>
        static Activity Launch(Intent intent)
        {
            var activity = Create(intent);
            var previous = Current;
            if (previous != null) MoveTo(previous, Started);
            backStack.Add(activity);
            try
            {
                MoveTo(activity, Resumed);
            }
            catch
            {
                backStack.Remove(activity);
                if (previous != null) MoveTo(previous, Resumed);
                throw;
            }
            if (previous != null) MoveTo(previous, Created);
            return activity;
        }

        static Activity Create(Intent intent)
        {
            var activity = (Activity)Activator.CreateInstance(intent.Component, true);
            activity.Intent = intent;
            activity.Title = LabelOf(intent.Component);
            return activity;
        }

        /// <summary>
        /// TabHost: shows a tab's activity inside the TabActivity (created from its intent the first time),
        /// pausing the one shown before; it follows the TabActivity's state. Not on the back stack.
        /// </summary>
        internal static Activity ShowTab(Activity owner, Activity previous, Activity shown, Intent intent)
        {
            if (previous != null && owner.state == Resumed) MoveTo(previous, Started);
            if (shown == null)
            {
                shown = Create(intent);
                shown.parent = owner;
                owner.children.Add(shown);
            }
            owner.shownChild = shown;
            MoveTo(shown, Math.Max(Created, owner.state));
            return shown;
        }

        /// <summary>Runs the lifecycle calls that take the activity to a state: 1 created, 2 started, 3 resumed.</summary>
        internal static void MoveTo(Activity a, int target)
        {
            while (a.state >= 0 && a.state < target)
            {
                a.state++;
                if (a.state == Created) a.OnCreate(null);
                else if (a.state == Started) a.OnStart();
                else a.OnResume();
            }
            while (a.state > target && a.state > Created)
            {
                a.state--;
                if (a.state == Started) a.OnPause();
                else a.OnStop();
            }
        }

        internal static void Destroy(Activity a)
        {
            if (a.state < 0) return;
            MoveTo(a, Created);
            a.state = Destroyed;
            a.OnDestroy();
            shownDialogs.RemoveAll(d => d.Context == a);
            ForgetReceivers(a);
            menus.Remove(a);
        }

        /// <summary>Activity.Finish: it closes once the current call has returned; inside a tab, its TabActivity closes.</summary>
        internal static void Finish(Activity a)
        {
            if (a.parent != null) { Finish(a.parent); return; }
            if (a.finishing || a.state < 0) return;
            a.finishing = true;
            Post(() => Remove(a));
        }

        static void Remove(Activity a)
        {
            int i = backStack.IndexOf(a);
            if (i < 0) return;
            bool top = i == backStack.Count - 1;
            MoveTo(a, Started);
            backStack.RemoveAt(i);
            if (top && Current != null) MoveTo(Current, Resumed);
            Destroy(a);
        }

        /// <summary>The back key: an open dialog is dismissed, else the current activity finishes; runs the queue.</summary>
        public static void Back()
        {
            var dialog = OpenDialog;
            if (dialog != null) dialog.Dismiss();
            else if (Current != null) Finish(Current);
            RunQueue();
        }

        internal static void ShowDialog(Dialog d)
        {
            if (!shownDialogs.Contains(d)) shownDialogs.Add(d);
        }

        internal static void DismissDialog(Dialog d) { shownDialogs.Remove(d); }
    }
}
