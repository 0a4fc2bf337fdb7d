// Stand-in of Android.Content as Mono.Android binds it: Context (services, activities, broadcasts,
// resources), Intent with its extras, IntentFilter, BroadcastReceiver and its attribute,
// DialogClickEventArgs, Android.Content.PM's manifest enums and Android.Content.Res.Resources.
using System;
using System.Collections.Generic;
using Android.Host;

namespace Android.Content
{
    public partial class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string LocationService = "location";

        /// <summary>The application object of the running app.</summary>
        public virtual Context ApplicationContext => Device.Application;

        public virtual Res.Resources Resources => AppResources.Of(this).Resources;

        /// <summary>The phone's system services: "connectivity" and "location"; others are null, as unknown names are on Android.</summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            return Device.GetSystemService(name);
        }

        /// <summary>Starts the intent's activity after the current call has returned (Android's startActivity is asynchronous).</summary>
        public virtual void StartActivity(Intent intent)
        {
            Device.RequestStart(this, intent);
        }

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

    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000 }

    public partial class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryDefault = "android.intent.category.DEFAULT";

        Android.OS.Bundle extras;
        readonly List<string> categories = new List<string>();

        public Intent() { }
        public Intent(string action) { Action = action; }
        /// <summary>An explicit intent: the class to start (an Activity, or a BroadcastReceiver for a PendingIntent).</summary>
        public Intent(Context packageContext, Type type) { Component = type; }

        public string Action { get; set; }
        internal Type Component { get; }
        internal ActivityFlags Flags { get; private set; }
        internal Android.Net.Uri Data { get; private set; }
        internal string MimeType { get; private set; }

        public Intent PutExtra(string name, string value)
        {
            (extras ??= new Android.OS.Bundle()).Put(name, value);
            return this;
        }

        /// <summary>The string extra of that name, or null.</summary>
        public string GetStringExtra(string name)
        {
            return extras?.GetRaw(name) as string;
        }

        /// <summary>A copy of the extras, or null when there are none (as on Android).</summary>
        public Android.OS.Bundle Extras => extras == null ? null : new Android.OS.Bundle(extras);

        public Intent AddCategory(string category) { categories.Add(category); return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; MimeType = type; return this; }

        public override string ToString()
        {
            return "Intent { " + (Action != null ? "act=" + Action + " " : "") + (Data != null ? "dat=" + Data + " " : "")
                + (MimeType != null ? "typ=" + MimeType + " " : "") + (Component != null ? "cmp=" + Component.Name + " " : "") + "}";
        }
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

    /// <summary>Declares a receiver in the manifest ([BroadcastReceiver]).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute { }

    /// <summary>Which dialog button was clicked (AlertDialog's positive -1, negative -2, neutral -3).</summary>
    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Behind = 3, Sensor = 4, Nosensor = 5 }

    [Flags]
    public enum ConfigChanges { KeyboardHidden = 0x20, Orientation = 0x80, ScreenSize = 0x400 }
}

namespace Android.Content.Res
{
    /// <summary>The app's resources; a missing one throws NotFoundException, as on Android.</summary>
    public class Resources : Java.Lang.Object
    {
        readonly AppResources table;
        internal Resources(AppResources table) { this.table = table; }

        public virtual Android.Graphics.Drawables.Drawable GetDrawable(int id)
        {
            return table.LoadDrawable(id);
        }

        public class NotFoundException : Java.Lang.Exception
        {
            public NotFoundException() { }
            public NotFoundException(string message) : base(message) { }
        }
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

        /// <summary>A destroyed activity's leaked receivers are unregistered, as Android does.</summary>
        static void ForgetReceivers(Context context)
        {
            receivers.RemoveAll(r => r.context == context);
        }
    }
}
