// Stand-in of the smaller Android namespaces the app calls, as Mono.Android binds them: Android.OS.Bundle,
// Android.Util (Log, ComplexUnitType), Android.Net (Uri, ConnectivityManager, NetworkInfo),
// Android.Locations (LocationManager, Location, Criteria...), Android.Text.Html and Android.Webkit's
// [JavascriptInterface]. The services answer from the phone's state in Android.Host.Device.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Android.Host;

namespace Android.OS
{
    /// <summary>An intent's extras: strings by key.</summary>
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, string> map = new Dictionary<string, string>();

        internal void Put(string key, string value) { map[key] = value; }
        internal string GetString(string key) { return map.GetValueOrDefault(key); }

        /// <summary>The value under key as a Java object, or null.</summary>
        public Java.Lang.Object Get(string key)
        {
            return map.TryGetValue(key, out var v) ? new Java.Lang.String(v) : null;
        }
    }
}

namespace Android.Util
{
    public enum ComplexUnitType { Px = 0, Sp = 2, Pt = 3 }

    public static class Log
    {
        /// <summary>Logcat; nobody reads it here.</summary>
        public static int Debug(string tag, string msg) { return 0; }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        Uri() { }
        /// <summary>
        /// The file is ignored and the Uri holds no path; Android's gives a file URI of it.
        /// </summary>
        public static Uri FromFile(Java.IO.File file) { return new Uri(); }
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        internal ConnectivityManager() { }

        /// <summary>The phone's one network: connected when Device.NetworkConnected.</summary>
        public NetworkInfo[] GetAllNetworkInfo()
        {
            return new[] { new NetworkInfo(Device.NetworkConnected ? NetworkInfo.State.Connected : NetworkInfo.State.Disconnected) };
        }
    }

    public class NetworkInfo : Java.Lang.Object
    {
        readonly State state;
        internal NetworkInfo(State state) { this.state = state; }
        public State GetState() { return state; }

        /// <summary>NetworkInfo.State, a Java enum: one instance per value.</summary>
        public sealed class State : Java.Lang.Object
        {
            State() { }
            public static State Connected { get; } = new State();
            public static State Disconnected { get; } = new State();
        }
    }
}

namespace Android.Locations
{
    using Android.App;
    using Android.OS;

    public enum Accuracy { Fine = 1, Low = 1, Coarse = 2, Medium = 2 }
    public enum Power { Low = 1 }
    public enum Availability { }

    public class Criteria : Java.Lang.Object
    {
        public Accuracy Accuracy { get; set; }
        public Power PowerRequirement { get; set; }
        public Accuracy BearingAccuracy { get; set; }
        public Accuracy HorizontalAccuracy { get; set; }
        public Accuracy SpeedAccuracy { get; set; }
        public Accuracy VerticalAccuracy { get; set; }
        public bool SpeedRequired { get; set; }
        public bool AltitudeRequired { get; set; }
        public bool BearingRequired { get; set; }
        public bool CostAllowed { get; set; }
    }

    public class Location : Java.Lang.Object
    {
        internal Location() { }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class LocationProvider : Java.Lang.Object
    {
        internal LocationProvider() { }
    }

    public interface ILocationListener : Android.Runtime.IJavaObject
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Bundle extras);
    }

    /// <summary>The phone's location service: "gps" (the device's fix while GPS is on) and "network" (no fix here).</summary>
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";
        public const string KeyLocationChanged = "location";

        internal LocationManager() { }

        /// <summary>"gps" while GPS is on, else "network".</summary>
        public string GetBestProvider(Criteria criteria, bool enabledOnly)
        {
            // Criteria and enabledOnly are ignored; Android chooses among providers by the
            // criteria.
            return Device.GpsOn ? GpsProvider : NetworkProvider;
        }

        public LocationProvider GetProvider(string name) { return new LocationProvider(); }

        /// <summary>The GPS fix while GPS is on; null otherwise and for "network".</summary>
        public Location GetLastKnownLocation(string provider)
        {
            if (provider != GpsProvider || !Device.GpsOn) return null;
            return new Location { Latitude = Device.GpsLatitude, Longitude = Device.GpsLongitude };
        }

        /// <summary>Registers the pending intent (the same one again replaces it); the phone does not move, so no update is ever sent.</summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, PendingIntent intent)
        {
            if (!Device.LocationUpdates.Contains(intent)) Device.LocationUpdates.Add(intent);
        }

        public void RemoveUpdates(PendingIntent intent) { Device.LocationUpdates.Remove(intent); }
    }
}

namespace Android.Text
{
    /// <summary>Styled text; here the text alone.</summary>
    public interface ISpanned : Java.Lang.ICharSequence { }

    public static class Html
    {
        sealed class Spanned : Java.Lang.Object, ISpanned
        {
            readonly string text;
            public Spanned(string text) { this.text = text; }
            public override string ToString() { return text; }
        }

        /// <summary>The text of an HTML fragment: tags go, entities are decoded (&amp;nbsp; is U+00A0).</summary>
        public static ISpanned FromHtml(string source)
        {
            // Every tag is dropped, so <br> and <p> add no line break, unlike Android's
            // Html.FromHtml, which turns them into newlines.
            return new Spanned(WebUtility.HtmlDecode(Regex.Replace(source, "<[^>]*>", "")));
        }
    }
}

namespace Android.Webkit
{
    /// <summary>Marks a method callable from a WebView's JavaScript.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute { }
}
