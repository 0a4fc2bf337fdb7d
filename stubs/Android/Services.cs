// Stand-in of the smaller Android namespaces the app calls, as Mono.Android binds them: Android.OS.Bundle,
// Android.Util (Log, ComplexUnitType), Android.Net (Uri, ConnectivityManager, NetworkInfo),
// Android.Locations (LocationManager, Location, Criteria...), Android.Text.Html and Android.Webkit's
// [JavascriptInterface]. The services answer from the phone's state in Android.Host.Device.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.Host;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> map;
        public Bundle() { map = new Dictionary<string, object>(); }
        public Bundle(Bundle b) { map = new Dictionary<string, object>(b.map); }

        internal void Put(string key, object value) { map[key] = value; }
        internal object GetRaw(string key) { return key != null && map.TryGetValue(key, out var v) ? v : null; }

        /// <summary>The value under key as a Java object (a string comes back as Java.Lang.String), or null.</summary>
        public Java.Lang.Object Get(string key)
        {
            var v = GetRaw(key);
            return v is string s ? new Java.Lang.String(s) : v as Java.Lang.Object;
        }
    }
}

namespace Android.Util
{
    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

    public static class Log
    {
        /// <summary>Logcat: what the app logs, in order.</summary>
        internal static readonly List<string> Lines = new List<string>();

        public static int Debug(string tag, string msg)
        {
            Lines.Add("D/" + tag + ": " + msg);
            return 0;
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;
        Uri(string text) { this.text = text; }

        public static Uri FromFile(Java.IO.File file)
        {
            string path = file.Path;
            return new Uri(path.StartsWith("file:", StringComparison.Ordinal) ? path : "file://" + path);
        }

        public override string ToString() { return text; }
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
            readonly string name;
            State(string name) { this.name = name; }
            public static State Connected { get; } = new State("CONNECTED");
            public static State Disconnected { get; } = new State("DISCONNECTED");
            public override string ToString() { return name; }
        }
    }
}

namespace Android.Locations
{
    using Android.App;
    using Android.OS;

    public enum Accuracy { NoRequirement = 0, Fine = 1, Low = 1, Coarse = 2, Medium = 2, High = 3 }
    public enum Power { NoRequirement = 0, Low = 1, Medium = 2, High = 3 }
    public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }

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
        public Location(string provider) { Provider = provider; }
        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class LocationProvider : Java.Lang.Object
    {
        internal LocationProvider(string name) { Name = name; }
        public string Name { get; }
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
            return Device.GpsOn ? GpsProvider : NetworkProvider;
        }

        public LocationProvider GetProvider(string name)
        {
            return name == GpsProvider || name == NetworkProvider ? new LocationProvider(name) : null;
        }

        /// <summary>The GPS fix while GPS is on; null otherwise and for "network".</summary>
        public Location GetLastKnownLocation(string provider)
        {
            if (provider == null) throw new ArgumentException("invalid provider: null");
            if (provider != GpsProvider || !Device.GpsOn) return null;
            return new Location(GpsProvider) { Latitude = Device.GpsLatitude, Longitude = Device.GpsLongitude };
        }

        /// <summary>Recorded only: the phone does not move, so no update is ever sent.</summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, PendingIntent intent)
        {
            Device.LocationRequests.Add((provider, minTime, minDistance, intent));
        }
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

        /// <summary>The text of an HTML fragment: &lt;br&gt; becomes a line break, other tags go, entities are decoded (&amp;nbsp; is U+00A0);
        /// white space in the source collapses to one space, as in HTML.</summary>
        public static ISpanned FromHtml(string source)
        {
            string s = Regex.Replace(source ?? "", @"\s+", " ");
            s = Regex.Replace(s, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, "<[^>]*>", "");
            return new Spanned(WebUtility.HtmlDecode(s));
        }
    }
}

namespace Android.Webkit
{
    /// <summary>Marks a method callable from a WebView's JavaScript.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute { }
}
