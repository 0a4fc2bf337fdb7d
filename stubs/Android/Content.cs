// Stand-in of Android.Content (Context, Intent, broadcasts) as Mono.Android binds it.
using System;
using System.Collections.Generic;
using Android.Host;

namespace Android.Content
{
    public partial class Context : Java.Lang.Object
    {
        public virtual void SendBroadcast(Intent intent)
        {
            Device.SendBroadcast(intent);
        }

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            Device.RegisterReceiver(this, receiver, filter);
            return null;
        }

        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            Device.UnregisterReceiver(receiver);
        }
    }

    public partial class Intent : Java.Lang.Object
    {
        public Intent() { }
        public Intent(string action) { Action = action; }
        public string Action { get; set; }
    }

    public partial class IntentFilter : Java.Lang.Object
    {
        internal readonly List<string> actions = new List<string>();
        public IntentFilter() { }
        public IntentFilter(string action) { actions.Add(action); }
        public void AddAction(string action) { actions.Add(action); }
        public bool HasAction(string action) { return actions.Contains(action); }
    }

    public abstract partial class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }
}

namespace Android.Host
{
    using Android.Content;

    public static partial class Device
    {
        static readonly List<(Context context, BroadcastReceiver receiver, IntentFilter filter)> receivers
            = new List<(Context, BroadcastReceiver, IntentFilter)>();

        public static void RegisterReceiver(Context context, BroadcastReceiver receiver, IntentFilter filter)
        {
            receivers.Add((context, receiver, filter));
        }

        /// <summary>As on Android, unregistering a receiver that is not registered throws.</summary>
        public static void UnregisterReceiver(BroadcastReceiver receiver)
        {
            if (receiver == null || receivers.RemoveAll(r => r.receiver == receiver) == 0)
                throw new ArgumentException("Receiver not registered: " + receiver);
        }

        /// <summary>Broadcasts are delivered later, through the main-thread queue.</summary>
        public static void SendBroadcast(Intent intent)
        {
            Post(() =>
            {
                foreach (var r in receivers.ToArray())
                    if (r.filter.HasAction(intent.Action))
                        r.receiver.OnReceive(r.context, intent);
            });
        }
    }
}
