// Stand-in of Android.Content as Mono.Android binds it: Context (services, activities, broadcasts,
// resources), Intent with its extras, IntentFilter, BroadcastReceiver and its attribute,
// DialogClickEventArgs, Android.Content.PM's manifest enums and Android.Content.Res.Resources.
using System;
using System.Collections.Generic;
using Android.Host;
using Android.Locations;
using Android.Net;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string LocationService = "location";

        /// <summary>The application object of the running app.</summary>
        public virtual Context ApplicationContext => Device.Application;

        public virtual Res.Resources Resources => new Res.Resources();

        /// <summary>The phone's "connectivity" or "location" service, the two the app asks for.</summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            return name == ConnectivityService ? new ConnectivityManager() : new LocationManager();
        }

        /// <summary>Starts the intent's activity after the current call has returned (Android's startActivity is asynchronous).</summary>
        public virtual void StartActivity(Intent intent)
        {
            Device.Post(() => Device.Launch(intent));
        }

        /// <summary>Broadcasts are delivered later, through the main-thread queue.</summary>
        public virtual void SendBroadcast(Intent intent)
        {
            Device.Post(() =>
            {
                foreach (var r in Device.Receivers)
                    if (r.filter.actions.Contains(intent.Action))
                        r.receiver.OnReceive(r.context, intent);
            });
        }

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            Device.Receivers.Add((this, receiver, filter));
            return null;
        }

        /// <summary>As on Android, unregistering a receiver that is not registered throws.</summary>
        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            if (Device.Receivers.RemoveAll(r => r.receiver == receiver) == 0)
                throw new ArgumentException("Receiver not registered: " + receiver);
        }
    }

    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000 }

    /// <summary>An intent: its action, the class it starts, its string extras. Categories, flags and data are not read here.</summary>
    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryDefault = "android.intent.category.DEFAULT";

        public Intent(string action) { Action = action; }
        /// <summary>An explicit intent: the class to start.</summary>
        public Intent(Context packageContext, Type type) { Component = type; }

        public string Action { get; }
        internal Type Component { get; }
        public Android.OS.Bundle Extras { get; } = new Android.OS.Bundle();

        public Intent PutExtra(string name, string value)
        {
            Extras.Put(name, value);
            return this;
        }

        /// <summary>The string extra of that name, or null.</summary>
        public string GetStringExtra(string name) { return Extras.GetString(name); }

        public Intent AddCategory(string category) { return this; }
        public Intent AddFlags(ActivityFlags flags) { return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { return this; }
    }

    public class IntentFilter : Java.Lang.Object
    {
        internal readonly List<string> actions = new List<string>();
        public void AddAction(string action) { actions.Add(action); }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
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
    public enum ScreenOrientation { Portrait = 1, Sensor = 4, Nosensor = 5 }

    [Flags]
    public enum ConfigChanges { KeyboardHidden = 0x20, Orientation = 0x80, ScreenSize = 0x400 }
}

namespace Android.Content.Res
{
    /// <summary>The app's resources; a missing one throws NotFoundException, as on Android.</summary>
    public class Resources : Java.Lang.Object
    {
        internal Resources() { }

        public virtual Android.Graphics.Drawables.Drawable GetDrawable(int id)
        {
            return AppResources.Current.LoadDrawable(id);
        }

        public class NotFoundException : Java.Lang.Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}
