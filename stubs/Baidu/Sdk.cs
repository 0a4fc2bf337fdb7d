// Stand-in of the Baidu Map SDK's Com.Baidu.Mapapi.SDKInitializer and Com.Baidu.Mapapi.Utils (DistanceUtil,
// CoordinateConverter) as Xamarin binds them: local work, done here as the SDK does it.
using System;
using Android.Content;
using Android.Host;
using Com.Baidu.Mapapi.Model;

namespace Com.Baidu.Mapapi
{
    public class SDKInitializer : Java.Lang.Object
    {
        public const string SdkBroadcastActionStringNetworkError = "network error";
        /// <summary>The binding's own spelling (Broadtcast).</summary>
        public const string SdkBroadtcastActionStringPermissionCheckError = "permission check error";

        /// <summary>Initialises the SDK; without a network it broadcasts the "network error" action.</summary>
        public static void Initialize(Context context)
        {
            if (!Device.NetworkConnected)
                context.SendBroadcast(new Intent(SdkBroadcastActionStringNetworkError));
        }
    }
}

namespace Com.Baidu.Mapapi.Utils
{
    public class DistanceUtil : Java.Lang.Object
    {
        /// <summary>Great-circle distance in metres; -1 when a point is null.</summary>
        public static double GetDistance(LatLng from, LatLng to)
        {
            if (from == null || to == null) return -1;
            const double earthRadius = 6378137, rad = Math.PI / 180;
            double dLat = (to.Latitude - from.Latitude) * rad, dLng = (to.Longitude - from.Longitude) * rad;
            double h = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                       + Math.Cos(from.Latitude * rad) * Math.Cos(to.Latitude * rad) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return 2 * earthRadius * Math.Asin(Math.Sqrt(h));
        }
    }

    public class CoordinateConverter : Java.Lang.Object
    {
        public enum CoordType { Gps }

        LatLng coord;

        public CoordinateConverter From(CoordType from) => this;
        public CoordinateConverter Coord(LatLng coord) { this.coord = coord; return this; }

        /// <summary>The point in BD-09.</summary>
        public LatLng Convert() => ToBd09(coord.Latitude, coord.Longitude);

        /// <summary>The published GCJ-02 → BD-09 transform.</summary>
        internal static LatLng ToBd09(double latitude, double longitude)
        {
            const double xPi = Math.PI * 3000 / 180;
            double x = longitude, y = latitude;
            double z = Math.Sqrt(x * x + y * y) + 0.00002 * Math.Sin(y * xPi);
            double theta = Math.Atan2(y, x) + 0.000003 * Math.Cos(x * xPi);
            return new LatLng(z * Math.Sin(theta) + 0.006, z * Math.Cos(theta) + 0.0065);
        }
    }
}
