// Stand-in of the phone itself: device state (GPS fix, network), the main-thread queue, the registered
// broadcast receivers and location-update requests, and the toast log. The activity manager lives beside
// it (Device.Activities.cs), and the screen and touch (Device.Screen.cs).
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Host
{
    public static partial class Device
    {
        /// <summary>The default GPS fix: a point in Changning (WGS-84, as a phone's GPS gives it).</summary>
        public const double DefaultLatitude = 31.2160, DefaultLongitude = 121.3950;

        public static bool GpsOn = true;
        public static double GpsLatitude = DefaultLatitude, GpsLongitude = DefaultLongitude;
        public static bool NetworkConnected = true;

        /// <summary>Every toast shown, in order.</summary>
        internal static readonly List<string> Toasts = new List<string>();

        /// <summary>The receivers registered through Context.RegisterReceiver.</summary>
        internal static readonly List<(Context context, BroadcastReceiver receiver, IntentFilter filter)> Receivers
            = new List<(Context, BroadcastReceiver, IntentFilter)>();

        /// <summary>The pending intents registered for location updates and not removed.</summary>
        public static readonly List<Android.App.PendingIntent> LocationUpdates = new List<Android.App.PendingIntent>();

        static readonly Queue<Action> queue = new Queue<Action>();

        /// <summary>Posts work to the main thread: it runs after the current call or user action has returned.</summary>
        public static void Post(Action action)
        {
            // Nothing runs until RunQueue is called; on Android the main looper runs posted work
            // on its own.
            queue.Enqueue(action);
        }

        /// <summary>Runs what is queued on the main thread, including what that work posts in turn.</summary>
        public static void RunQueue()
        {
            while (queue.Count > 0)
                queue.Dequeue()();
        }
    }
}
